/*
 * Holds one dialogue table row as seventeen typed public fields, filled from string cells. The
 * constructor stores fifteen cells as text and converts the other two: CancelPossible to a bool
 * and RewardItemNum to an int. If a conversion fails, it logs an error and keeps the default false
 * or 0. The row then returns any column as a string, either by zero-based position through the
 * indexer or by exact field name. ToString prints every column in the same field order.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Google2u {
/// <summary>
/// Marked serializable so Unity's serializer can store the public fields of each row.
/// </summary>
[Serializable]
public class DialogueTextRow : IGoogle2uRow {
    public string Key;
    public string Name_ID;
    public string Text_ID;
    /// <summary>
    /// False both when the cell said False and when it failed to parse; the only trace of a failure
    /// is the logged error.
    /// </summary>
    public bool CancelPossible;
    public string LeftTextureType;
    public string LeftTexture;
    public string RightTextureType;
    public string RightTexture;
    public string NextEventSelect_ID;
    public string NextEventSelectText;
    public string ClearQuest;
    public string StartConditionQuest;
    public string EndConditionQuest;
    public string RewardItem_ID;
    /// <summary>
    /// 0 both for a real zero and for a cell that could not be parsed as an integer.
    /// </summary>
    public int RewardItemNum;
    public string Achievement_ID;
    public string EventDes;
    
    /// <summary>
    /// Only CancelPossible and RewardItemNum are converted here. The other fifteen columns are
    /// stored exactly as given, including empty strings, with no trimming or checks.
    /// </summary>
    public DialogueTextRow(string _ID, string _Key, string _Name_ID, string _Text_ID, string _CancelPossible, string _LeftTextureType, string _LeftTexture, string _RightTextureType, string _RightTexture, string _NextEventSelect_ID, string _NextEventSelectText, string _ClearQuest, string _StartConditionQuest, string _EndConditionQuest, string _RewardItem_ID, string _RewardItemNum, string _Achievement_ID, string _EventDes) {
        Key = _Key;
        Name_ID = _Name_ID;
        Text_ID = _Text_ID;
        bool _CancelPossibleConverted;
        // bool.TryParse takes True or False in any case, with surrounding spaces. A cell such as
        // 1, yes or an empty string fails, so CancelPossible keeps false and an error is logged.
        if (bool.TryParse(_CancelPossible, out _CancelPossibleConverted)) {
            CancelPossible = _CancelPossibleConverted;
        } else {
            Debug.LogError("Failed To Convert CancelPossible string: " + _CancelPossible + " to bool");
        }
        LeftTextureType = _LeftTextureType;
        LeftTexture = _LeftTexture;
        RightTextureType = _RightTextureType;
        RightTexture = _RightTexture;
        NextEventSelect_ID = _NextEventSelect_ID;
        NextEventSelectText = _NextEventSelectText;
        ClearQuest = _ClearQuest;
        StartConditionQuest = _StartConditionQuest;
        EndConditionQuest = _EndConditionQuest;
        RewardItem_ID = _RewardItem_ID;
        int _RewardItemNumConverted;
        // NumberStyles.Any with the invariant culture allows spaces, a sign, thousands separators
        // and a decimal point with a zero fraction. So "2,000" gives 2000 and "5.0" gives 5, while
        // "5.5" fails and leaves RewardItemNum at 0.
        if (int.TryParse(_RewardItemNum, NumberStyles.Any, CultureInfo.InvariantCulture, out _RewardItemNumConverted)) {
            RewardItemNum = _RewardItemNumConverted;
        } else {
            Debug.LogError("Failed To Convert RewardItemNum string: " + _RewardItemNum + " to int");
        }
        Achievement_ID = _Achievement_ID;
        EventDes = _EventDes;
    }
    
    /// <summary>
    /// Matches the seventeen cases in GetStringDataByIndex, so valid positions run from 0 to 16 and
    /// a loop up to Length reaches every column.
    /// </summary>
    public int Length {
        get {
            return 17;
        }
    }
    
    /// <summary>
    /// Read-only positional access through GetStringDataByIndex; row[3] returns CancelPossible as
    /// "True" or "False".
    /// </summary>
    public string this[int i] {
        get {
            return GetStringDataByIndex(i);
        }
    }
    
    /// <summary>
    /// Maps a zero-based position to a field in declaration order. For example, 14 gives
    /// RewardItemNum as text and 16 gives EventDes. Positions below 0 or above 16 fall through the
    /// switch and return an empty string. The text fields must be non-null, because ToString is
    /// called on each one.
    /// </summary>
    public string GetStringDataByIndex(int index) {
        string val = string.Empty;
        switch (index) {
            case 0:
                val = Key.ToString();
                break;
            case 1:
                val = Name_ID.ToString();
                break;
            case 2:
                val = Text_ID.ToString();
                break;
            case 3:
                val = CancelPossible.ToString();
                break;
            case 4:
                val = LeftTextureType.ToString();
                break;
            case 5:
                val = LeftTexture.ToString();
                break;
            case 6:
                val = RightTextureType.ToString();
                break;
            case 7:
                val = RightTexture.ToString();
                break;
            case 8:
                val = NextEventSelect_ID.ToString();
                break;
            case 9:
                val = NextEventSelectText.ToString();
                break;
            case 10:
                val = ClearQuest.ToString();
                break;
            case 11:
                val = StartConditionQuest.ToString();
                break;
            case 12:
                val = EndConditionQuest.ToString();
                break;
            case 13:
                val = RewardItem_ID.ToString();
                break;
            case 14:
                val = RewardItemNum.ToString();
                break;
            case 15:
                val = Achievement_ID.ToString();
                break;
            case 16:
                val = EventDes.ToString();
                break;
        }
        return val;
    }
    
    /// <summary>
    /// The switch compares the exact field name, underscores and letter case included. "Name_ID"
    /// finds the field, but "NameID" or "name_id" returns an empty string, the same result as an
    /// unknown column.
    /// </summary>
    public string GetStringData(string colID) {
        string val = string.Empty;
        switch (colID) {
            case "Key":
                val = Key.ToString();
                break;
            case "Name_ID":
                val = Name_ID.ToString();
                break;
            case "Text_ID":
                val = Text_ID.ToString();
                break;
            case "CancelPossible":
                val = CancelPossible.ToString();
                break;
            case "LeftTextureType":
                val = LeftTextureType.ToString();
                break;
            case "LeftTexture":
                val = LeftTexture.ToString();
                break;
            case "RightTextureType":
                val = RightTextureType.ToString();
                break;
            case "RightTexture":
                val = RightTexture.ToString();
                break;
            case "NextEventSelect_ID":
                val = NextEventSelect_ID.ToString();
                break;
            case "NextEventSelectText":
                val = NextEventSelectText.ToString();
                break;
            case "ClearQuest":
                val = ClearQuest.ToString();
                break;
            case "StartConditionQuest":
                val = StartConditionQuest.ToString();
                break;
            case "EndConditionQuest":
                val = EndConditionQuest.ToString();
                break;
            case "RewardItem_ID":
                val = RewardItem_ID.ToString();
                break;
            case "RewardItemNum":
                val = RewardItemNum.ToString();
                break;
            case "Achievement_ID":
                val = Achievement_ID.ToString();
                break;
            case "EventDes":
                val = EventDes.ToString();
                break;
        }
        return val;
    }
    
    /// <summary>
    /// Emits {Key : X} {Name_ID : Y} and so on for all seventeen columns in field order, each pair
    /// followed by a space, so the text ends with a trailing space. As in the lookups, every text
    /// field must be non-null for the ToString calls to succeed.
    /// </summary>
    public override string ToString() {
        return string.Empty + "{" + "Key : " + Key.ToString() + "} " + "{" + "Name_ID : " + Name_ID.ToString() + "} " + "{" + "Text_ID : " + Text_ID.ToString() + "} " + "{" + "CancelPossible : " + CancelPossible.ToString() + "} " + "{" + "LeftTextureType : " + LeftTextureType.ToString() + "} " + "{" + "LeftTexture : " + LeftTexture.ToString() + "} " + "{" + "RightTextureType : " + RightTextureType.ToString() + "} " + "{" + "RightTexture : " + RightTexture.ToString() + "} " + "{" + "NextEventSelect_ID : " + NextEventSelect_ID.ToString() + "} " + "{" + "NextEventSelectText : " + NextEventSelectText.ToString() + "} " + "{" + "ClearQuest : " + ClearQuest.ToString() + "} " + "{" + "StartConditionQuest : " + StartConditionQuest.ToString() + "} " + "{" + "EndConditionQuest : " + EndConditionQuest.ToString() + "} " + "{" + "RewardItem_ID : " + RewardItem_ID.ToString() + "} " + "{" + "RewardItemNum : " + RewardItemNum.ToString() + "} " + "{" + "Achievement_ID : " + Achievement_ID.ToString() + "} " + "{" + "EventDes : " + EventDes.ToString() + "} ";
    }
}
}
