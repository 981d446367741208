/*
 * Holds a two-column text table in a component, with each row a title ID and a description.
 * AddRowGeneric appends rows to Rows and Clear empties it. Each lookup turns a rowIds member, or
 * its name, into the member's ordinal and uses that as the index into Rows, so rows must be
 * appended in enum order. A failed lookup logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Google2u
{
	[Serializable]
	public class SaveEventListRow : IGoogle2uRow
	{
		#region Column & Members
		public string SaveTitleNameID;
		public string DesText;

		#endregion

		#region System
		/// <summary>
		/// _ID is accepted but not stored; a row is identified only by its position in Rows.
		/// </summary>
		public SaveEventListRow( string _ID, string _SaveTitleNameID, string _DesText )
		{

			SaveTitleNameID = _SaveTitleNameID;
			DesText = _DesText;
		}

		#endregion

		#region Generic
		/// <summary>
		/// Counts only the two stored columns, so the indexer's useful range is 0 to 1.
		/// </summary>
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
		/// Index 0 gives SaveTitleNameID and 1 gives DesText; any other index, such as 2 or -1,
		/// returns an empty string instead of throwing. The field must be non-null because ToString
		/// is called on it.
		/// </summary>
		public string GetStringDataByIndex( int index )
		{
			string returnString = string.Empty;

			switch ( index )
			{
				case 0:
					returnString = SaveTitleNameID.ToString();
				break;

				case 1:
					returnString = DesText.ToString();
				break;
			}
			return returnString;
		}

		/// <summary>
		/// The column name must match exactly, case included, so "destext" falls through to the
		/// empty string.
		/// </summary>
		public string GetStringData( string colID )
		{
			string returnString = string.Empty;

			switch ( colID )
			{
				case "SaveTitleNameID":
					returnString = SaveTitleNameID.ToString();
				break;

				case "DesText":
					returnString = DesText.ToString();
				break;
			}
			return returnString;
		}

		#endregion

		#region Debug

		public override string ToString()
		{
			return string.Empty + "{SaveTitleNameID : " + SaveTitleNameID.ToString() + "} " +
				"{DesText : " + DesText.ToString() + "} " +
				"";
		}

		#endregion
	}

	public class SaveEventList : Google2uComponentBase, IGoogle2uDB
	{
		/// <summary>
		/// Each member's ordinal is its row's index in Rows: S_1A is 0, S_Cafe is 23 and S_Bio3 is
		/// 29. Inserting or reordering members shifts every lookup after that point.
		/// </summary>
		public enum rowIds
		{
			S_1A, 
			S_1B, 
			S_1C, 
			S_1D, 
			S_1E, 
			S_1F, 
			S_2A, 
			S_2B, 
			S_2D, 
			S_2E, 
			S_2F, 
			S_3F, 
			S_3E, 
			S_staff, 
			S_twbo, 
			S_art, 
			S_pe, 
			S_con, 
			S_Bpe, 
			S_B3C, 
			S_B4F, 
			S_B1A, 
			S_B2E, 
			S_Cafe,

			S_Bio1,
			S_Geo,
			S_US,
			S_Bio2,
			S_Cafe2,
			S_Bio3,


		}

		/// <summary>
		/// rowNames[i] spells the rowIds member whose ordinal is i.
		/// </summary>
		public string[] rowNames = new string[]
		{
			"S_1A", // 0
			"S_1B", // 1
			"S_1C", // 2
			"S_1D", // 3
			"S_1E", // 4
			"S_1F", // 5
			"S_2A", // 6
			"S_2B", // 7
			"S_2D", // 8
			"S_2E", // 9
			"S_2F", // 10
			"S_3F", // 11
			"S_3E", // 12
			"S_staff", // 13
			"S_twbo", // 14
			"S_art", // 15
			"S_pe", // 16
			"S_con", // 17
			"S_Bpe", // 18
			"S_B3C", // 19
			"S_B4F", // 20
			"S_B1A", // 21
			"S_B2E", // 22
			"S_Cafe", // 23

			"S_Bio1", // 24
			"S_Geo",
			"S_US",
			"S_Bio2",
			"S_Cafe2",
			"S_Bio3",
		};

		public List<SaveEventListRow> Rows = new List<SaveEventListRow>();

		#region Access

		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			IGoogle2uRow data = null;
			try
			{
				// A name that is not an enum member, or a valid name past the end of Rows, is
				// logged and yields null: ArgumentOutOfRangeException is an ArgumentException.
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
				// List indexing throws ArgumentOutOfRangeException for a missing row, which this
				// handler logs; the result stays null.
				data = this.Rows[ (int)in_RowID ];
			}
			catch ( System.ArgumentOutOfRangeException exp )
			{
				Debug.LogError( in_RowID + " not found: " + exp.Message );
			}
			return data;
		}

		public SaveEventListRow GetRow( rowIds in_RowID )
		{
			SaveEventListRow data = null;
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
		/// Enum.Parse is case-sensitive and also accepts a numeric string, so "5" reaches Rows[5].
		/// The single catch covers both an unknown name and a known name that has no row yet.
		/// </summary>
		public SaveEventListRow GetRow( string in_RowString )
		{
			SaveEventListRow data = null;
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
		/// input needs at least three entries, with the ID first. With fewer entries the list
		/// indexer throws ArgumentOutOfRangeException, which is not caught here.
		/// </summary>
		public override void AddRowGeneric( List<string> input )
		{
			Rows.Add( new SaveEventListRow( input[ 0 ], input[ 1 ], input[ 2 ] ) );
		}

		public override void Clear()
		{
			this.Rows.Clear();
		}
	}
}
