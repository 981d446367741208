/*
 * Holds the single Text column of a sheet row and exposes it through the same IGoogle2uRow members
 * as the other row classes, by position 0 or by the name "Text".
 */
using System;
using UnityEngine;

namespace Google2u
{
    [Serializable] public class CharNameText_ChiRow :
         IGoogle2uRow
    {
         public string Text;

        public CharNameText_ChiRow(string _ID, string _Text)
        {
            Text = _Text;
        }

        /// <summary>
        /// There is one column, so only index 0 answers in GetStringDataByIndex.
        /// </summary>
        public int Length { get { return 1; } }
        public string this[int i] { get { return GetStringDataByIndex(i); } }

        public string GetStringDataByIndex(int index)
        {
            string returnValue = string.Empty;
            switch (index)
            {
                case 0:
                    returnValue = Text.ToString();
                    break;
                // Any index other than 0 returns the empty string.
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
                case "Text" :
                    returnValue = Text.ToString();
                    break;
                // Only the exact, case-sensitive name "Text" matches, and anything else returns
                // the empty string.
                default :
                    break;
            }
            return returnValue;
        }

        public override string ToString()
        {
            string output = string.Empty;
            output += "{Text : " + Text.ToString() + "} ";
            return output;
        }
    }
}
