using System;
using System.Collections.Generic;
using UnityEngine;


namespace Google2u
{
	public class NormalText_Thi : Google2uComponentBase, IGoogle2uDB
	{
		/// <summary>
		/// No N_ ids are known, so N_0 is the only member. Enum order is the row position, so N_0
		/// must be the first row added.
		/// </summary>
		public enum rowIds
		{
			N_0, 
		}

		public string[] rowNames = new string[]
		{
			"N_0", // 0
		};

		public List<NormalText_ThiRow> Rows = new List<NormalText_ThiRow>();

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

		public NormalText_ThiRow GetRow( rowIds in_RowID )
		{
			NormalText_ThiRow data = null;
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

		public NormalText_ThiRow GetRow( string in_RowString )
		{
			NormalText_ThiRow data = null;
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
		/// Column 0 is the row id, which the row ignores; columns 1 and 2 are the text and its
		/// description.
		/// </summary>
		public override void AddRowGeneric( List<string> input )
		{
			Rows.Add( new NormalText_ThiRow( input[ 0 ], input[ 1 ], input[ 2 ] ) );
		}

		public override void Clear()
		{
			this.Rows.Clear();
		}
	}
}
