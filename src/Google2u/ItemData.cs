// AUTO-GENERATED FILE - DO NOT EDIT //
using System.Collections.Generic;
using Google2u;

namespace Google2u
{
	public class ItemData : Google2uComponentBase, IGoogle2uDB
	{
		public override void AddRowGeneric(List<string> input)
		{
			Rows.Add(new ItemDataRow(input[0], input[1], input[2], input[3], input[4], input[5], input[6], input[7], input[8], input[9], input[10], input[11], input[12]));         
		}

		public override void Clear() {	Rows.Clear(); }
		
		public List<ItemDataRow> Rows = new List<ItemDataRow>();	
		
		public string[] rowNames = { "I_1", "I_2", "I_3", "I_4", "I_5", "I_6", "I_7", "I_8", "I_9", "I_10", "I_11", "I_12", "I_13", "I_14", "I_15", "I_16", "I_17", "I_18", "I_19", "I_20", "I_21", "I_22", "I_23", "I_24", "I_25", "I_26", "I_27", "I_28", "I_29", "I_30", "I_31", "M_1", "M_2", "M_3", "M_4", "M_5", "M_6", "M_7", "M_8", "M_9", "M_10", "M_11", "M_12", "M_13", "M_14", "M_15", "M_16", "M_17", "M_18", "M_19", "M_20", "M_21", "M_22", "M_23", "M_24", "M_25", "M_26", "M_27", "M_28", "M_29", "M_30", "M_31", "M_32", "M_33", "M_34", "M_35", "M_36", "M_37", "M_38", "M_39", "M_40", "M_41", "M_42", "M_43", "M_44", "M_45", "M_46", "M_47", "M_48", "M_49", "M_50", "M_51", "M_52", "M_53", "M_54", "M_55", "M_56", "M_57", "M_58", "M_59", "M_60", "M_61", "M_62", "M_63", "H_1", "H_2", "H_3", "H_4", "H_5", "H_6", "H_7", "H_8", "H_9", "H_10", "H_11", "H_12", "H_13", "H_14", "H_15", "H_16", "H_17", "H_18", "H_19", "H_20" };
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
		public ItemDataRow GetRow(rowIds in_RowID)
		{
			ItemDataRow r = null;
			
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
		public ItemDataRow GetRow(string in_RowString)
		{
			ItemDataRow r = null;
			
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
			I_1,
		
			I_2,
		
			I_3,
		
			I_4,
		
			I_5,
		
			I_6,
		
			I_7,
		
			I_8,
		
			I_9,
		
			I_10,
		
			I_11,
		
			I_12,
		
			I_13,
		
			I_14,
		
			I_15,
		
			I_16,
		
			I_17,
		
			I_18,
		
			I_19,
		
			I_20,
		
			I_21,
		
			I_22,
		
			I_23,
		
			I_24,
		
			I_25,
		
			I_26,
		
			I_27,
		
			I_28,
		
			I_29,
		
			I_30,
		
			I_31,
		
			M_1,
		
			M_2,
		
			M_3,
		
			M_4,
		
			M_5,
		
			M_6,
		
			M_7,
		
			M_8,
		
			M_9,
		
			M_10,
		
			M_11,
		
			M_12,
		
			M_13,
		
			M_14,
		
			M_15,
		
			M_16,
		
			M_17,
		
			M_18,
		
			M_19,
		
			M_20,
		
			M_21,
		
			M_22,
		
			M_23,
		
			M_24,
		
			M_25,
		
			M_26,
		
			M_27,
		
			M_28,
		
			M_29,
		
			M_30,
		
			M_31,
		
			M_32,
		
			M_33,
		
			M_34,
		
			M_35,
		
			M_36,
		
			M_37,
		
			M_38,
		
			M_39,
		
			M_40,
		
			M_41,
		
			M_42,
		
			M_43,
		
			M_44,
		
			M_45,
		
			M_46,
		
			M_47,
		
			M_48,
		
			M_49,
		
			M_50,
		
			M_51,
		
			M_52,
		
			M_53,
		
			M_54,
		
			M_55,
		
			M_56,
		
			M_57,
		
			M_58,
		
			M_59,
		
			M_60,
		
			M_61,
		
			M_62,
		
			M_63,
		
			H_1,
		
			H_2,
		
			H_3,
		
			H_4,
		
			H_5,
		
			H_6,
		
			H_7,
		
			H_8,
		
			H_9,
		
			H_10,
		
			H_11,
		
			H_12,
		
			H_13,
		
			H_14,
		
			H_15,
		
			H_16,
		
			H_17,
		
			H_18,
		
			H_19,
		
			H_20		}
	}
}
