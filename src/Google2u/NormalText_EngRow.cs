/*
 * Holds one English text row with two columns, Text at index 0 and TextDes at index 1. The columns
 * can be read by position, by column name or as one "{Text : …} {TextDes : …} " string.
 */
using System;
using UnityEngine;


namespace Google2u {
[Serializable]
public class NormalText_EngRow : IGoogle2uRow {
	public string Text;
	public string TextDes;
	public NormalText_EngRow(
		string _ID, //not in the output
		string _Text, 
		string _TextDes
		) {
		Text = _Text;
		TextDes = _TextDes;

	}
	
	
	public int Length {
		get{
			return 2;
		}
	}
	
	public string this[int i]{
		get {
			return GetStringDataByIndex(i);
		}
	}
	
	/// <summary>
	/// Any index other than 0 or 1 returns the empty string. A null field throws from its ToString
	/// call.
	/// </summary>
	public string GetStringDataByIndex(int index){
		string value = string.Empty;
		switch (index) {
			case 0:
				value = Text.ToString();
				break;
			case 1:
				value = TextDes.ToString();
				break;

		}
		return value;
	}
	public string GetStringData(string colID){
		string value = string.Empty;
		switch (colID) {
			case "Text":
				value = Text.ToString();
				break;
			case "TextDes":
				value = TextDes.ToString();
				break;

		}
		return value;
	}
	override
	public string ToString () {
		return string.Empty 
			+ "{Text : " + Text.ToString () + "} "
			+ "{TextDes : " + TextDes.ToString () + "} "
			+ ""; 
	}
}


}
