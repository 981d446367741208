/*
 * Holds one row of eight text columns and returns any column by position, by column name, or all
 * of them joined into one string. The indexer forwards to the position lookup. Every lookup calls
 * ToString on the stored field, so any field left null makes that call throw.
 */
using UnityEngine;
using System;


namespace Google2u
{
	/// <summary>
	/// The Serializable attribute lets Unity serialize the public string fields.
	/// </summary>
	[Serializable]
	public class ActiveEventRow : IGoogle2uRow
    {
	
		public string default_Active;
		public string QuestId;
		public string QuestValue;
		public string QuestResult;
		public string ItemId;
		public string ItemValue;
		public string ItemResult;
		public string DesText;
		

		public ActiveEventRow(string _ID , string _default_Active, string _QuestId, string _QuestValue, string _QuestResult, string _ItemId, string _ItemValue, string _ItemResult, string _DesText ) 
		{
			default_Active = _default_Active;
			QuestId = _QuestId;
			QuestValue = _QuestValue;
			QuestResult = _QuestResult;
			ItemId = _ItemId;
			ItemValue = _ItemValue;
			ItemResult = _ItemResult;
			DesText = _DesText;
			
		}
			
		
		/// <summary>
		/// This count matches the positions 0 to 7 that GetStringDataByIndex handles, so loops from
		/// 0 to Length - 1 reach every column.
		/// </summary>
		public int Length
		{
			get { return 8; }
		}
		
		public string this[int i]
		{
			get { return GetStringDataByIndex (i); }
		}
		
		/// <summary>
		/// Positions follow the order in which the fields are declared; for example, 4 gives
		/// ItemId. Any other index matches no case and returns an empty string.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string retVal = System.String.Empty;

			switch(index)
			{
			 	case 0: retVal = default_Active.ToString (); break;
			 	case 1: retVal = QuestId.ToString (); break;
			 	case 2: retVal = QuestValue.ToString (); break;
			 	case 3: retVal = QuestResult.ToString (); break;
			 	case 4: retVal = ItemId.ToString (); break;
			 	case 5: retVal = ItemValue.ToString (); break;
			 	case 6: retVal = ItemResult.ToString (); break;
			 	case 7: retVal = DesText.ToString (); break;
				
			}

			return retVal; 

		}

		
		/// <summary>
		/// Matching is exact and case-sensitive. An unknown name such as "itemid" returns an empty
		/// string rather than throwing.
		/// </summary>
		public string GetStringData(string colID)
		{
			string retVal = System.String.Empty;

			switch(colID)
			{
			 	case "default_Active": retVal = default_Active.ToString (); break;
			 	case "QuestId": retVal = QuestId.ToString (); break;
			 	case "QuestValue": retVal = QuestValue.ToString (); break;
			 	case "QuestResult": retVal = QuestResult.ToString (); break;
			 	case "ItemId": retVal = ItemId.ToString (); break;
			 	case "ItemValue": retVal = ItemValue.ToString (); break;
			 	case "ItemResult": retVal = ItemResult.ToString (); break;
			 	case "DesText": retVal = DesText.ToString (); break;
				
			}

			return retVal; 
		}
		
		/// <summary>
		/// Each column is written as "{Name : value} ", for example "{QuestId : 3} ", so the result
		/// ends with a trailing space.
		/// </summary>
		public override string ToString () 
		{
			string retVal = string.Empty; 
		 	retVal += "{default_Active : "+ default_Active.ToString () + "} "; 
		 	retVal += "{QuestId : "+ QuestId.ToString () + "} "; 
		 	retVal += "{QuestValue : "+ QuestValue.ToString () + "} "; 
		 	retVal += "{QuestResult : "+ QuestResult.ToString () + "} "; 
		 	retVal += "{ItemId : "+ ItemId.ToString () + "} "; 
		 	retVal += "{ItemValue : "+ ItemValue.ToString () + "} "; 
		 	retVal += "{ItemResult : "+ ItemResult.ToString () + "} "; 
		 	retVal += "{DesText : "+ DesText.ToString () + "} "; 
			return retVal; 
		}

		
	}
	

} // namespace Google2u	
