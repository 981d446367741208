/*
 * Holds one two-column row, Unlock_ID and Des_Unuse, taken from its constructor and read back by
 * position 0 or 1, by exact field name, or as one labelled ToString line; the _ID argument is not
 * stored.
 */
using System;
using UnityEngine;


namespace Google2u {
[Serializable]
public class KeyDataRow : IGoogle2uRow {
	public string Unlock_ID;
	public string Des_Unuse;
	public KeyDataRow(
		string _ID, //not in the output
		string _Unlock_ID, 
		string _Des_Unuse
		) {
		Unlock_ID = _Unlock_ID;
		Des_Unuse = _Des_Unuse;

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
	/// Indices other than 0 and 1 return an empty string rather than throwing.
	/// </summary>
	public string GetStringDataByIndex(int index){
		string value = string.Empty;
		switch (index) {
			case 0:
				value = Unlock_ID.ToString();
				break;
			case 1:
				value = Des_Unuse.ToString();
				break;

		}
		return value;
	}
	public string GetStringData(string colID){
		string value = string.Empty;
		switch (colID) {
			case "Unlock_ID":
				value = Unlock_ID.ToString();
				break;
			case "Des_Unuse":
				value = Des_Unuse.ToString();
				break;

		}
		return value;
	}
	override
	public string ToString () {
		return string.Empty 
			+ "{Unlock_ID : " + Unlock_ID.ToString () + "} "
			+ "{Des_Unuse : " + Des_Unuse.ToString () + "} "
			+ ""; 
	}
}


}
