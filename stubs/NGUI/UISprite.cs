// Replacement for the NGUI library's UISprite: a widget showing the sprite of that name from its
// atlas, filled to fillAmount (0..1).
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;

	public string spriteName;

	[SerializeField]
	private float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
