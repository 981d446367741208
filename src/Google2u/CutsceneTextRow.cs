using System;
using System.Globalization;
using UnityEngine;

namespace Google2u {
[Serializable]
public class CutsceneTextRow : IGoogle2uRow {
    public string Name_ID;
    public string Text_ID;
    public string TextureName;
    public string Unknown_4;
    public string Unknown_5;
    public string Unknown_6;
    public string Unknown_7;
    public string Unknown_8;
    public string Unknown_9;
    public string Unknown_10;
    public string DesText;
    
    /// <summary>
    /// Takes 12 cells and keeps 11; _ID is not stored. Only Name_ID, Text_ID and TextureName are
    /// named from what the code shows (the cut-scene UI has a name label, a text label and a
    /// picture), and DesText follows the sheets' trailing description column. Unknown_4 to
    /// Unknown_10 hold input[4] to input[10], whose sheet names are not known.
    /// </summary>
    public CutsceneTextRow(string _ID, string _Name_ID, string _Text_ID, string _TextureName, string _Unknown_4, string _Unknown_5, string _Unknown_6, string _Unknown_7, string _Unknown_8, string _Unknown_9, string _Unknown_10, string _DesText) {
        Name_ID = _Name_ID;
        Text_ID = _Text_ID;
        TextureName = _TextureName;
        Unknown_4 = _Unknown_4;
        Unknown_5 = _Unknown_5;
        Unknown_6 = _Unknown_6;
        Unknown_7 = _Unknown_7;
        Unknown_8 = _Unknown_8;
        Unknown_9 = _Unknown_9;
        Unknown_10 = _Unknown_10;
        DesText = _DesText;
    }
    
    /// <summary>
    /// Counts the columns readable by index, 0 to 10. The ID passed to the constructor is not one
    /// of them. This value must change together with the switch in GetStringDataByIndex.
    /// </summary>
    public int Length {
        get {
            return 11;
        }
    }
    
    public string this[int i] {
        get {
            return GetStringDataByIndex(i);
        }
    }
    
    /// <summary>
    /// Index order follows the field declaration order, and any index outside 0 to 10 returns an
    /// empty string. Every text field must be non-null, or its ToString call throws here.
    /// </summary>
    public string GetStringDataByIndex(int index) {
        string val = string.Empty;
        switch (index) {
            case 0:
                val = Name_ID.ToString();
                break;
            case 1:
                val = Text_ID.ToString();
                break;
            case 2:
                val = TextureName.ToString();
                break;
            case 3:
                val = Unknown_4.ToString();
                break;
            case 4:
                val = Unknown_5.ToString();
                break;
            case 5:
                val = Unknown_6.ToString();
                break;
            case 6:
                val = Unknown_7.ToString();
                break;
            case 7:
                val = Unknown_8.ToString();
                break;
            case 8:
                val = Unknown_9.ToString();
                break;
            case 9:
                val = Unknown_10.ToString();
                break;
            case 10:
                val = DesText.ToString();
                break;
        }
        return val;
    }
    
    /// <summary>
    /// Column names match exactly and case-sensitively. An unknown name returns an empty string.
    /// </summary>
    public string GetStringData(string colID) {
        string val = string.Empty;
        switch (colID) {
            case "Name_ID":
                val = Name_ID.ToString();
                break;
            case "Text_ID":
                val = Text_ID.ToString();
                break;
            case "TextureName":
                val = TextureName.ToString();
                break;
            case "Unknown_4":
                val = Unknown_4.ToString();
                break;
            case "Unknown_5":
                val = Unknown_5.ToString();
                break;
            case "Unknown_6":
                val = Unknown_6.ToString();
                break;
            case "Unknown_7":
                val = Unknown_7.ToString();
                break;
            case "Unknown_8":
                val = Unknown_8.ToString();
                break;
            case "Unknown_9":
                val = Unknown_9.ToString();
                break;
            case "Unknown_10":
                val = Unknown_10.ToString();
                break;
            case "DesText":
                val = DesText.ToString();
                break;
        }
        return val;
    }
    
    /// <summary>
    /// Each column becomes "{Name : value} ", so the result ends with a trailing space.
    /// </summary>
    public override string ToString() {
        return string.Empty + "{" + "Name_ID : " + Name_ID.ToString() + "} " + "{" + "Text_ID : " + Text_ID.ToString() + "} " + "{" + "TextureName : " + TextureName.ToString() + "} " + "{" + "Unknown_4 : " + Unknown_4.ToString() + "} " + "{" + "Unknown_5 : " + Unknown_5.ToString() + "} " + "{" + "Unknown_6 : " + Unknown_6.ToString() + "} " + "{" + "Unknown_7 : " + Unknown_7.ToString() + "} " + "{" + "Unknown_8 : " + Unknown_8.ToString() + "} " + "{" + "Unknown_9 : " + Unknown_9.ToString() + "} " + "{" + "Unknown_10 : " + Unknown_10.ToString() + "} " + "{" + "DesText : " + DesText.ToString() + "} ";
    }
}
}
