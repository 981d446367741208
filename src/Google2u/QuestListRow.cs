using UnityEngine;
using System;


namespace Google2u
{
	[Serializable]
	public class QuestListRow : IGoogle2uRow
    {
	
		public string ClearGoal;
		public string StageTag;
		public string Unknown_3;
		public string Unknown_4;
		public string DesText;
		public string ResultDesText_Dialogue;
		public string ResultDesText_Other;
		

		public QuestListRow(string _ID , string _ClearGoal, string _StageTag, string _Unknown_3, string _Unknown_4, string _DesText, string _ResultDesText_Dialogue, string _ResultDesText_Other ) 
		{
			ClearGoal = _ClearGoal;
			StageTag = _StageTag;
			Unknown_3 = _Unknown_3;
			Unknown_4 = _Unknown_4;
			DesText = _DesText;
			ResultDesText_Dialogue = _ResultDesText_Dialogue;
			ResultDesText_Other = _ResultDesText_Other;
			
		}
			
		
		public int Length
		{
			// Must equal the number of cases in GetStringDataByIndex. Indexes 0 to 6 follow the
			// field order, with 0 being ClearGoal and 6 being ResultDesText_Other. Unknown_3 and
			// Unknown_4 hold input[3] and input[4], two columns no code reads; their sheet names
			// are not known.
			get { return 7; }
		}
		
		public string this[int i]
		{
			get { return GetStringDataByIndex (i); }
		}
		
		/// <summary>
		/// An index outside 0 to 6 returns an empty string rather than throwing. Every field must
		/// be non-null, since calling ToString on a null field throws.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string retVal = System.String.Empty;

			switch(index)
			{
			 	case 0: retVal = ClearGoal.ToString (); break;
			 	case 1: retVal = StageTag.ToString (); break;
			 	case 2: retVal = Unknown_3.ToString (); break;
			 	case 3: retVal = Unknown_4.ToString (); break;
			 	case 4: retVal = DesText.ToString (); break;
			 	case 5: retVal = ResultDesText_Dialogue.ToString (); break;
			 	case 6: retVal = ResultDesText_Other.ToString (); break;
				
			}

			return retVal; 

		}

		
		/// <summary>
		/// Matching is exact and case-sensitive against the field names. Any other name, such as
		/// "cleargoal", returns an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string retVal = System.String.Empty;

			switch(colID)
			{
			 	case "ClearGoal": retVal = ClearGoal.ToString (); break;
			 	case "StageTag": retVal = StageTag.ToString (); break;
			 	case "Unknown_3": retVal = Unknown_3.ToString (); break;
			 	case "Unknown_4": retVal = Unknown_4.ToString (); break;
			 	case "DesText": retVal = DesText.ToString (); break;
			 	case "ResultDesText_Dialogue": retVal = ResultDesText_Dialogue.ToString (); break;
			 	case "ResultDesText_Other": retVal = ResultDesText_Other.ToString (); break;
				
			}

			return retVal; 
		}
		
		/// <summary>
		/// Each field becomes "{Name : value} " with a trailing space, so the text starts
		/// "{ClearGoal : x} {StageTag : y} ".
		/// </summary>
		public override string ToString () 
		{
			string retVal = string.Empty; 
		 	retVal += "{ClearGoal : "+ ClearGoal.ToString () + "} "; 
		 	retVal += "{StageTag : "+ StageTag.ToString () + "} "; 
		 	retVal += "{Unknown_3 : "+ Unknown_3.ToString () + "} "; 
		 	retVal += "{Unknown_4 : "+ Unknown_4.ToString () + "} "; 
		 	retVal += "{DesText : "+ DesText.ToString () + "} "; 
		 	retVal += "{ResultDesText_Dialogue : "+ ResultDesText_Dialogue.ToString () + "} "; 
		 	retVal += "{ResultDesText_Other : "+ ResultDesText_Other.ToString () + "} "; 
			return retVal; 
		}

		
	}
	

} // namespace Google2u	
