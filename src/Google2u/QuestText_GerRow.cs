/*
 * Holds one two-column text row that can be read by field, by position through the indexer, or by
 * column name; unknown positions or names return an empty string.
 */
namespace Google2u
{
	using System;
	[Serializable]
	
	public class QuestText_GerRow : IGoogle2uRow
	{
		public string Text;
		public string _NotUseDesTag;
		
		/// <summary>
		/// The _ID argument is accepted but not stored.
		/// </summary>
		public QuestText_GerRow(
				string _ID, 
				string _Text, 
				string _NotUseDesTag)
		{
			Text = _Text;
			this._NotUseDesTag = _NotUseDesTag;
		}
		
		public int Length
		{
			// Matches positions 0 (Text) and 1 (_NotUseDesTag) in GetStringDataByIndex.
			get { return 2; }
		}
		
		public string this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}
		
		public string GetStringDataByIndex(int index)
		{
			string data = string.Empty;
			switch (index)
			{
				case 0:
					data = Text.ToString();
					break;
				case 1:
					data = _NotUseDesTag.ToString();
					break;
			}
			
			return data;
		}
		
		public string GetStringData(string colID)
		{
			string data = string.Empty;
			// Names match case-sensitively, so "text" returns an empty string.
			switch (colID)
			{
				case "Text":
					data = Text.ToString();
					break;
				case "_NotUseDesTag":
					data = _NotUseDesTag.ToString();
					break;
			}
			
			return data;
		}
		
		public override string ToString()
		{
			// With Text "Hallo" and tag "x", this gives "{Text : Hallo} {_NotUseDesTag : x} ".
			return string.Empty
			        + "{Text : " + Text.ToString() + "} "
			        + "{_NotUseDesTag : " + _NotUseDesTag.ToString() + "} "
			        + "";
		}
	}
}
