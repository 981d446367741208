/*
 * Groups serializable atlases, textures, a font and a text id under one eLanguage value, active by
 * default.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalizationData
{
	public ApplicationManager.E_Languege eLanguage;

	public string selectTextId;

	public UIAtlas[] AtlasArrays;

	public Texture2D[] textureArray;

	public UIFont font;

	public bool isActive = true;
}
