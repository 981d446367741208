using System;
using System.Collections.Generic;
using UnityEngine;


namespace Google2u
{
	public class SystemText_Chi : Google2uComponentBase, IGoogle2uDB
	{
		/// <summary>
		/// Enum order is the row position, so S_S_2 must be the first row added. The ids are those
		/// that the code names as literals and those that the data columns (*TextID) name.
		/// </summary>
		public enum rowIds
		{
			S_S_2, 
			S_S_3, 
			S_S_4, 
			S_S_5, 
			S_S_6, 
			S_S_8, 
			S_S_9, 
			S_S_10, 
			S_S_13, 
			S_S_14, 
			S_S_15, 
			S_S_16, 
			S_S_17, 
			S_S_18, 
			S_S_19, 
			S_O_1, 
			S_O_2, 
			S_O_3, 
			S_O_4, 
			S_O_5, 
			S_O_6, 
			S_O_7, 
			S_O_8, 
		}

		public string[] rowNames = new string[]
		{
			"S_S_2", // 0
			"S_S_3", // 1
			"S_S_4", // 2
			"S_S_5", // 3
			"S_S_6", // 4
			"S_S_8", // 5
			"S_S_9", // 6
			"S_S_10", // 7
			"S_S_13", // 8
			"S_S_14", // 9
			"S_S_15", // 10
			"S_S_16", // 11
			"S_S_17", // 12
			"S_S_18", // 13
			"S_S_19", // 14
			"S_O_1", // 15
			"S_O_2", // 16
			"S_O_3", // 17
			"S_O_4", // 18
			"S_O_5", // 19
			"S_O_6", // 20
			"S_O_7", // 21
			"S_O_8", // 22
		};

		public List<SystemText_ChiRow> Rows = new List<SystemText_ChiRow>();

		#region Access

		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			IGoogle2uRow data = null;
			try
			{
				// An unknown name logs and returns null. So does a known name with no row loaded
				// yet: the List indexer's ArgumentOutOfRangeException is an ArgumentException too.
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
				// Out-of-range positions throw ArgumentOutOfRangeException, which this catch does
				// not handle.
				data = this.Rows[ (int)in_RowID ];
			}
			catch ( System.Collections.Generic.KeyNotFoundException exp )
			{
				Debug.LogError( in_RowID + " not found: " + exp.Message );
			}
			return data;
		}

		public SystemText_ChiRow GetRow( rowIds in_RowID )
		{
			SystemText_ChiRow data = null;
			try
			{
				data = this.Rows[ (int)in_RowID ];
			}
			catch ( System.Collections.Generic.KeyNotFoundException exp )
			{
				Debug.LogError( in_RowID + " not found: " + exp.Message );
			}
			return data;
		}

		public SystemText_ChiRow GetRow( string in_RowString )
		{
			SystemText_ChiRow data = null;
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
		/// Column 0 is the row id, which the row ignores; column 1 is the text.
		/// </summary>
		public override void AddRowGeneric( List<string> input )
		{
			Rows.Add( new SystemText_ChiRow( input[ 0 ], input[ 1 ] ) );
		}

		public override void Clear()
		{
			this.Rows.Clear();
		}
	}
}
