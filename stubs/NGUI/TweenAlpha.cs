// Replacement for the NGUI library's TweenAlpha: tweens the alpha of the widgets of its object (its
// own widgets, or every widget below it when it has none) from `from` to `to`.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;

	public float to = 1f;

	// The current alpha: that of the first widget reached.
	public float alpha
	{
		get
		{
			UIWidget[] widgets = UIWidget.AlphaTargets(gameObject);
			return widgets.Length > 0 ? widgets[0].alpha : 0f;
		}
		set
		{
			foreach (UIWidget widget in UIWidget.AlphaTargets(gameObject))
			{
				widget.alpha = value;
			}
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		alpha = Mathf.Lerp(from, to, factor);
	}

	// Fades the object's widgets from their current alpha to alpha over duration seconds.
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		FinishIfInstant(comp, duration);
		return comp;
	}
}
