/*
 * Holds the achievement sheet's rows in a list and finds one by row id, given as a rowIds value or
 * as its name. An id's position in rowIds is used as the list index, so an id matches the right
 * row only if the rows were added in sheet order. AddRowGeneric fills the list and Clear empties
 * it.
 */
namespace Google2u
{
	using UnityEngine;
	using System.Collections.Generic;

	/// <summary>
	/// Holds the achievement rows loaded from the sheet. Lookups return null and log an error
	/// instead of throwing.
	/// </summary>
	public class AchievementList : Google2uComponentBase, IGoogle2uDB
	{
		public enum rowIds
		{
			A_1,
			A_2,
			A_3,
			A_4,
			A_5,
			A_6,
			A_7,
			A_8,
			A_9,
			A_10,
			A_11,
			A_12,
			A_13,
			A_14,
			A_15,
			A_16,
			A_17,
			A_18,
			A_19,
			A_20,
			A_21,
			A_22,
			A_23,
			A_24,
		}
		/// <summary>
		/// Holds the same names as rowIds, in the same order.
		/// </summary>
		public string[] rowNames = new string[]{
			"A_1",
			"A_2",
			"A_3",
			"A_4",
			"A_5",
			"A_6",
			"A_7",
			"A_8",
			"A_9",
			"A_10",
			"A_11",
			"A_12",
			"A_13",
			"A_14",
			"A_15",
			"A_16",
			"A_17",
			"A_18",
			"A_19",
			"A_20",
			"A_21",
			"A_22",
			"A_23",
			"A_24",
		};

		public List<AchievementListRow> Rows = new List<AchievementListRow>();

		public override void AddRowGeneric (List<string> input)
		{
			// Uses the first five cells in order and ignores any others. A row with fewer than
			// five cells throws from the list indexer.
			Rows.Add (new AchievementListRow (input[0],input[1],input[2],input[3],input[4]));
		}

		public override void Clear()
		{
			Rows.Clear();
		}
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow foundRow = null;
			try
			{
				// The parsed enum value is used as a list index. For example, "A_3" parses to
				// 2 and returns the third row added.
				foundRow = Rows[ (int) System.Enum.Parse( typeof( rowIds ), in_RowString )];
			}
			catch( System.ArgumentException )
			{
				// This catch also takes a null string and an index past the end, since both
				// exceptions derive from ArgumentException.
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );	
			}
			return foundRow;
		}

		public IGoogle2uRow GetGenRow (rowIds in_RowID)
		{
			IGoogle2uRow foundRow = null;
			try
			{
				// Asking for A_24 (index 23) when only 10 rows were added throws here. The error
				// is logged and null is returned.
				foundRow = Rows[ (int) in_RowID];
			}
			catch( System.ArgumentOutOfRangeException e )
			{
				UnityEngine.Debug.LogError( in_RowID + " not found: " + e.Message );	
			}
			return foundRow;
		}

		public AchievementListRow GetRow( rowIds in_RowID )
		{
			AchievementListRow foundRow = null;
			try
			{
				foundRow = Rows[ (int) in_RowID];
			}
			catch( System.ArgumentOutOfRangeException e )
			{
				UnityEngine.Debug.LogError( in_RowID + " not found: " + e.Message );	
			}
			return foundRow;
		}

		public AchievementListRow GetRow(string in_RowString)
		{
			AchievementListRow foundRow = null;
			try
			{
				foundRow = Rows[ (int) System.Enum.Parse( typeof( rowIds ), in_RowString )];
			}
			catch( System.ArgumentException )
			{
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );	
			}
			return foundRow;
		}
	}
}
