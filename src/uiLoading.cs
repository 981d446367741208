using UnityEngine;

/// <summary>
/// The loading page shown while SceneManagerComa moves between scenes: a filled progress bar and
/// a text image of the level being loaded, taken from the "AtlasTextImageLoading" atlas (a
/// LocalizationSpriteAtlas on that sprite swaps in the atlas of the language when the page shows).
/// </summary>
public class uiLoading : MonoBehaviour
{
	[SerializeField]
	private UISprite spriteProgressBar;

	[SerializeField]
	private UISprite spriteLevelText;

	/// <summary>
	/// Sprite name of the level text image, indexed by SceneManagerComa.E_SCENE_LEVEL; a missing or
	/// empty entry hides the text image for that level.
	/// </summary>
	[SerializeField]
	private string[] levelSpriteNames = new string[0];

	private SceneManagerComa.E_SCENE_LEVEL nextLevel = SceneManagerComa.E_SCENE_LEVEL.NONE;

	/// <summary>
	/// Prepares the page for a load of that level: empty bar, the level's text image.
	/// </summary>
	public void Init(SceneManagerComa.E_SCENE_LEVEL next)
	{
		nextLevel = next;
		SetProgressBar(0.0f);
		SetLevelText();
	}

	private void SetLevelText()
	{
		if (spriteLevelText == null)
		{
			return;
		}

		int index = (int)nextLevel;
		string spriteName = string.Empty;
		if (levelSpriteNames != null && index >= 0 && index < levelSpriteNames.Length)
		{
			spriteName = levelSpriteNames[index];
		}

		if (string.IsNullOrEmpty(spriteName))
		{
			spriteLevelText.gameObject.SetActive(false);
			return;
		}

		spriteLevelText.spriteName = spriteName;
		spriteLevelText.MakePixelPerfect();
		spriteLevelText.gameObject.SetActive(true);
	}

	public void Show()
	{
		this.gameObject.SetActive(true);
		Utility.Log("Loading Show : " + nextLevel.ToString());
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// value: load progress 0..1.
	/// </summary>
	public void SetProgressBar(float value)
	{
		if (spriteProgressBar == null)
		{
			return;
		}

		spriteProgressBar.fillAmount = Mathf.Clamp01(value);
	}
}
