/*
 * Stores the rows of one sheet in a list that AddRowGeneric builds in call order, and resolves a
 * rowIds value, or its name, to the row at that index. Lookups that miss are logged through
 * Debug.LogError and give null, so callers must check the result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Google2u
{
/// <summary>
/// Manages the CharNameText_Rsn sheet.
/// </summary>
	public class CharNameText_Rsn : Google2uComponentBase, IGoogle2uDB
	{
		public override void AddRowGeneric (List<string> input)
		{
			// Only input[1] is kept, because CharNameText_RsnRow drops the id argument. A list
			// with fewer than two entries throws before anything is added.
			Rows.Add (new CharNameText_RsnRow (input[0],input[1]));
		}
		
		public override void Clear ()
		{
			Rows.Clear ();
		}
		
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow retRow = null;
     		try {     			
        		// For example, "yae" parses to 4 and yields the fifth row added. Out-of-range
        		// results and null input also raise ArgumentException subclasses, so they are
        		// caught here and reported with the same "not a member" text.
        		retRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
     		}
     		catch(ArgumentException ae) 
     		{
        		Debug.LogError(in_RowString+" is not a member of the rowIds enumeration.");
     		}
     		return retRow;
		}
		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			IGoogle2uRow retRow = null;
     		try {
        		retRow = Rows[(int)in_RowID];
     		}
     		catch(ArgumentOutOfRangeException e) 
     		{
        		Debug.LogError(in_RowID+" not found: "+e.Message);
     		}
     		return retRow;
		}public CharNameText_RsnRow GetRow(rowIds in_RowID)
		{
			CharNameText_RsnRow retRow = null;
     		try {
        		// This is a pure position lookup. If the list is shorter than the id's value, for
        		// example because Clear ran and nothing was re-added, the exception is caught and
        		// the method returns null.
        		retRow = Rows[(int)in_RowID];
     		}
     		catch(ArgumentOutOfRangeException e) 
     		{
        		Debug.LogError(in_RowID+" not found: "+e.Message);
     		}
     		return retRow;
		}
		
		public CharNameText_RsnRow GetRow(string in_RowString)
		{
			CharNameText_RsnRow retRow = null;
     		try {
        		retRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
     		}
     		catch(ArgumentException ae) 
     		{
        		Debug.LogError(in_RowString+" is not a member of the rowIds enumeration.");
     		}
     		return retRow;
		}
		/// <summary>
		/// Thirty-five members numbered 0 to 34; their order decides which row each id reaches.
		/// </summary>
		public enum rowIds { yh, seho, song, songx, yae, mina, pretty, bully1, bully2, killer, shade, sheriff, extra, classmate, notifi, memo, comment, chart, notice, board, anomemo, memo2, memo3, memo4, memo5, boardpost, report, another, res, notetaker, tae, diary, extra2, student1, student2 };
		public string[] rowNames = new string[]{ "yh", "seho", "song", "songx", "yae", "mina", "pretty", "bully1", "bully2", "killer", "shade", "sheriff", "extra", "classmate", "notifi", "memo", "comment", "chart", "notice", "board", "anomemo", "memo2", "memo3", "memo4", "memo5", "boardpost", "report", "another", "res", "notetaker", "tae", "diary", "extra2", "student1", "student2" };

		public CharNameText_Rsn ()
		{
		}
		/// <summary>
		/// Mutable from outside as well; any reordering changes what each rowIds value resolves to.
		/// </summary>
		public List<CharNameText_RsnRow> Rows = new List<CharNameText_RsnRow>();
	}
}
