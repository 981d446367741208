using UnityEngine;

/// <summary>
/// Pulses the alpha of the UISprite on this object: down to the minimum and back up to 1, by the
/// add value each frame. Used on the life hearts marked by bleeding or poison.
/// </summary>
public class AlphaFade : MonoBehaviour
{
	private UISprite sprite;

	private float minFadeValue = 0.0f;
	private float addFadeValue = 0.05f;

	private bool isFadeOut = true;

	/// <summary>
	/// Looked up on use: the component may be added to an inactive object, whose Awake waits.
	/// </summary>
	private UISprite GetSprite()
	{
		if (sprite == null)
		{
			sprite = GetComponent<UISprite>();
		}
		return sprite;
	}

	public void SetMinFadeValue(float value)
	{
		minFadeValue = Mathf.Clamp01(value);
	}

	public void SetAddFadeValue(float value)
	{
		addFadeValue = Mathf.Abs(value);
	}

	/// <summary>
	/// Full alpha again; the pulse restarts from there while the component lives.
	/// </summary>
	public void ResetSpriteAlpha()
	{
		isFadeOut = true;
		SetAlpha(1.0f);
	}

	private void SetAlpha(float alpha)
	{
		if (GetSprite() == null)
		{
			return;
		}

		sprite.alpha = alpha;
	}

	private void Update()
	{
		if (GetSprite() == null)
		{
			return;
		}

		float alpha = sprite.alpha;
		if (isFadeOut)
		{
			alpha -= addFadeValue;
			if (alpha <= minFadeValue)
			{
				alpha = minFadeValue;
				isFadeOut = false;
			}
		}
		else
		{
			alpha += addFadeValue;
			if (alpha >= 1.0f)
			{
				alpha = 1.0f;
				isFadeOut = true;
			}
		}

		SetAlpha(alpha);
	}
}
