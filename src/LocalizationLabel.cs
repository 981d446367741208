using UnityEngine;

/// <summary>
/// Puts the current language on the UILabel of this object: its text from the text id, the font
/// of the language from LocalizationManager, and, when a size type is set, the language's font
/// size from SettingManager (NGUI sizes a label by its scale). Runs on enable and on Reset after a
/// change of language.
/// </summary>
public class LocalizationLabel : MonoBehaviour
{
	public enum E_FontSizeType
	{
		NONE,
		TITLE,
		CONTENT,
	}

	/// <summary>
	/// Empty keeps the label's own text (a label whose text the code sets); only its font changes.
	/// </summary>
	[SerializeField]
	private string textId = string.Empty;

	[SerializeField]
	private E_FontSizeType fontSizeType = E_FontSizeType.NONE;

	private bool isSettingFontSize = false;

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

		SetFontSize(m_Label);
	}

	/// <summary>
	/// Korean and Russian have their own sizes; every other language uses the English ones, as in
	/// DialogueManager.
	/// </summary>
	private void SetFontSize(UILabel label)
	{
		if (fontSizeType == E_FontSizeType.NONE)
		{
			return;
		}

		SettingManager.FontSize fontSize = SettingManager.FontSizeInstance;
		float titleSize = fontSize.EngSizeTitleText;
		float contentSize = fontSize.EngSizeContentText;
		if (ApplicationManager.forceLanguege == ApplicationManager.E_Languege.Korean)
		{
			titleSize = fontSize.KorSizeTitleText;
			contentSize = fontSize.KorSizeContentText;
		}
		else if (ApplicationManager.forceLanguege == ApplicationManager.E_Languege.Russian)
		{
			titleSize = fontSize.RsnSizeTitleText;
			contentSize = fontSize.RsnSizeContentText;
		}

		float size = (fontSizeType == E_FontSizeType.TITLE) ? titleSize : contentSize;
		label.transform.localScale = new Vector3(size, size, 1.0f);
		isSettingFontSize = true;
	}

	/// <summary>
	/// True once this component has set the label's font size, so callers leave the size alone.
	/// </summary>
	public bool CheckSettingFontSize()
	{
		return isSettingFontSize;
	}
}
