// Replacement for the NGUI library's AnimatedAlpha: each frame sets the alpha of the widgets of its
// object (its own widgets, or every widget below it when it has none) to its alpha field.
using UnityEngine;

public class AnimatedAlpha : MonoBehaviour
{
	public float alpha = 1f;

	private void OnEnable()
	{
		LateUpdate();
	}

	// In LateUpdate, so that a change made during the frame's Update shows the same frame.
	private void LateUpdate()
	{
		foreach (UIWidget widget in UIWidget.AlphaTargets(gameObject))
		{
			widget.alpha = alpha;
		}
	}
}
