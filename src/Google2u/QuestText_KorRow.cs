/*
 * Holds one row of two string columns and serves them by position, through the indexer, or by
 * column name, returning an empty string for any unmatched key.
 */
using System;
using System.Text;
using UnityEngine;

namespace Google2u
{
	[Serializable]
	public class QuestText_KorRow : IGoogle2uRow
	{
		public string Text;
		public string NotUseDesTag;

		/// <summary>
		/// _ID is not stored; only the two column values are kept.
		/// </summary>
		public QuestText_KorRow(string _ID, string _Text, string _NotUseDesTag)
		{
			Text = _Text;
			NotUseDesTag = _NotUseDesTag;
		}

		/// <summary>
		/// Matches the indices 0 and 1 handled by GetStringDataByIndex.
		/// </summary>
		public int Length
		{
			get
			{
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

		public string GetStringDataByIndex(int index)
		{
			var value = string.Empty;
			switch(index)
			{
				case 0:
					value = Text.ToString();
					break;
				case 1:
					value = NotUseDesTag.ToString();
					break;
			}
			return value;
		}

		public string GetStringData(string colID)
		{
			var value = string.Empty;
			// Names match case-sensitively, so "text" yields an empty string.
			switch(colID)
			{
				case "Text":
					value = Text.ToString();
					break;
				case "NotUseDesTag":
					value = NotUseDesTag.ToString();
					break;
			}
			return value;
		}

		/// <summary>
		/// With values a and b this gives "{Text : a} {NotUseDesTag : b} ", trailing space
		/// included.
		/// </summary>
		public override string ToString()
		{
			var builder = new StringBuilder();

			builder.Append(string.Empty);

			builder.Append("{Text : " + Text.ToString() + "} ");
			builder.Append("{NotUseDesTag : " + NotUseDesTag.ToString() + "} ");

			return builder.ToString();
		}
	}
}
