/*
 * Stores the rows of a 24-entry table and returns them by key. Rows are appended one at a time
 * through AddRowGeneric. Each lookup turns its key into a list index, so the n-th row added
 * answers the n-th rowIds value, and rows must be added in enum order. A lookup that misses logs
 * an error and returns null instead of throwing.
 */
namespace Google2u
{
	using UnityEngine;
	using System.Collections.Generic;

	public class AlbumList : Google2uComponentBase, IGoogle2uDB
	{
		public enum rowIds
		{
			Album_1,
			Album_2,
			Album_3,
			Album_4,
			Album_5,
			Album_6,
			Album_7,
			Album_8,
			Album_9,
			Album_10,
			Album_11,
			Album_12,
			Album_13,
			Album_14,
			Album_15,
			Album_16,
			Album_17,
			Album_18,
			Album_19,
			Album_20,
			Album_21,
			Album_22,
			Album_23,
			Album_24,
		}
		/// <summary>
		/// Holds the same names in the same order as rowIds, so rowNames[i] names the row at
		/// Rows[i].
		/// </summary>
		public string[] rowNames = new string[]{
			"Album_1",
			"Album_2",
			"Album_3",
			"Album_4",
			"Album_5",
			"Album_6",
			"Album_7",
			"Album_8",
			"Album_9",
			"Album_10",
			"Album_11",
			"Album_12",
			"Album_13",
			"Album_14",
			"Album_15",
			"Album_16",
			"Album_17",
			"Album_18",
			"Album_19",
			"Album_20",
			"Album_21",
			"Album_22",
			"Album_23",
			"Album_24",
		};

		public List<AlbumListRow> Rows = new List<AlbumListRow>();

		public override void AddRowGeneric (List<string> input)
		{
			// Needs at least five entries in input; a shorter list throws here and is not caught.
			Rows.Add (new AlbumListRow (input[0],input[1],input[2],input[3],input[4]));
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
				// An index past the end of Rows is also caught by the handler below, because
				// ArgumentOutOfRangeException derives from ArgumentException.
				foundRow = Rows[ (int) System.Enum.Parse( typeof( rowIds ), in_RowString )];
			}
			catch( System.ArgumentException )
			{
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );	
			}
			return foundRow;
		}

		public IGoogle2uRow GetGenRow (rowIds in_RowID)
		{
			IGoogle2uRow foundRow = null;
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

		public AlbumListRow GetRow( rowIds in_RowID )
		{
			AlbumListRow foundRow = null;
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

		public AlbumListRow GetRow(string in_RowString)
		{
			AlbumListRow foundRow = null;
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
