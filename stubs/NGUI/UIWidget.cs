// Replacement for the NGUI library's UIWidget: the base of the drawn widgets (label, sprite,
// texture); it holds the colour, and alpha is the colour's alpha. Nothing is drawn here.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	// NGUI sizes the widget to its art in pixels; no art is shipped here, so the scale stays.
	public virtual void MakePixelPerfect()
	{
	}

	// The widgets that an alpha effect (TweenAlpha, AnimatedAlpha) on this object reaches: the
	// object's own widgets, or, on an object with none (a container, as a panel is), every widget
	// below it, inactive ones included.
	internal static UIWidget[] AlphaTargets(GameObject go)
	{
		UIWidget[] own = go.GetComponents<UIWidget>();
		return own.Length > 0 ? own : go.GetComponentsInChildren<UIWidget>(true);
	}
}
