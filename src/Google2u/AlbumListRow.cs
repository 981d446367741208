/*
 * Holds one parsed sheet row as typed fields and reads them back as strings, either by column
 * position or by column name, through the IGoogle2uRow members. The constructor takes every cell
 * as a string and converts the IsBackground cell to bool. The indexer forwards to
 * GetStringDataByIndex, and Length gives how many positions that method answers.
 */
using System;
using UnityEngine;

namespace Google2u
{
    [Serializable] public class AlbumListRow :
         IGoogle2uRow
    {
         public string Achievement_ID;
         public string IconName;
         public bool IsBackground;
         public string DesText;

        public AlbumListRow(string _ID, string _Achievement_ID, string _IconName, string _IsBackground, string _DesText)
        {
            Achievement_ID = _Achievement_ID;
            IconName = _IconName;
            // bool.TryParse accepts "True" or "False" in any letter case; on other text, such as
            // "1" or "yes", the error is logged and IsBackground keeps its default false, so
            // construction still finishes.
            if (bool.TryParse(_IsBackground, out bool resIsBackground) == true)
                IsBackground = resIsBackground;
            else
                Debug.LogError("Failed To Convert IsBackground string: " + _IsBackground + " to bool");
            DesText = _DesText;
        }

        /// <summary>
        /// Stays in step with the four cases 0 to 3 below, so adding a column means changing both.
        /// </summary>
        public int Length { get { return 4; } }
        public string this[int i] { get { return GetStringDataByIndex(i); } }

        public string GetStringDataByIndex(int index)
        {
            string returnValue = string.Empty;
            switch (index)
            {
                case 0:
                    returnValue = Achievement_ID.ToString();
                    break;
                case 1:
                    returnValue = IconName.ToString();
                    break;
                case 2:
                    // bool.ToString yields "True" or "False", which the constructor's TryParse
                    // reads back.
                    returnValue = IsBackground.ToString();
                    break;
                case 3:
                    returnValue = DesText.ToString();
                    break;
                // An index outside 0 to 3 returns the empty string rather than throwing.
                default:
                    break;
            }
            return returnValue;
        }

        public string GetStringData(string colID)
        {
            string returnValue = string.Empty;
            switch (colID)
            {
                case "Achievement_ID" :
                    returnValue = Achievement_ID.ToString();
                    break;
                case "IconName" :
                    returnValue = IconName.ToString();
                    break;
                case "IsBackground" :
                    returnValue = IsBackground.ToString();
                    break;
                case "DesText" :
                    returnValue = DesText.ToString();
                    break;
                // Column names match exactly and case-sensitively, and an unknown name returns the
                // empty string.
                default :
                    break;
            }
            return returnValue;
        }

        public override string ToString()
        {
            string output = string.Empty;
            output += "{Achievement_ID : " + Achievement_ID.ToString() + "} ";
            output += "{IconName : " + IconName.ToString() + "} ";
            output += "{IsBackground : " + IsBackground.ToString() + "} ";
            output += "{DesText : " + DesText.ToString() + "} ";
            return output;
        }
    }
}
