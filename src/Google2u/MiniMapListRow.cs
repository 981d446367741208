/*
 * Holds one map-list row whose cells arrive as strings: six text columns are stored unchanged and
 * SortValue is parsed to an int. The seven values are then read back by position 0 to 6, by exact
 * field name, or as one labelled ToString line. The _ID argument is dropped.
 */
using System;
using System.Globalization;
using UnityEngine;


namespace Google2u {
[Serializable]
public class MiniMapListRow : IGoogle2uRow {
	public string UseSceneName;
	public string MapName;
	public int SortValue;
	public string Open_Quest_IDs;
	public string Close_Quest_IDs;
	public string MapImageName;
	public string desText;
	public MiniMapListRow(
		string _ID, //not in the output
		string _UseSceneName, 
		string _MapName, 
		string _SortValue, 
		string _Open_Quest_IDs, 
		string _Close_Quest_IDs, 
		string _MapImageName, 
		string _desText
		) {
		UseSceneName = _UseSceneName;
		MapName = _MapName;
		{
			int value;
			// Parsing uses the invariant culture with surrounding whitespace, signs, parentheses,
			// thousands separators and exponents allowed, so " 12 " gives 12 and "1,200" gives
			// 1200, while a cell such as "2.5" fails.
			if (Int32.TryParse(_SortValue, NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowLeadingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands | NumberStyles.AllowTrailingSign | NumberStyles.AllowTrailingWhite | NumberStyles.AllowParentheses | NumberStyles.AllowCurrencySymbol, 
				CultureInfo.InvariantCulture, out value)){
				SortValue = value;
			} else {
				// After the logged error SortValue stays 0, so a row with a bad cell is still
				// built and carries 0.
				Debug.LogError("Failed To Convert SortValue string: " + _SortValue + " to int");
			}

		}
		Open_Quest_IDs = _Open_Quest_IDs;
		Close_Quest_IDs = _Close_Quest_IDs;
		MapImageName = _MapImageName;
		desText = _desText;

	}
	
	
	/// <summary>
	/// This count must match the seven cases in GetStringDataByIndex.
	/// </summary>
	public int Length {
		get{
			return 7;
		}
	}
	
	public string this[int i]{
		get {
			return GetStringDataByIndex(i);
		}
	}
	
	/// <summary>
	/// Position order follows declaration order, so index 2 yields SortValue as decimal text, for
	/// example "7"; out-of-range indices give an empty string.
	/// </summary>
	public string GetStringDataByIndex(int index){
		string value = string.Empty;
		switch (index) {
			case 0:
				value = UseSceneName.ToString();
				break;
			case 1:
				value = MapName.ToString();
				break;
			case 2:
				value = SortValue.ToString();
				break;
			case 3:
				value = Open_Quest_IDs.ToString();
				break;
			case 4:
				value = Close_Quest_IDs.ToString();
				break;
			case 5:
				value = MapImageName.ToString();
				break;
			case 6:
				value = desText.ToString();
				break;

		}
		return value;
	}
	/// <summary>
	/// Names are matched exactly, including the lowercase desText, and unknown names give an empty
	/// string.
	/// </summary>
	public string GetStringData(string colID){
		string value = string.Empty;
		switch (colID) {
			case "UseSceneName":
				value = UseSceneName.ToString();
				break;
			case "MapName":
				value = MapName.ToString();
				break;
			case "SortValue":
				value = SortValue.ToString();
				break;
			case "Open_Quest_IDs":
				value = Open_Quest_IDs.ToString();
				break;
			case "Close_Quest_IDs":
				value = Close_Quest_IDs.ToString();
				break;
			case "MapImageName":
				value = MapImageName.ToString();
				break;
			case "desText":
				value = desText.ToString();
				break;

		}
		return value;
	}
	override
	public string ToString () {
		return string.Empty 
			+ "{UseSceneName : " + UseSceneName.ToString () + "} "
			+ "{MapName : " + MapName.ToString () + "} "
			+ "{SortValue : " + SortValue.ToString () + "} "
			+ "{Open_Quest_IDs : " + Open_Quest_IDs.ToString () + "} "
			+ "{Close_Quest_IDs : " + Close_Quest_IDs.ToString () + "} "
			+ "{MapImageName : " + MapImageName.ToString () + "} "
			+ "{desText : " + desText.ToString () + "} "
			+ ""; 
	}
}


}
