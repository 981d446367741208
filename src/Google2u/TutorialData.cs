using System;
using System.Collections.Generic;
using UnityEngine;


namespace Google2u
{
	/// <summary>
	/// One tutorial page: the tutorial item that opens it (empty: always open), its picture under
	/// Coma/Texture/Tutorial/ and the text ids of its title and body. The row id column is passed
	/// in but never stored.
	/// </summary>
	[Serializable]
	public class TutorialDataRow : IGoogle2uRow
	{
		#region Column & Members
		public string Item_ID;
		public string TextureName;
		public string Title_ID;
		public string Text_ID;

		#endregion

		#region System
		public TutorialDataRow( string _ID, string _Item_ID, string _TextureName, string _Title_ID, string _Text_ID )
		{

			Item_ID = _Item_ID;
			TextureName = _TextureName;
			Title_ID = _Title_ID;
			Text_ID = _Text_ID;
		}

		#endregion

		#region Generic
		public int Length
		{
			get
			{
				return 4;
			}
		}

		public string this[ int i ]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}

		/// <summary>
		/// 0 is Item_ID, 1 is TextureName, 2 is Title_ID, 3 is Text_ID; any other index returns an
		/// empty string.
		/// </summary>
		public string GetStringDataByIndex( int index )
		{
			string returnString = string.Empty;

			switch ( index )
			{
				case 0:
					returnString = Item_ID.ToString();
				break;

				case 1:
					returnString = TextureName.ToString();
				break;

				case 2:
					returnString = Title_ID.ToString();
				break;

				case 3:
					returnString = Text_ID.ToString();
				break;
			}
			return returnString;
		}

		/// <summary>
		/// Column names must match exactly, case included; an unknown name returns an empty string.
		/// </summary>
		public string GetStringData( string colID )
		{
			string returnString = string.Empty;

			switch ( colID )
			{
				case "Item_ID":
					returnString = Item_ID.ToString();
				break;

				case "TextureName":
					returnString = TextureName.ToString();
				break;

				case "Title_ID":
					returnString = Title_ID.ToString();
				break;

				case "Text_ID":
					returnString = Text_ID.ToString();
				break;
			}
			return returnString;
		}

		#endregion

		#region Debug

		public override string ToString()
		{
			return string.Empty + "{Item_ID : " + Item_ID.ToString() + "} " +
				"{TextureName : " + TextureName.ToString() + "} " +
				"{Title_ID : " + Title_ID.ToString() + "} " +
				"{Text_ID : " + Text_ID.ToString() + "} " +
				"";
		}

		#endregion
	}

	public class TutorialData : Google2uComponentBase, IGoogle2uDB
	{
		/// <summary>
		/// Enum order is the row position, so T_1 must be the first row added. The tutorial screens read
		/// Rows in order: page order is row order.
		/// </summary>
		public enum rowIds
		{
			T_1, 
			T_2, 
			T_3, 
			T_4, 
			T_5, 
			T_6, 
			T_7, 
			T_8, 
			T_9, 
			T_10, 
			T_11, 
			T_12, 
			T_13, 
			T_14, 
			T_15, 
			T_16, 
			T_17, 
			T_18, 
			T_19, 
			T_20, 
		}

		/// <summary>
		/// Kept in the same order as rowIds.
		/// </summary>
		public string[] rowNames = new string[]
		{
			"T_1", // 0
			"T_2", // 1
			"T_3", // 2
			"T_4", // 3
			"T_5", // 4
			"T_6", // 5
			"T_7", // 6
			"T_8", // 7
			"T_9", // 8
			"T_10", // 9
			"T_11", // 10
			"T_12", // 11
			"T_13", // 12
			"T_14", // 13
			"T_15", // 14
			"T_16", // 15
			"T_17", // 16
			"T_18", // 17
			"T_19", // 18
			"T_20", // 19
		};

		public List<TutorialDataRow> Rows = new List<TutorialDataRow>();

		#region Access

		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			IGoogle2uRow data = null;
			try
			{
				data = this.Rows[ (int)Enum.Parse( typeof(rowIds), in_RowString ) ];
			}
			catch ( System.ArgumentException )
			{
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			return data;
		}

		public IGoogle2uRow GetGenRow( rowIds in_RowID )
		{
			IGoogle2uRow data = null;
			try
			{
				data = this.Rows[ (int)in_RowID ];
			}
			catch ( System.ArgumentOutOfRangeException exp )
			{
				Debug.LogError( in_RowID + " not found: " + exp.Message );
			}
			return data;
		}

		public TutorialDataRow GetRow( rowIds in_RowID )
		{
			TutorialDataRow data = null;
			try
			{
				data = this.Rows[ (int)in_RowID ];
			}
			catch ( System.ArgumentOutOfRangeException exp )
			{
				Debug.LogError( in_RowID + " not found: " + exp.Message );
			}
			return data;
		}

		public TutorialDataRow GetRow( string in_RowString )
		{
			TutorialDataRow data = null;
			try
			{
				data = this.Rows[ (int)Enum.Parse( typeof(rowIds), in_RowString ) ];
			}
			catch ( System.ArgumentException )
			{
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			return data;
		}
		#endregion

		/// <summary>
		/// Expects at least five cells: id, item id, texture name, title id, text id; fewer throws.
		/// </summary>
		public override void AddRowGeneric( List<string> input )
		{
			Rows.Add( new TutorialDataRow( input[ 0 ], input[ 1 ], input[ 2 ], input[ 3 ], input[ 4 ] ) );
		}

		public override void Clear()
		{
			this.Rows.Clear();
		}
	}
}
