using UnityEngine;

/// <summary>
/// Puts the current language on the UILabel of this object: its text from the text id and the font
/// of the language from LocalizationManager. Runs on enable and on Reset after a change of language.
/// </summary>
public class LocalizationLabel : MonoBehaviour
{
	/// <summary>
	/// Empty keeps the label's own text (a label whose text the code sets); only its font changes.
	/// </summary>
	[SerializeField]
	private string textId = string.Empty;

	/// <summary>
	/// Zero sets no size; above zero, Reset applies it through the label's scale.
	/// </summary>
	[SerializeField]
	private float fontSize = 0f;

	void OnEnable()
	{
		Reset();
	}

	public void Reset()
	{
		UILabel label = GetComponent<UILabel>();
		if (label == null) return;

		if (!string.IsNullOrEmpty(textId) && DBRoader.Instance != null)
		{
			label.text = DBRoader.Instance.GetText(textId);
		}

		if (LocalizationManager.Instance != null)
		{
			LocalizationManager.Instance.SetLocalFont(label);
		}

		if (CheckSettingFontSize())
		{
			transform.localScale = new Vector3(fontSize, fontSize, 1);
		}
	}

	/// <summary>
	/// True when this component sets the font size itself, so callers leave the label's size alone.
	/// </summary>
	public bool CheckSettingFontSize()
	{
		return fontSize > 0f;
	}
}
