// Replacement for the NGUI library's UILabel: a text widget holding its text and font.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField]
	private string mText = string.Empty;

	public UIFont font;

	// A null text is kept as the empty string, as NGUI does.
	public string text
	{
		get { return mText; }
		set { mText = value ?? string.Empty; }
	}

	// The printed size relative to the label's scale (the font size): half a unit per character of
	// the longest line wide, one unit per line high.
	public Vector2 relativeSize
	{
		get
		{
			string[] lines = mText.Split('\n');
			int longest = 0;
			foreach (string line in lines)
			{
				longest = Mathf.Max(longest, line.Length);
			}
			return new Vector2(longest * 0.5f, lines.Length);
		}
	}
}
