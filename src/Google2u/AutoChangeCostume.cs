/*
 * Holds a one-row table keyed by the single rowIds value Cos_1 and returns that row by name or by
 * enum value. Rows filled through AddRowGeneric are found by position, so Cos_1 maps to Rows[0].
 * Any lookup made before a row is added, or after Clear, logs an error and yields null.
 */
namespace Google2u
{
	using UnityEngine;
	using System.Collections.Generic;

	public class AutoChangeCostume : Google2uComponentBase, IGoogle2uDB
	{
		public enum rowIds
		{
			Cos_1,
		}
		public string[] rowNames = new string[]{
			"Cos_1",
		};

		public List<AutoChangeCostumeRow> Rows = new List<AutoChangeCostumeRow>();

		public override void AddRowGeneric (List<string> input)
		{
			// Reads input[0] through input[4]; a list with fewer than five strings throws.
			Rows.Add (new AutoChangeCostumeRow (input[0],input[1],input[2],input[3],input[4]));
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
				// Enum.Parse also accepts numeric text. "0" finds Cos_1, while "1" parses to 1 but
				// then fails the index and is logged by the handler below.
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

		public AutoChangeCostumeRow GetRow( rowIds in_RowID )
		{
			AutoChangeCostumeRow foundRow = null;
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

		public AutoChangeCostumeRow GetRow(string in_RowString)
		{
			AutoChangeCostumeRow foundRow = null;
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
