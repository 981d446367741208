/*
 * Holds one row of two string columns and reads them by position, by column name or as one
 * formatted line.
 */
namespace Google2u
{
	using UnityEngine;
	using System;


	[System.Serializable]
	public class QuestText_FrnRow : IGoogle2uRow {
		public string Text;
		public string _NotUseDesTag;
		/// <summary>
		/// The _ID argument is not stored; only the two text columns are kept.
		/// </summary>
		public QuestText_FrnRow(string _ID, string _Text, string _NotUseDesTag) {
			this.Text = _Text;
			this._NotUseDesTag = _NotUseDesTag;
			return;
		}

		public int Length { get { return 2; } }

		public string this[int i] { get { return GetStringDataByIndex(i); } }
		/// <summary>
		/// Index 0 gives Text and 1 gives _NotUseDesTag; any other index returns an empty string.
		/// </summary>
		public string GetStringDataByIndex(int index) {
			string stringData = string.Empty;
			switch (index) {
			case 0:
				stringData = Text.ToString();
				break;
			case 1:
				stringData = _NotUseDesTag.ToString();
				break;
			}
			return stringData;

		}
		/// <summary>
		/// Names match case-sensitively; an unknown name yields an empty string.
		/// </summary>
		public string GetStringData(string colID) {
			string stringData = string.Empty;
			switch (colID) {
			case "Text":
				stringData = Text.ToString();
				break;
			case "_NotUseDesTag":
				stringData = _NotUseDesTag.ToString();
				break;
			}
			return stringData;

		}

		/// <summary>
		/// With Text "Hi" and tag "x" this gives "{Text : Hi} {_NotUseDesTag : x} ", ending in a
		/// space.
		/// </summary>
		public override string ToString() {
			return string.Empty +
				"{" + "Text" + " : " + Text.ToString() + "} " +
				"{" + "_NotUseDesTag" + " : " + _NotUseDesTag.ToString() + "} " +
				"";
		}
	}
}
