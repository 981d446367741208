/*
 * Holds one debuff table row as typed public fields, built from string cells. The constructor
 * copies the text cells as they are and parses the number and true/false cells. When a cell will
 * not parse, it logs an error and leaves that field at its default. After construction the row
 * hands its twelve columns back as strings, by position or by column name, and ToString joins them
 * into one line. The position order matches the field order and the constructor's parameter order.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Google2u {
/// <summary>
/// Marked serializable so Unity's serializer can store the public fields of each row.
/// </summary>
[Serializable]
public class DebuffListRow : IGoogle2uRow {
    public string DebuffType;
    public string NameTextID;
    public string DesTextID;
    public string AddType;
    /// <summary>
    /// Holds 0 both for a real zero and for a cell that failed to parse, so the two cases look the
    /// same afterwards.
    /// </summary>
    public int AddValue;
    public bool AutoEnd;
    public string EtcEffectType;
    public int DurationTime;
    public int RepeatCount;
    public bool OverlapUse;
    public string EndType;
    public string DesText;
    
    /// <summary>
    /// Each conversion below is independent, and a failed one does not stop construction. A row
    /// with a bad cell still gets built, with only that field left at 0 or false.
    /// </summary>
    public DebuffListRow(string _ID, string _DebuffType, string _NameTextID, string _DesTextID, string _AddType, string _AddValue, string _AutoEnd, string _EtcEffectType, string _DurationTime, string _RepeatCount, string _OverlapUse, string _EndType, string _DesText) {
        DebuffType = _DebuffType;
        NameTextID = _NameTextID;
        DesTextID = _DesTextID;
        AddType = _AddType;
        int _AddValueConverted;
        // NumberStyles.Any with the invariant culture accepts surrounding spaces, a sign,
        // thousands separators and a decimal point with a zero fraction. So " 1,200 " gives 1200
        // and "3.0" gives 3, while "3.5" or an empty cell fails, logs an error and leaves AddValue
        // at 0.
        if (int.TryParse(_AddValue, NumberStyles.Any, CultureInfo.InvariantCulture, out _AddValueConverted)) {
            AddValue = _AddValueConverted;
        } else {
            Debug.LogError("Failed To Convert AddValue string: " + _AddValue + " to int");
        }
        bool _AutoEndConverted;
        // bool.TryParse accepts True or False in any letter case, with surrounding spaces. A cell
        // such as 1 or yes fails, so AutoEnd stays false and an error is logged.
        if (bool.TryParse(_AutoEnd, out _AutoEndConverted)) {
            AutoEnd = _AutoEndConverted;
        } else {
            Debug.LogError("Failed To Convert AutoEnd string: " + _AutoEnd + " to bool");
        }
        EtcEffectType = _EtcEffectType;
        int _DurationTimeConverted;
        // Same integer rules as AddValue; on failure DurationTime stays 0.
        if (int.TryParse(_DurationTime, NumberStyles.Any, CultureInfo.InvariantCulture, out _DurationTimeConverted)) {
            DurationTime = _DurationTimeConverted;
        } else {
            Debug.LogError("Failed To Convert DurationTime string: " + _DurationTime + " to int");
        }
        int _RepeatCountConverted;
        // Same integer rules as AddValue; on failure RepeatCount stays 0.
        if (int.TryParse(_RepeatCount, NumberStyles.Any, CultureInfo.InvariantCulture, out _RepeatCountConverted)) {
            RepeatCount = _RepeatCountConverted;
        } else {
            Debug.LogError("Failed To Convert RepeatCount string: " + _RepeatCount + " to int");
        }
        bool _OverlapUseConverted;
        // Same true/false rules as AutoEnd; on failure OverlapUse stays false.
        if (bool.TryParse(_OverlapUse, out _OverlapUseConverted)) {
            OverlapUse = _OverlapUseConverted;
        } else {
            Debug.LogError("Failed To Convert OverlapUse string: " + _OverlapUse + " to bool");
        }
        EndType = _EndType;
        DesText = _DesText;
    }
    
    /// <summary>
    /// Matches the twelve cases in GetStringDataByIndex, so valid positions run from 0 to 11.
    /// </summary>
    public int Length {
        get {
            return 12;
        }
    }
    
    /// <summary>
    /// Read-only positional access that delegates to GetStringDataByIndex; row[4] returns AddValue
    /// as text, for example "25".
    /// </summary>
    public string this[int i] {
        get {
            return GetStringDataByIndex(i);
        }
    }
    
    /// <summary>
    /// Maps a zero-based position to a column in field order and formats it as text, with booleans
    /// giving True or False. An index outside 0 to 11 returns an empty string instead of throwing.
    /// The text fields must be non-null, because ToString is called on each one.
    /// </summary>
    public string GetStringDataByIndex(int index) {
        string val = string.Empty;
        switch (index) {
            case 0:
                val = DebuffType.ToString();
                break;
            case 1:
                val = NameTextID.ToString();
                break;
            case 2:
                val = DesTextID.ToString();
                break;
            case 3:
                val = AddType.ToString();
                break;
            case 4:
                val = AddValue.ToString();
                break;
            case 5:
                val = AutoEnd.ToString();
                break;
            case 6:
                val = EtcEffectType.ToString();
                break;
            case 7:
                val = DurationTime.ToString();
                break;
            case 8:
                val = RepeatCount.ToString();
                break;
            case 9:
                val = OverlapUse.ToString();
                break;
            case 10:
                val = EndType.ToString();
                break;
            case 11:
                val = DesText.ToString();
                break;
        }
        return val;
    }
    
    /// <summary>
    /// Matches the exact, case-sensitive field name, so "AddValue" works but "addvalue" or any
    /// unknown name returns an empty string.
    /// </summary>
    public string GetStringData(string colID) {
        string val = string.Empty;
        switch (colID) {
            case "DebuffType":
                val = DebuffType.ToString();
                break;
            case "NameTextID":
                val = NameTextID.ToString();
                break;
            case "DesTextID":
                val = DesTextID.ToString();
                break;
            case "AddType":
                val = AddType.ToString();
                break;
            case "AddValue":
                val = AddValue.ToString();
                break;
            case "AutoEnd":
                val = AutoEnd.ToString();
                break;
            case "EtcEffectType":
                val = EtcEffectType.ToString();
                break;
            case "DurationTime":
                val = DurationTime.ToString();
                break;
            case "RepeatCount":
                val = RepeatCount.ToString();
                break;
            case "OverlapUse":
                val = OverlapUse.ToString();
                break;
            case "EndType":
                val = EndType.ToString();
                break;
            case "DesText":
                val = DesText.ToString();
                break;
        }
        return val;
    }
    
    /// <summary>
    /// Builds pairs such as {DebuffType : X} {AddValue : 25} for all twelve columns in field order,
    /// each followed by a space, so the result ends with a trailing space.
    /// </summary>
    public override string ToString() {
        return string.Empty + "{" + "DebuffType : " + DebuffType.ToString() + "} " + "{" + "NameTextID : " + NameTextID.ToString() + "} " + "{" + "DesTextID : " + DesTextID.ToString() + "} " + "{" + "AddType : " + AddType.ToString() + "} " + "{" + "AddValue : " + AddValue.ToString() + "} " + "{" + "AutoEnd : " + AutoEnd.ToString() + "} " + "{" + "EtcEffectType : " + EtcEffectType.ToString() + "} " + "{" + "DurationTime : " + DurationTime.ToString() + "} " + "{" + "RepeatCount : " + RepeatCount.ToString() + "} " + "{" + "OverlapUse : " + OverlapUse.ToString() + "} " + "{" + "EndType : " + EndType.ToString() + "} " + "{" + "DesText : " + DesText.ToString() + "} ";
    }
}
}
