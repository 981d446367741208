/*
 * Holds one row of an item table as typed fields and hands the values back as text. The
 * constructor receives every cell as a string, keeps the text columns unchanged and parses
 * AddValue, InstantUseable and RemovePossible into ints. The fields can then be read directly, by
 * column position through the indexer or GetStringDataByIndex, or by exact column name through
 * GetStringData. Positions follow the field declaration order, and ToString joins all twelve
 * values into one labelled line.
 */
using System;
using System.Globalization;
using UnityEngine;


namespace Google2u {
[Serializable]
public class ItemDataRow : IGoogle2uRow {
	public string ItemName_ID;
	public string DescriptionText1;
	public string DescriptionText2;
	public string DescriptionText3;
	public string Type;
	public string Key_ID;
	public int AddValue;
	public int InstantUseable;
	public int RemovePossible;
	public string UseSoundName;
	public string Bagtab;
	public string ItemDes;
	/// <summary>
	/// The first argument is accepted but stored nowhere, so a row carries no ID of its own; the
	/// other twelve arguments map one to one onto the fields in declaration order.
	/// </summary>
	public ItemDataRow(
		string _ID, //not in the output
		string _ItemName_ID, 
		string _DescriptionText1, 
		string _DescriptionText2, 
		string _DescriptionText3, 
		string _Type, 
		string _Key_ID, 
		string _AddValue, 
		string _InstantUseable, 
		string _RemovePossible, 
		string _UseSoundName, 
		string _Bagtab, 
		string _ItemDes
		) {
		ItemName_ID = _ItemName_ID;
		DescriptionText1 = _DescriptionText1;
		DescriptionText2 = _DescriptionText2;
		DescriptionText3 = _DescriptionText3;
		Type = _Type;
		Key_ID = _Key_ID;
		{
			int value;
			// Parsing uses the invariant culture and a broad style set, so "1,000" gives 1000,
			// "(5)" gives -5 and "1e2" gives 100; a decimal point is accepted only when the digits
			// after it are zero, so "3.0" parses but "3.5" fails.
			if (Int32.TryParse(_AddValue, NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowLeadingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands | NumberStyles.AllowTrailingSign | NumberStyles.AllowTrailingWhite | NumberStyles.AllowParentheses | NumberStyles.AllowCurrencySymbol, 
				CultureInfo.InvariantCulture, out value)){
				AddValue = value;
			} else {
				// The error is only logged and AddValue keeps its default of 0, so construction
				// still finishes with a usable row.
				Debug.LogError("Failed To Convert AddValue string: " + _AddValue + " to int");
			}

		}
		{
			int value;
			// The same parsing rules apply, and an unparsable cell leaves InstantUseable at 0
			// after logging.
			if (Int32.TryParse(_InstantUseable, NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowLeadingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands | NumberStyles.AllowTrailingSign | NumberStyles.AllowTrailingWhite | NumberStyles.AllowParentheses | NumberStyles.AllowCurrencySymbol, 
				CultureInfo.InvariantCulture, out value)){
				InstantUseable = value;
			} else {
				Debug.LogError("Failed To Convert InstantUseable string: " + _InstantUseable + " to int");
			}

		}
		{
			int value;
			if (Int32.TryParse(_RemovePossible, NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowLeadingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands | NumberStyles.AllowTrailingSign | NumberStyles.AllowTrailingWhite | NumberStyles.AllowParentheses | NumberStyles.AllowCurrencySymbol, 
				CultureInfo.InvariantCulture, out value)){
				RemovePossible = value;
			} else {
				Debug.LogError("Failed To Convert RemovePossible string: " + _RemovePossible + " to int");
			}

		}
		UseSoundName = _UseSoundName;
		Bagtab = _Bagtab;
		ItemDes = _ItemDes;

	}
	
	
	/// <summary>
	/// This fixed column count must stay equal to the number of cases in GetStringDataByIndex,
	/// which covers indices 0 to 11.
	/// </summary>
	public int Length {
		get{
			return 12;
		}
	}
	
	public string this[int i]{
		get {
			return GetStringDataByIndex(i);
		}
	}
	
	/// <summary>
	/// Ints are rendered with int.ToString(), and any index outside 0 to 11, including negatives,
	/// returns an empty string instead of throwing. Each string field read here must be non-null,
	/// because its value is taken through ToString().
	/// </summary>
	public string GetStringDataByIndex(int index){
		string value = string.Empty;
		switch (index) {
			case 0:
				value = ItemName_ID.ToString();
				break;
			case 1:
				value = DescriptionText1.ToString();
				break;
			case 2:
				value = DescriptionText2.ToString();
				break;
			case 3:
				value = DescriptionText3.ToString();
				break;
			case 4:
				value = Type.ToString();
				break;
			case 5:
				value = Key_ID.ToString();
				break;
			case 6:
				value = AddValue.ToString();
				break;
			case 7:
				value = InstantUseable.ToString();
				break;
			case 8:
				value = RemovePossible.ToString();
				break;
			case 9:
				value = UseSoundName.ToString();
				break;
			case 10:
				value = Bagtab.ToString();
				break;
			case 11:
				value = ItemDes.ToString();
				break;

		}
		return value;
	}
	/// <summary>
	/// The lookup is exact and case-sensitive, so "AddValue" matches but "addvalue" returns an
	/// empty string, as does any unknown name.
	/// </summary>
	public string GetStringData(string colID){
		string value = string.Empty;
		switch (colID) {
			case "ItemName_ID":
				value = ItemName_ID.ToString();
				break;
			case "DescriptionText1":
				value = DescriptionText1.ToString();
				break;
			case "DescriptionText2":
				value = DescriptionText2.ToString();
				break;
			case "DescriptionText3":
				value = DescriptionText3.ToString();
				break;
			case "Type":
				value = Type.ToString();
				break;
			case "Key_ID":
				value = Key_ID.ToString();
				break;
			case "AddValue":
				value = AddValue.ToString();
				break;
			case "InstantUseable":
				value = InstantUseable.ToString();
				break;
			case "RemovePossible":
				value = RemovePossible.ToString();
				break;
			case "UseSoundName":
				value = UseSoundName.ToString();
				break;
			case "Bagtab":
				value = Bagtab.ToString();
				break;
			case "ItemDes":
				value = ItemDes.ToString();
				break;

		}
		return value;
	}
	override
	public string ToString () {
		// Each value becomes a labelled pair followed by a space, for example "{ItemName_ID :
		// sword} {DescriptionText1 : ...} ", through ItemDes, so the result ends with a trailing
		// space.
		return string.Empty 
			+ "{ItemName_ID : " + ItemName_ID.ToString () + "} "
			+ "{DescriptionText1 : " + DescriptionText1.ToString () + "} "
			+ "{DescriptionText2 : " + DescriptionText2.ToString () + "} "
			+ "{DescriptionText3 : " + DescriptionText3.ToString () + "} "
			+ "{Type : " + Type.ToString () + "} "
			+ "{Key_ID : " + Key_ID.ToString () + "} "
			+ "{AddValue : " + AddValue.ToString () + "} "
			+ "{InstantUseable : " + InstantUseable.ToString () + "} "
			+ "{RemovePossible : " + RemovePossible.ToString () + "} "
			+ "{UseSoundName : " + UseSoundName.ToString () + "} "
			+ "{Bagtab : " + Bagtab.ToString () + "} "
			+ "{ItemDes : " + ItemDes.ToString () + "} "
			+ ""; 
	}
}


}
