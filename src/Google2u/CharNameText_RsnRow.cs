/*
 * Wraps one sheet row as a single Text column, reached by index 0 or the exact column name "Text";
 * any other index or name gives an empty string.
 */
using UnityEngine;
using System;

namespace Google2u
{
	[Serializable]
	public class CharNameText_RsnRow : IGoogle2uRow
	{
		public CharNameText_RsnRow (string _ID, string _Text)
		{
// The _ID argument is not stored.
Text = _Text;
		}
		
		
		
		
public string Text;

		public int Length{ get { return 1; } }
		
		public string this[int i]
		{
    		get { return GetStringDataByIndex( i ); }
		}
		
		public string GetStringDataByIndex(int index)
		{
			string gotStringData = string.Empty;
			
			if(index == 0)
			{
				gotStringData = this.Text.ToString();
			}
			
			return gotStringData;
		}
		
		public string GetStringData(string colID)
		{
			string gotStringData = string.Empty;
			
			if(colID == "Text")
			{
				gotStringData = this.Text.ToString();
			}
			
			return gotStringData;
		}
		
		
		
		public override string ToString ()
		{
			// Text "abc" prints as "{Text : abc} " with a trailing space; a null Text throws
			// NullReferenceException here and in both getters.
			return	string.Empty + "{Text : " + this.Text.ToString() + "} ";
		}
	}
}
