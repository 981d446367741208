// Replacement for the NGUI library's UITexture: a widget showing one texture.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
