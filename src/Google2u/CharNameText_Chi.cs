/*
 * Holds a 35-row name table with one row per rowIds entry, and returns a row by its id name or by
 * its enum value. Each id's numeric value is its index into Rows, so yh reads Rows[0] and student2
 * reads Rows[34]. Rows must therefore be added through AddRowGeneric in that order. A lookup that
 * misses is logged and returns null.
 */
namespace Google2u
{
	using UnityEngine;
	using System.Collections.Generic;

	public class CharNameText_Chi : Google2uComponentBase, IGoogle2uDB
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
		/// Kept in the same order as rowIds; adding a name to one but not the other shifts every
		/// later lookup.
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

		public List<CharNameText_ChiRow> Rows = new List<CharNameText_ChiRow>();

		public override void AddRowGeneric (List<string> input)
		{
			// Only the first two strings are passed on, so input must hold at least two.
			Rows.Add (new CharNameText_ChiRow (input[0],input[1]));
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
				// Enum.Parse is case-sensitive here, so "YH" fails and is logged while "yh"
				// returns Rows[0]. A null string also throws an ArgumentException subclass and is
				// caught below.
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

		public CharNameText_ChiRow GetRow( rowIds in_RowID )
		{
			CharNameText_ChiRow foundRow = null;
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

		public CharNameText_ChiRow GetRow(string in_RowString)
		{
			CharNameText_ChiRow foundRow = null;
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
