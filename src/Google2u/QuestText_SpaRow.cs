/*
 * Holds one row of two string columns and reads them by position, by column name, through the
 * indexer, or joined into one string.
 */
using System;
using UnityEngine;

namespace Google2u {
	[System.Serializable]
	public class QuestText_SpaRow : IGoogle2uRow {
	
	public string
		Text;
	public string
		_NotUseDesTag;

		public QuestText_SpaRow(string _ID, string _Text, string _NotUseDesTag)
		{
			this.Text = _Text;
			this._NotUseDesTag = _NotUseDesTag;
		}

		/// <summary>
		/// Matches the two positions, 0 and 1, handled by GetStringDataByIndex.
		/// </summary>
		public int Length { get { return 2; } }
		public string this[int i] { get { return GetStringDataByIndex(i); } }
		
		
		/// <summary>
		/// Any index other than 0 or 1 returns an empty string instead of throwing.
		/// </summary>
		public string GetStringDataByIndex (int index) {
			string returnVal = string.Empty;
			switch (index) {
			case 0:
				returnVal = Text.ToString ();
				break;
			case 1:
				returnVal = _NotUseDesTag.ToString ();
				break;
			default:
				break;
			}
			return returnVal;
		}
		
		/// <summary>
		/// Names match case-sensitively, and an unknown name returns an empty string.
		/// </summary>
		public string GetStringData (string colID) {
			string returnVal = string.Empty;
			switch (colID) {
			case "Text":
				returnVal = Text.ToString ();
				break;
			case "_NotUseDesTag":
				returnVal = _NotUseDesTag.ToString ();
				break;
			default:
				break;
			}
			return returnVal;
		}

		public override string ToString ()
		{
			// For Text "Hola" and tag "x", this gives "{Text : Hola} {_NotUseDesTag : x} ".
			return string.Empty + "{" + 
				"Text : " + Text.ToString() + "} " +
				"{_NotUseDesTag : " + _NotUseDesTag.ToString() + "} " 
				;
		}
	}

}
