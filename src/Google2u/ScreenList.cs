/*
 * Holds a table of screen sizes in a component, with each row's width and height parsed from text
 * when AddRowGeneric appends it. Each lookup maps a rowIds member, or its name, to the member's
 * ordinal and indexes Rows with it, so rows must be appended in enum order. A missing row logs an
 * error and yields null, and Clear empties the table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;


namespace Google2u
{
	[Serializable]
	public class ScreenListRow : IGoogle2uRow
	{
		#region Column & Members
		public int Width;
		public int Height;

		#endregion

		#region System
		/// <summary>
		/// Parsing uses NumberStyles.Any with the invariant culture, so "1,280" becomes 1280 and "
		/// 720 " becomes 720. A value that fails to parse is logged and leaves its field at the
		/// default 0, and the constructor still completes.
		/// </summary>
		public ScreenListRow( string _ID, string _Width, string _Height )
		{

			int _widthResult;
			if ( int.TryParse( _Width, NumberStyles.Any, CultureInfo.InvariantCulture, out _widthResult ) )
			{
				Width = _widthResult;
			}
			else
			{
				Debug.LogError( "Failed To Convert Width string: " + _Width + " to int" );
			}
			int _heightResult;
			if ( int.TryParse( _Height, NumberStyles.Any, CultureInfo.InvariantCulture, out _heightResult ) )
			{
				Height = _heightResult;
			}
			else
			{
				Debug.LogError( "Failed To Convert Height string: " + _Height + " to int" );
			}
		}

		#endregion

		#region Generic
		public int Length
		{
			get
			{
				return 2;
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
		/// The integers are formatted back to text on each call. Index 0 gives Width and 1 gives
		/// Height; any other index gives an empty string.
		/// </summary>
		public string GetStringDataByIndex( int index )
		{
			string returnString = string.Empty;

			switch ( index )
			{
				case 0:
					returnString = Width.ToString();
				break;

				case 1:
					returnString = Height.ToString();
				break;
			}
			return returnString;
		}

		/// <summary>
		/// Only the exact names "Width" and "Height" match; any other name, including a different
		/// case, returns an empty string.
		/// </summary>
		public string GetStringData( string colID )
		{
			string returnString = string.Empty;

			switch ( colID )
			{
				case "Width":
					returnString = Width.ToString();
				break;

				case "Height":
					returnString = Height.ToString();
				break;
			}
			return returnString;
		}

		#endregion

		#region Debug

		public override string ToString()
		{
			return string.Empty + "{Width : " + Width.ToString() + "} " +
				"{Height : " + Height.ToString() + "} " +
				"";
		}

		#endregion
	}

	public class ScreenList : Google2uComponentBase, IGoogle2uDB
	{
		/// <summary>
		/// The ordinals 0 to 3 are the Rows indexes used by every lookup.
		/// </summary>
		public enum rowIds
		{
			screen_0, 
			screen_1, 
			screen_2, 
			screen_3, 
		}

		public string[] rowNames = new string[]
		{
			"screen_0", // 0
			"screen_1", // 1
			"screen_2", // 2
			"screen_3", // 3
		};

		public List<ScreenListRow> Rows = new List<ScreenListRow>();

		#region Access

		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			IGoogle2uRow data = null;
			try
			{
				// An unknown name, or a known name with no matching row, logs and returns null:
				// the out-of-range index throws an ArgumentException too.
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
				// Out-of-range positions throw ArgumentOutOfRangeException, which this catch logs;
				// the result stays null.
				data = this.Rows[ (int)in_RowID ];
			}
			catch ( System.ArgumentOutOfRangeException exp )
			{
				Debug.LogError( in_RowID + " not found: " + exp.Message );
			}
			return data;
		}

		public ScreenListRow GetRow( rowIds in_RowID )
		{
			ScreenListRow data = null;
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

		/// <summary>
		/// Enum.Parse here is case-sensitive and also accepts a numeric string such as "2". The
		/// catch covers both an unparsed name and a name whose position has no row.
		/// </summary>
		public ScreenListRow GetRow( string in_RowString )
		{
			ScreenListRow data = null;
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
		/// input must hold at least three entries, with the ID first. Only entries 1 and 2 are
		/// parsed into the row.
		/// </summary>
		public override void AddRowGeneric( List<string> input )
		{
			Rows.Add( new ScreenListRow( input[ 0 ], input[ 1 ], input[ 2 ] ) );
		}

		public override void Clear()
		{
			this.Rows.Clear();
		}
	}
}
