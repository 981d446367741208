/*
 * Holds one parsed sheet row with three text columns and one whole-number column, converting that
 * number from its cell string in the constructor. Values come back out as strings, either by
 * position through the indexer and GetStringDataByIndex or by column name through GetStringData.
 * Length gives the count of positions.
 */
using System;
using UnityEngine;
using System.Globalization;

namespace Google2u
{
    [Serializable] public class AutoChangeCostumeRow :
         IGoogle2uRow
    {
         public string CheckName;
         public string PrevName;
         public string ChangeName;
         public int ClearGame;

        public AutoChangeCostumeRow(string _ID, string _CheckName, string _PrevName, string _ChangeName, string _ClearGame)
        {
            CheckName = _CheckName;
            PrevName = _PrevName;
            ChangeName = _ChangeName;
            // NumberStyles.Any with the invariant culture allows signs, spaces, thousands commas
            // and a period decimal point, so "1,000" gives 1000 and "2.0" gives 2, while "2.5"
            // fails; on failure the error is logged and ClearGame stays 0.
            if (int.TryParse(_ClearGame, NumberStyles.Any, CultureInfo.InvariantCulture, out int resClearGame) == true)
                ClearGame = resClearGame;
            else
                Debug.LogError("Failed To Convert ClearGame string: " + _ClearGame + " to int");
        }

        /// <summary>
        /// Must equal the number of cases answered by GetStringDataByIndex, which are positions 0
        /// to 3.
        /// </summary>
        public int Length { get { return 4; } }
        public string this[int i] { get { return GetStringDataByIndex(i); } }

        public string GetStringDataByIndex(int index)
        {
            string returnValue = string.Empty;
            switch (index)
            {
                case 0:
                    returnValue = CheckName.ToString();
                    break;
                case 1:
                    returnValue = PrevName.ToString();
                    break;
                case 2:
                    returnValue = ChangeName.ToString();
                    break;
                case 3:
                    returnValue = ClearGame.ToString();
                    break;
                // Any other index yields the empty string.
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
                case "CheckName" :
                    returnValue = CheckName.ToString();
                    break;
                case "PrevName" :
                    returnValue = PrevName.ToString();
                    break;
                case "ChangeName" :
                    returnValue = ChangeName.ToString();
                    break;
                case "ClearGame" :
                    returnValue = ClearGame.ToString();
                    break;
                // Names are matched exactly, including case, so "clearGame" or an unknown column
                // returns the empty string.
                default :
                    break;
            }
            return returnValue;
        }

        public override string ToString()
        {
            string output = string.Empty;
            output += "{CheckName : " + CheckName.ToString() + "} ";
            output += "{PrevName : " + PrevName.ToString() + "} ";
            output += "{ChangeName : " + ChangeName.ToString() + "} ";
            output += "{ClearGame : " + ClearGame.ToString() + "} ";
            return output;
        }
    }
}
