// AUTO-GENERATED FILE - DO NOT EDIT //
using System.Collections.Generic;
using Google2u;

namespace Google2u
{
	public class MiniMapList : Google2uComponentBase, IGoogle2uDB
	{
		public override void AddRowGeneric(List<string> input)
		{
			Rows.Add(new MiniMapListRow(input[0], input[1], input[2], input[3], input[4], input[5], input[6], input[7]));         
		}

		public override void Clear() {	Rows.Clear(); }
		
		public List<MiniMapListRow> Rows = new List<MiniMapListRow>();	
		
		public string[] rowNames = { "Mini_1", "Mini_2", "Mini_3", "Mini_4", "Mini_5", "Mini_6" };
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow r = null;	
			
			try
			{
			r = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];		
			}
			catch (System.ArgumentException )
			{
				UnityEngine.Debug.LogError(in_RowString+" is not a member of the rowIds enumeration.");
			}	
		
			return r;
		}
		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			IGoogle2uRow r = null;
			
			try
			{
			r = Rows[(int)in_RowID];
			}
			catch (System.ArgumentOutOfRangeException ex)
			{
				UnityEngine.Debug.LogError(in_RowID + " not found: " + ex.Message);
			}
		
			return r;
		}
		public MiniMapListRow GetRow(rowIds in_RowID)
		{
			MiniMapListRow r = null;
			
			try
			{
			r = Rows[(int)in_RowID];
			}
			catch (System.ArgumentOutOfRangeException ex)
			{
				UnityEngine.Debug.LogError(in_RowID + " not found: " + ex.Message);
			}
		
			return r;
		}
		public MiniMapListRow GetRow(string in_RowString)
		{
			MiniMapListRow r = null;
			
			try
			{
			r = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (System.ArgumentException )
			{
				UnityEngine.Debug.LogError(in_RowString+" is not a member of the rowIds enumeration.");
			}
		
			return r;
		}
		
		public enum rowIds : int 
		{ 
			Mini_1,
		
			Mini_2,
		
			Mini_3,
		
			Mini_4,
		
			Mini_5,
		
			Mini_6		}
	}
}
