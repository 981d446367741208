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

	void OnEnable()
	{
		Reset();
	}

	public void Reset()
	{
		UILabel m_Label = GetComponent<UILabel>();
		if (m_Label == null) return;

		if (!string.IsNullOrEmpty(textId) && DBRoader.Instance != null)
		{
			m_Label.text = DBRoader.Instance.GetText(textId);
		}

		if (LocalizationManager.Instance != null)
		{
			LocalizationManager.Instance.SetLocalFont(m_Label);
		}
	}

	/// <summary>
	/// False: this component sets no font size, so callers size the label themselves.
	/// </summary>
	public bool CheckSettingFontSize()
	{
		return false;
	}
}
