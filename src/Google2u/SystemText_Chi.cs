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
			S_A_C_1, 
			S_A_C_2, 
			S_A_C_3, 
			S_A_C_4, 
			S_A_C_5, 
			S_A_C_6, 
			S_A_C_7, 
			S_A_C_8, 
			S_A_C_9, 
			S_A_C_10, 
			S_A_C_11, 
			S_A_C_12, 
			S_A_C_13, 
			S_A_C_14, 
			S_A_C_15, 
			S_A_C_16, 
			S_A_C_17, 
			S_A_C_18, 
			S_A_C_19, 
			S_A_C_20, 
			S_A_C_21, 
			S_A_C_22, 
			S_A_C_23, 
			S_A_C_24, 
			S_A_D_1, 
			S_A_D_2, 
			S_A_D_3, 
			S_A_D_4, 
			S_A_D_5, 
			S_A_D_6, 
			S_A_D_7, 
			S_A_D_8, 
			S_A_D_9, 
			S_A_D_10, 
			S_A_D_11, 
			S_A_D_12, 
			S_A_D_13, 
			S_A_D_14, 
			S_A_D_15, 
			S_A_D_16, 
			S_A_D_17, 
			S_A_D_18, 
			S_A_D_19, 
			S_A_D_20, 
			S_A_D_21, 
			S_A_D_22, 
			S_A_D_23, 
			S_A_D_24, 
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
			"S_A_C_1", // 15
			"S_A_C_2", // 16
			"S_A_C_3", // 17
			"S_A_C_4", // 18
			"S_A_C_5", // 19
			"S_A_C_6", // 20
			"S_A_C_7", // 21
			"S_A_C_8", // 22
			"S_A_C_9", // 23
			"S_A_C_10", // 24
			"S_A_C_11", // 25
			"S_A_C_12", // 26
			"S_A_C_13", // 27
			"S_A_C_14", // 28
			"S_A_C_15", // 29
			"S_A_C_16", // 30
			"S_A_C_17", // 31
			"S_A_C_18", // 32
			"S_A_C_19", // 33
			"S_A_C_20", // 34
			"S_A_C_21", // 35
			"S_A_C_22", // 36
			"S_A_C_23", // 37
			"S_A_C_24", // 38
			"S_A_D_1", // 39
			"S_A_D_2", // 40
			"S_A_D_3", // 41
			"S_A_D_4", // 42
			"S_A_D_5", // 43
			"S_A_D_6", // 44
			"S_A_D_7", // 45
			"S_A_D_8", // 46
			"S_A_D_9", // 47
			"S_A_D_10", // 48
			"S_A_D_11", // 49
			"S_A_D_12", // 50
			"S_A_D_13", // 51
			"S_A_D_14", // 52
			"S_A_D_15", // 53
			"S_A_D_16", // 54
			"S_A_D_17", // 55
			"S_A_D_18", // 56
			"S_A_D_19", // 57
			"S_A_D_20", // 58
			"S_A_D_21", // 59
			"S_A_D_22", // 60
			"S_A_D_23", // 61
			"S_A_D_24", // 62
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
