/*
 * Holds one row of two trimmed text columns, readable by position, by column name, or as one
 * formatted string.
 */
using System;
using UnityEngine;

namespace Google2u
{
	[Serializable]
	public class QuestText_JpnRow : IGoogle2uRow
	{
		public string Text;
		public string NotUseDesTag;

		/// <summary>
		/// Both text arguments must be non-null, since Trim is called on each.
		/// </summary>
		public QuestText_JpnRow(string _ID, 
			string _Text, 
			string _NotUseDesTag)
		{
			Text = _Text.Trim();
			NotUseDesTag = _NotUseDesTag.Trim();
		}
		
		
		public int Length
		{
			get { return 2; }
		}

		
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i); 
			}
		}


		public string GetStringDataByIndex(int index)
		{
			string data = string.Empty;
			// Indices other than 0 or 1 return an empty string.
			switch (index)
			{
			case 0:
				data = Text.ToString();
				break;
			case 1:
				data = NotUseDesTag.ToString();
				break;
			}
			return data;
		}
		
		public string GetStringData(string colID)
		{
			string data = string.Empty;
			// Matching is case-sensitive; unknown names return an empty string.
			switch (colID)
			{
			case "Text":
				data = Text.ToString();
				break;
			case "NotUseDesTag":
				data = NotUseDesTag.ToString();
				break;			
			}
			return data;
		}

		public override string ToString()
		{
			string result = string.Empty;
			result += "{Text : " + Text.ToString() + "} ";
			result += "{NotUseDesTag : " + NotUseDesTag.ToString() + "} ";

			return result;
		}
	}
}
