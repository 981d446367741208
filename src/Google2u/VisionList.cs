using System;
using System.Collections.Generic;
using UnityEngine;


namespace Google2u
{
	/// <summary>
	/// One hint of the vision screen: the quest it is about and the text shown while that quest is
	/// not cleared. Rows are in story order. The row id column is passed in but never stored.
	/// </summary>
	[Serializable]
	public class VisionListRow : IGoogle2uRow
	{
		#region Column & Members
		public string Quest_ID;
		public string Text_ID;

		#endregion

		#region System
		public VisionListRow( string _ID, string _Quest_ID, string _Text_ID )
		{

			Quest_ID = _Quest_ID;
			Text_ID = _Text_ID;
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
		/// 0 is Quest_ID, 1 is Text_ID; any other index returns an empty string.
		/// </summary>
		public string GetStringDataByIndex( int index )
		{
			string returnString = string.Empty;

			switch ( index )
			{
				case 0:
					returnString = Quest_ID.ToString();
				break;

				case 1:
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
				case "Quest_ID":
					returnString = Quest_ID.ToString();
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
			return string.Empty + "{Quest_ID : " + Quest_ID.ToString() + "} " +
				"{Text_ID : " + Text_ID.ToString() + "} " +
				"";
		}

		#endregion
	}

	public class VisionList : Google2uComponentBase, IGoogle2uDB
	{
		/// <summary>
		/// Enum order is the row position, so VS_1 must be the first row added. VisionManager walks Rows
		/// in order and shows the first row whose quest is not cleared.
		/// </summary>
		public enum rowIds
		{
			VS_1, 
			VS_2, 
			VS_3, 
			VS_4, 
			VS_5, 
			VS_6, 
			VS_7, 
			VS_8, 
			VS_9, 
			VS_10, 
			VS_11, 
			VS_12, 
			VS_13, 
			VS_14, 
			VS_15, 
			VS_16, 
			VS_17, 
			VS_18, 
			VS_19, 
			VS_20, 
		}

		/// <summary>
		/// Kept in the same order as rowIds.
		/// </summary>
		public string[] rowNames = new string[]
		{
			"VS_1", // 0
			"VS_2", // 1
			"VS_3", // 2
			"VS_4", // 3
			"VS_5", // 4
			"VS_6", // 5
			"VS_7", // 6
			"VS_8", // 7
			"VS_9", // 8
			"VS_10", // 9
			"VS_11", // 10
			"VS_12", // 11
			"VS_13", // 12
			"VS_14", // 13
			"VS_15", // 14
			"VS_16", // 15
			"VS_17", // 16
			"VS_18", // 17
			"VS_19", // 18
			"VS_20", // 19
		};

		public List<VisionListRow> Rows = new List<VisionListRow>();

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

		public VisionListRow GetRow( rowIds in_RowID )
		{
			VisionListRow data = null;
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

		public VisionListRow GetRow( string in_RowString )
		{
			VisionListRow data = null;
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
		/// Expects at least three cells: id, quest id, text id; fewer throws.
		/// </summary>
		public override void AddRowGeneric( List<string> input )
		{
			Rows.Add( new VisionListRow( input[ 0 ], input[ 1 ], input[ 2 ] ) );
		}

		public override void Clear()
		{
			this.Rows.Clear();
		}
	}
}
