// Replacement for the NGUI library's UIButtonScale: scales tweenTarget (its own transform when
// unset) from its rest scale mScale by hover while the pointer is over it and by pressed while it is
// pressed, with a TweenScale of duration seconds. mScale is public here because the game writes it.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;

	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);

	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);

	public float duration = 0.2f;

	public Vector3 mScale;

	private bool mStarted;

	private bool highlighted;

	private void Start()
	{
		if (!mStarted)
		{
			mStarted = true;
			if (tweenTarget == null)
			{
				tweenTarget = transform;
			}
			mScale = tweenTarget.localScale;
		}
	}

	private void OnDisable()
	{
		if (mStarted && tweenTarget != null)
		{
			TweenScale tween = tweenTarget.GetComponent<TweenScale>();
			if (tween != null)
			{
				tween.scale = mScale;
				tween.enabled = false;
			}
		}
	}

	private void OnPress(bool isPressed)
	{
		if (enabled)
		{
			Start();
			TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : highlighted ? Vector3.Scale(mScale, hover) : mScale);
		}
	}

	private void OnHover(bool isOver)
	{
		if (enabled)
		{
			Start();
			TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale);
			highlighted = isOver;
		}
	}
}
