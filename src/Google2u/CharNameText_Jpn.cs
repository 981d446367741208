/*
 * Supplies a one-column row class and a 35-row table for looking up Text by rowIds key. Loading
 * goes through AddRowGeneric, which turns each string list into a row and appends it. Reading goes
 * through GetRow or GetGenRow, which convert the key to an int and index Rows directly. The
 * GetGenRow overloads return the row as IGoogle2uRow and the GetRow overloads return the concrete
 * row type; all four log an error and return null on a miss.
 */
namespace Google2u
{
	using UnityEngine;
	using System.Collections.Generic;

	[System.Serializable]
	public class CharNameText_JpnRow: IGoogle2uRow
	{
		public string Text;
		/// <summary>
		/// Only _Text is kept; _ID is ignored.
		/// </summary>
		public CharNameText_JpnRow (string _ID,string _Text)
		{
			Text = _Text;
		}

		public int Length
		{
			get{ return 1; }
		}
		public string this[int i]
		{
			get{ return GetStringDataByIndex (i); }
		}
		public string GetStringDataByIndex( int index )
	    {
	        string ret = string.Empty;
	        switch( index )
	        {
			case 0: 
				// Column 0 is the only column; a null Text would throw on this call.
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
			// The switch compares exact strings, so "Text " with a space, or "TEXT", gives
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
			// Builds "{Text : " + value + "} ", so Text "xy" gives "{Text : xy} ".
			return string.Empty + "{" + 
				"Text : " + Text.ToString() + "} ";
		}
	}

	public class CharNameText_Jpn : Google2uComponentBase, IGoogle2uDB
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

		public List<CharNameText_JpnRow> Rows = new List<CharNameText_JpnRow>();

		public override void AddRowGeneric (List<string> input)
		{
			Rows.Add (new CharNameText_JpnRow (input[0],input[1]));
		}

		public override void Clear()
		{
			// After this every lookup misses, and GetRow logs and returns null until rows are
			// added again.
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
				// A rowIds value cast from an out-of-range int, such as (rowIds)40, is also caught
				// here and yields null.
				foundRow = Rows[ (int) in_RowID];
			}
			catch( System.ArgumentOutOfRangeException e )
			{
				UnityEngine.Debug.LogError( in_RowID + " not found: " + e.Message );	
			}
			return foundRow;
		}

		public CharNameText_JpnRow GetRow( rowIds in_RowID )
		{
			CharNameText_JpnRow foundRow = null;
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

		public CharNameText_JpnRow GetRow(string in_RowString)
		{
			CharNameText_JpnRow foundRow = null;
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
