/*
 * On enable, and on every input change when its atlas name contains the button atlas format, hands
 * this object's UISprite to LocalizationManager. It then removes any TweenScale and copies the
 * current scale into UIButtonScale. Awake subscribes to input changes and OnDestroy unsubscribes.
 */
using UnityEngine;

public class LocalizationSpriteAtlas : MonoBehaviour
{
	void Awake()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite == null) return;
		if(sprite.atlas.name.Contains(LocalizationManager.btnAtlasNameFormat))
		{
			InputManager.Instance.OnInputChange += new InputManager.InputManagerOnInputChange(OnInputChange);
		}
			
	}
	void OnDestroy()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite == null) return;
		if (sprite.atlas.name.Contains(LocalizationManager.btnAtlasNameFormat))
		{
			// This repeats Awake's atlas-name check, so the handler is removed only when it was
			// added.
			InputManager.Instance.OnInputChange -= new InputManager.InputManagerOnInputChange(OnInputChange);
		}
	}

	void OnInputChange(InputManager.T_INPUT input)
	{
		Reset();
	}

	void OnEnable()
	{
		Reset();
	}

	public void Reset()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite == null) return;

		
		if (LocalizationManager.Instance != null)
		{
			
			LocalizationManager.Instance.SetLocalAtlas(sprite);

			//다국어 설정시 이미지 크기 변경
			TweenScale tween = sprite.GetComponent<TweenScale>();
			if (tween != null)
				Destroy(tween);
			// The button's stored scale takes the sprite's current scale, so its press effect
			// starts from there.
			UIButtonScale buttonScale = sprite.GetComponent<UIButtonScale>();
			if (buttonScale != null)
				buttonScale.mScale = sprite.transform.localScale;
		}

	}

}
