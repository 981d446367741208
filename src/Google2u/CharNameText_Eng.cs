/*
 * Defines the one-column row type for a 35-entry name table, along with the table that holds those
 * rows. Each row keeps only its Text string. The table appends rows from string lists via
 * AddRowGeneric and finds them by rowIds, whose numeric value is the row's index in Rows. Row data
 * can be read by column index, by column name or through the indexer, and unknown columns give an
 * empty string.
 */
namespace Google2u
{
	using UnityEngine;
	using System.Collections.Generic;

	[System.Serializable]
	public class CharNameText_EngRow: IGoogle2uRow
	{
		public string Text;
		/// <summary>
		/// _ID is accepted but not stored; a row knows its position in Rows, not its key.
		/// </summary>
		public CharNameText_EngRow (string _ID,string _Text)
		{
			Text = _Text;
		}

		/// <summary>
		/// One column, matching the single case in GetStringDataByIndex.
		/// </summary>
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
				// Text must be non-null here, because ToString is called on it.
				ret = Text.ToString(); 
				break;
	        // Any index other than 0, negative ones included, returns string.Empty rather than
	        // throwing.
	        default: break;
	        }
	        return ret;
	    }

	    public string GetStringData( string colID )
	    {
	        string ret = string.Empty;
	        switch( colID )
	        {
			// Column names are matched case-sensitively, so "text" returns an empty string.
			case "Text": 
				ret = Text.ToString(); 
				break;
	        default: break;
	        }
	        return ret;
	    }


		public override string ToString ()
		{
			// For Text "abc" this yields "{Text : abc} ", with a trailing space.
			return string.Empty + "{" + 
				"Text : " + Text.ToString() + "} ";
		}
	}

	public class CharNameText_Eng : Google2uComponentBase, IGoogle2uDB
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

		public List<CharNameText_EngRow> Rows = new List<CharNameText_EngRow>();

		public override void AddRowGeneric (List<string> input)
		{
			// input[0] becomes the ignored _ID and input[1] becomes the Text, so at least two
			// entries are required.
			Rows.Add (new CharNameText_EngRow (input[0],input[1]));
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
				foundRow = Rows[ (int) in_RowID];
			}
			catch( System.ArgumentOutOfRangeException e )
			{
				UnityEngine.Debug.LogError( in_RowID + " not found: " + e.Message );	
			}
			return foundRow;
		}

		public CharNameText_EngRow GetRow( rowIds in_RowID )
		{
			CharNameText_EngRow foundRow = null;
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

		public CharNameText_EngRow GetRow(string in_RowString)
		{
			CharNameText_EngRow foundRow = null;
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
