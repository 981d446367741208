// AUTO-GENERATED FILE - DO NOT EDIT //
using System.Collections.Generic;
using Google2u;

namespace Google2u
{
	public class KeyData : Google2uComponentBase, IGoogle2uDB
	{
		public override void AddRowGeneric(List<string> input)
		{
			Rows.Add(new KeyDataRow(input[0], input[1], input[2]));         
		}

		public override void Clear() {	Rows.Clear(); }
		
		public List<KeyDataRow> Rows = new List<KeyDataRow>();	
		
		public string[] rowNames = { "Key_1", "Key_2", "Key_3", "Key_4", "Key_5", "Key_6", "Key_7", "Key_8", "Key_9" };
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
		public KeyDataRow GetRow(rowIds in_RowID)
		{
			KeyDataRow r = null;
			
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
		public KeyDataRow GetRow(string in_RowString)
		{
			KeyDataRow r = null;
			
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
			Key_1,
		
			Key_2,
		
			Key_3,
		
			Key_4,
		
			Key_5,
		
			Key_6,
		
			Key_7,
		
			Key_8,
		
			Key_9		}
	}
}
