/*
 * Holds one row of a one-column text table: the constructor keeps only the text, and the accessors
 * return it for column position 0 or column name "Text", and an empty string for anything else.
 */
using System;
using UnityEngine;


namespace Google2u
{
	[Serializable]
	public class SystemText_EngRow : IGoogle2uRow
	{
		#region Column & Members
		public string Text;

		#endregion

		#region System
		/// <summary>
		/// _ID is accepted but not stored.
		/// </summary>
		public SystemText_EngRow( string _ID, string _Text )
		{

			Text = _Text;
		}

		#endregion

		#region Generic
		public int Length
		{
			get
			{
				return 1;
			}
		}

		public string this[ int i ]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}

		public string GetStringDataByIndex( int index )
		{
			string returnString = string.Empty;

			switch ( index )
			{
				case 0:
					returnString = Text.ToString();
				break;
			}
			return returnString;
		}

		public string GetStringData( string colID )
		{
			string returnString = string.Empty;

			switch ( colID )
			{
				case "Text":
					returnString = Text.ToString();
				break;
			}
			return returnString;
		}

		#endregion

		#region Debug

		public override string ToString()
		{
			// For Text "Hello" this gives "{Text : Hello} " with a trailing space.
			return string.Empty + "{Text : " + Text.ToString() + "} " +
				"";
		}

		#endregion
	}
}
