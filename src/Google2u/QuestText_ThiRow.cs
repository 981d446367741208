/*
 * Holds one row of quest text as two string columns, Text and NotUseDesTag, which can be read by
 * position through the indexer or by column name.
 */
using System;
using Google2u;
namespace  Google2u
{
[Serializable]
public class QuestText_ThiRow : IGoogle2uRow
{
	public QuestText_ThiRow(string _ID, string _Text, string _NotUseDesTag)
	{
		// The _ID argument is accepted but never stored.
		this.Text = _Text;
		this.NotUseDesTag = _NotUseDesTag;
	}

		public string Text;
		public string NotUseDesTag;
	public int Length
	{
		get
		{
			// Fixed at 2 to match the indices 0 and 1 handled by GetStringDataByIndex.
			return 2;
		}
	}
	public string this[int i]
	{
		get
		{
			return GetStringDataByIndex(i);
		}
	}


	/// <summary>
	/// Get Data By Index
	/// </summary>
	public string GetStringDataByIndex(int index)
	{
		string result = string.Empty;
		// Any index other than 0 or 1, such as 2 or -1, yields an empty string.
		switch(index)
		{
		case 0: result = Text.ToString(); break;
		case 1: result = NotUseDesTag.ToString(); break;
		}
		return result;
	}


	/// <summary>
	/// Get Data by string id
	/// </summary>
	public string GetStringData(string colID)
	{
		string result = string.Empty;
		// Column names match exactly and case-sensitively, so "text" returns an empty string.
		switch( colID )
		{
		case "Text": result = Text.ToString(); break;
		case "NotUseDesTag": result = NotUseDesTag.ToString(); break;
		}
		return result;
	}


	/// <summary>
	/// Row to string ( debug-purpose )
	/// </summary>
	public override string ToString()
	{
		string result = string.Empty;
		result += "{Text : " + Text.ToString() + "} ";
		result += "{NotUseDesTag : " + NotUseDesTag.ToString() + "} ";
		return result;
	}


}
}
