/*
 * Static helpers for a Unity game: log calls that append the owning map and tile object names, a
 * capped error buffer shown through viewText, UILabel size helpers, tile positioning, and wiring
 * UIButtonMessage handlers. All state is static, so every caller shares one error buffer.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Linq;

public class Utility:MonoBehaviour
{
    /// <summary>
    /// Cap on bugTextList entries; once exceeded, the oldest entry is dropped.
    /// </summary>
    const int maxLine = 100;
    static List<string> bugTextList = new List<string>();
    /// <summary>
    /// Holds every buffered error joined in order, each ending with a newline.
    /// </summary>
    public static string viewText = "";
    public delegate void EventFunc();

    public static void LogErrorMapObject(string text, GameObject goObject)
    {
        text += GetParentMapText(goObject);
        LogError(text);
    }

    public static void LogMapObject(string text, GameObject goObject)
    {
        text += GetParentMapText(goObject);
        Debug.Log(text);
    }

    /// <summary>
    /// Searches parents including inactive ones and takes the first match of each kind; a missing
    /// manager leaves its part empty, e.g. " Map1 /Tile3 /Rock" or " /Tile3 /Rock".
    /// </summary>
    static string GetParentMapText(GameObject goObject)
    {
        MapManager[] mapManagers = goObject.GetComponentsInParent<MapManager>(true);
        TileManager[] tileManagers = goObject.GetComponentsInParent<TileManager>(true);
        string mapText = string.Empty;
        string tileText = string.Empty;

        if(mapManagers != null && mapManagers.Length > 0)
        {
            mapText = mapManagers[0].gameObject.name;
        }

        if(tileManagers != null && tileManagers.Length > 0)
        {
            tileText = tileManagers[0].gameObject.name;
        }

        return " " + mapText + " /" + tileText + " /" + goObject.name;
    }

    public static void LogError(string text)
    {
        Debug.LogError(text);
        AddErrorText(text);
    }

    public static void Log(string text)
    {
        Debug.Log(text);
    }

    public static void LogWarning(string text)
    {
        Debug.LogWarning(text);        
    }

    static void AddErrorText(string text)
    {
        // Nothing is buffered unless forceErrorViewMode is set, though LogError still writes to
        // the console.
        if(ApplicationManager.forceErrorViewMode == false)
        {
            return;
        }

        bugTextList.Add(text + System.Environment.NewLine);
        if(bugTextList.Count > maxLine)
        {
            // Adding the 101st entry removes the first, so at most 100 remain.
            bugTextList.RemoveAt(0);
        }

        // viewText is rebuilt from the whole list after every addition.
        viewText = string.Empty;
        for (int i = 0; i < bugTextList.Count; i++)
        {
            viewText += bugTextList[i];
        }
    }
    public static float GetUiLabelTextSizeWidth(UILabel label)
    {
        // Uses only the label's own local scale; parent scaling is not applied.
        return label.relativeSize.x * label.transform.localScale.x;  
    }

    public static float GetUiLabelTextSizeHeight(UILabel label)
    {
        return label.relativeSize.y * label.transform.localScale.y;
    }

    public static void SetNewPositionForTile(Transform objectTm, Transform targetTm)
    {
        Utility.SetNewPositionForTile(objectTm, targetTm, 0);
    }

    public static void SetNewPositionForTile(Transform objectTm, Transform targetTm, float addValueZ)
    {	
        // The target's position is shifted by the player settings' base Y and Z offsets, with
        // addValueZ added to Z only.
        objectTm.position = new Vector3(targetTm.position.x, targetTm.position.y + SettingManager.PlayerInstance().basePositionYforMap, targetTm.position.z + SettingManager.PlayerInstance().basePositionZforMap + addValueZ);
    }

    /// <summary>
    /// This function automatically adds a button handler that will call the specified function.
    /// </summary>
    public static void SetButtonMessage(GameObject targetObject, GameObject targetScriptGo, string funcName, UIButtonMessage.Trigger trigger)
    {
        SetButtonMessage(targetObject, targetScriptGo, funcName, trigger, 1, 1);        
    }
    
    public static void SetButtonMessage(GameObject targetObject, GameObject targetScriptGo, string funcName, UIButtonMessage.Trigger trigger, float boxWidth, float boxHeight)
    {
        UIButtonMessage[] buttons = targetObject.GetComponents<UIButtonMessage>();
        UIButtonMessage bm = null;

        if (buttons != null)
        {
            // A handler with the same function name counts as present whatever its target or
            // trigger, so repeated calls add nothing.
            bm = buttons.FirstOrDefault(t => t.functionName.Equals(funcName));
            if (bm != null)
            {
                return;
            }
        }

        bm = targetObject.AddComponent<UIButtonMessage>();
        bm.functionName = funcName;
        bm.trigger = trigger;
        bm.target = targetScriptGo;

        {
            // An existing BoxCollider is kept at its current size, so boxWidth and boxHeight are
            // used only for a new one.
            if(bm.gameObject.GetComponent<BoxCollider>() == null)
            {
                BoxCollider bc = bm.gameObject.AddComponent<BoxCollider>();
                bc.size = new Vector3(boxWidth, boxHeight, 1);
            }
        }
    }
}
