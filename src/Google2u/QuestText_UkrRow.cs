/*
 * Holds one two-column row of strings, readable by position 0 or 1, by column name, or as one
 * formatted string.
 */
namespace Google2u {
	using System;
	using UnityEngine;
	using Google2u;
	
	[Serializable]
	public class QuestText_UkrRow : IGoogle2uRow {
		public string Text;
		public string _NotUseDesTag;
		
		public QuestText_UkrRow(string _ID, string _Text, string _NotUseDesTag)
				: base() {
			this.Text = _Text;
			this._NotUseDesTag = _NotUseDesTag;
		}
		
		/// <summary>
		/// Counts the columns the indexer serves, positions 0 and 1.
		/// </summary>
		public int Length {
			get {
				return 2;
			}
		}
		
		public string this[int i] {
			get {
				return this.GetStringDataByIndex(i);
			}
		}
		
		/// <summary>
		/// Any other index, such as 2 or -1, returns an empty string; a null field throws on
		/// ToString.
		/// </summary>
		public string GetStringDataByIndex(int index) {
			string fieldData = string.Empty;
			switch (index) {
				case 0:
					fieldData = this.Text.ToString();
					break;
				case 1:
					fieldData = this._NotUseDesTag.ToString();
					break;
			}
			return fieldData;
		}
		
		/// <summary>
		/// Names match case-sensitively; an unknown name yields an empty string.
		/// </summary>
		public string GetStringData(string colID) {
			string fieldData = string.Empty;
			switch (colID) {
				case "Text":
					fieldData = this.Text.ToString();
					break;
				case "_NotUseDesTag":
					fieldData = this._NotUseDesTag.ToString();
					break;
			}
			return fieldData;
		}
		
		public override string ToString() {
			return ((((string.Empty + "{Text : " + this.Text.ToString() + "} ") 
						+ "{_NotUseDesTag : " + this._NotUseDesTag.ToString() + "} ")));
		}
	}
}
