/*
 * Holds one achievement row's four text columns and returns them as strings, either by position 0
 * to 3 or by column name. Length and the indexer let a caller walk the columns generically. An
 * unknown index or name gives an empty string rather than throwing. ToString joins all four into
 * "{Name : value} " pairs.
 */
using System;
using UnityEngine;

namespace Google2u
{
    /// <summary>
    /// One spreadsheet row. The ID argument is accepted but not stored, so the four columns below
    /// are indexed 0 to 3 without it. Achievement holds this row and is saved with BinaryFormatter,
    /// so the class must stay [Serializable].
    /// </summary>
    [Serializable] public class AchievementListRow :
         IGoogle2uRow
    {
         public string ClueDesTextID;
         public string DesTextID;
         public string TextureName;
         public string DesText;

        /// <summary>
        /// Values are stored as given, with no checks. A null here makes every later read of that
        /// column throw NullReferenceException from its ToString call.
        /// </summary>
        public AchievementListRow(string _ID, string _ClueDesTextID, string _DesTextID, string _TextureName, string _DesText)
        {
            ClueDesTextID = _ClueDesTextID;
            DesTextID = _DesTextID;
            TextureName = _TextureName;
            DesText = _DesText;
        }

        /// <summary>
        /// A caller reading indices 0 to Length - 1 reaches every column only while this equals the
        /// case count in GetStringDataByIndex.
        /// </summary>
        public int Length { get { return 4; } }
        public string this[int i] { get { return GetStringDataByIndex(i); } }

        public string GetStringDataByIndex(int index)
        {
            string returnValue = string.Empty;
            // Index order follows field order, so index 2 returns TextureName; a negative index or
            // one of 4 and above falls to default and returns the empty string.
            switch (index)
            {
                case 0:
                    returnValue = ClueDesTextID.ToString();
                    break;
                case 1:
                    returnValue = DesTextID.ToString();
                    break;
                case 2:
                    returnValue = TextureName.ToString();
                    break;
                case 3:
                    returnValue = DesText.ToString();
                    break;
                default:
                    break;
            }
            return returnValue;
        }

        public string GetStringData(string colID)
        {
            string returnValue = string.Empty;
            // Names match exactly and case-sensitively, so "desText" returns the empty string; a
            // null colID matches no case and also falls to default.
            switch (colID)
            {
                case "ClueDesTextID" :
                    returnValue = ClueDesTextID.ToString();
                    break;
                case "DesTextID" :
                    returnValue = DesTextID.ToString();
                    break;
                case "TextureName" :
                    returnValue = TextureName.ToString();
                    break;
                case "DesText" :
                    returnValue = DesText.ToString();
                    break;
                default :
                    break;
            }
            return returnValue;
        }

        public override string ToString()
        {
            // Concatenates in column order with a trailing space after each pair, for example
            // "{ClueDesTextID : a} {DesTextID : b} {TextureName : c} {DesText : d} ".
            string output = string.Empty;
            output += "{ClueDesTextID : " + ClueDesTextID.ToString() + "} ";
            output += "{DesTextID : " + DesTextID.ToString() + "} ";
            output += "{TextureName : " + TextureName.ToString() + "} ";
            output += "{DesText : " + DesText.ToString() + "} ";
            return output;
        }
    }
}
