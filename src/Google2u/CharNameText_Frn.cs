/*
 * Pairs a single-field row type with a table of 35 such rows keyed by rowIds. AddRowGeneric builds
 * a row from the second string of each input list and appends it. The order of calls therefore
 * decides which key reaches which row, because the enum's numeric value is the list index. Rows
 * expose their one Text value through the indexer, GetStringDataByIndex or GetStringData. A miss
 * in the row returns an empty string, and a miss in the table returns null; neither throws.
 */
namespace Google2u
{
	using UnityEngine;
	using System.Collections.Generic;

	[System.Serializable]
	public class CharNameText_FrnRow: IGoogle2uRow
	{
		public string Text;
		/// <summary>
		/// The row keeps no copy of _ID; keys exist only in the table's rowIds enum.
		/// </summary>
		public CharNameText_FrnRow (string _ID,string _Text)
		{
			Text = _Text;
		}

		public int Length
		{
			get{ return 1; }
		}
		public string this[int i]
		{
			// Delegates to GetStringDataByIndex, so this[0] is Text and this[5] is an empty
			// string.
			get{ return GetStringDataByIndex (i); }
		}
		public string GetStringDataByIndex( int index )
	    {
	        string ret = string.Empty;
	        switch( index )
	        {
			case 0: 
				ret = Text.ToString(); 
				break;
	        default: break;
	        }
	        return ret;
	    }

	    public string GetStringData( string colID )
	    {
	        string ret = string.Empty;
	        switch( colID )
	        {
			// Only the exact name "Text" matches; anything else falls to the default and returns
			// string.Empty.
			case "Text": 
				ret = Text.ToString(); 
				break;
	        default: break;
	        }
	        return ret;
	    }


		public override string ToString ()
		{
			// Text is dereferenced here, so a null Text throws instead of printing.
			return string.Empty + "{" + 
				"Text : " + Text.ToString() + "} ";
		}
	}

	public class CharNameText_Frn : Google2uComponentBase, IGoogle2uDB
	{
		public enum rowIds
		{
			yh,
			seho,
			song,
			songx,
			yae,
			mina,
			pretty,
			bully1,
			bully2,
			killer,
			shade,
			sheriff,
			extra,
			classmate,
			notifi,
			memo,
			comment,
			chart,
			notice,
			board,
			anomemo,
			memo2,
			memo3,
			memo4,
			memo5,
			boardpost,
			report,
			another,
			res,
			notetaker,
			tae,
			diary,
			extra2,
			student1,
			student2,
		}
		/// <summary>
		/// Parallel to rowIds: rowNames[9] is "killer" and rowIds.killer is 9.
		/// </summary>
		public string[] rowNames = new string[]{
			"yh",
			"seho",
			"song",
			"songx",
			"yae",
			"mina",
			"pretty",
			"bully1",
			"bully2",
			"killer",
			"shade",
			"sheriff",
			"extra",
			"classmate",
			"notifi",
			"memo",
			"comment",
			"chart",
			"notice",
			"board",
			"anomemo",
			"memo2",
			"memo3",
			"memo4",
			"memo5",
			"boardpost",
			"report",
			"another",
			"res",
			"notetaker",
			"tae",
			"diary",
			"extra2",
			"student1",
			"student2",
		};

		public List<CharNameText_FrnRow> Rows = new List<CharNameText_FrnRow>();

		public override void AddRowGeneric (List<string> input)
		{
			Rows.Add (new CharNameText_FrnRow (input[0],input[1]));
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
				// An id that has no row yet, such as student2 when only 30 rows were added, is
				// caught and logged here.
				foundRow = Rows[ (int) in_RowID];
			}
			catch( System.ArgumentOutOfRangeException e )
			{
				UnityEngine.Debug.LogError( in_RowID + " not found: " + e.Message );	
			}
			return foundRow;
		}

		public CharNameText_FrnRow GetRow( rowIds in_RowID )
		{
			CharNameText_FrnRow foundRow = null;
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

		public CharNameText_FrnRow GetRow(string in_RowString)
		{
			CharNameText_FrnRow foundRow = null;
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
