/*
 * Displays the minimaps unlocked by quest progress, one at a time, with arrows and a player
 * marker. Show reads the scene name, and LoadDB builds openMiniMapRowList in SortValue order and
 * picks the index of the current scene's map. Each map prefab is then loaded hidden and its
 * MiniMapObject places are initialized. ActiveMiniMap shows the viewed map, sets the arrows and
 * places the marker, while left and right keys in a per-frame coroutine step the viewed index.
 * Hide stops input and destroys the screen.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MiniMapManger : UiBase
{
    [SerializeField] Transform tmMiniMapGroup;
    [SerializeField] GameObject goPlayerPos;
    [SerializeField] GameObject goLeftArrow;
    [SerializeField] GameObject goRightArrow;

    /// <summary>
    /// currentViewMiniMapNum is the map on screen; currentSceneMiniMapNum is the map for the loaded
    /// scene, the only one that gets the player marker.
    /// </summary>
    [SerializeField]int currentViewMiniMapNum;
    [SerializeField]int currentSceneMiniMapNum;

    /// <summary>
    /// Filled in Show with the current scene map's places and searched by ResetPlayerPosition.
    /// </summary>
    private List<MiniMapObject> currentMiniMapCheckList = new List<MiniMapObject>();


    private class MiniMapInfo
    {
        public Google2u.MiniMapListRow row;
        public GameObject go;
    }
    /// <summary>
    /// Holds the opened maps in SortValue order; both number fields index into this list.
    /// </summary>
    private List<MiniMapInfo> openMiniMapRowList = new List<MiniMapInfo>();
    
    string currentSceneName = string.Empty;

    public override void Show()
    {
        if (goPlayerPos == null)
        {
            Utility.LogError("goPlayerPos Null");
            return;
        }

        currentSceneName = Application.loadedLevelName;

        if ( !LoadDB() )
        {
            return;
        }

        string filepath = string.Empty;
        for (int i = 0; i < openMiniMapRowList.Count; i++)
        {
            filepath = "Prefab/UI/MiniMap/Scene/" + openMiniMapRowList[i].row.MapName;
            GameObject addGo = Instantiate(Resources.Load(filepath) as GameObject);
            if (addGo == null)
            {
                Utility.LogError("Load Fail :" + filepath);
                return;
            }
            // Each map sits at the group's origin and starts hidden; ActiveMiniMap decides which
            // one shows.
            addGo.transform.parent = tmMiniMapGroup;
            addGo.transform.localPosition = Vector3.zero;

            openMiniMapRowList[i].go = addGo;

            addGo.SetActive(false);

        }

        for (int i = 0; i < openMiniMapRowList.Count; i++)
        {
            MiniMapObject[] mapCheckObject = null;

            // Each map prefab needs a child named MapGroup, and all of its MiniMapObjects,
            // inactive ones included, are initialized.
            mapCheckObject = openMiniMapRowList[i].go.transform.Find("MapGroup").gameObject.GetComponentsInChildren<MiniMapObject>(true);

            for (int j = 0; j < mapCheckObject.Length; j++)
            {
                mapCheckObject[j].Init();

                // Only the current scene's map has its places collected for the player marker.
                if (i == currentSceneMiniMapNum)
                {
                    currentMiniMapCheckList.Add(mapCheckObject[j]);
                }
            }
        }

        ActiveMiniMap();

        UiManager.Instance.PlayerUIShowMode(true);

        StartCoroutine("KeyInputCoroutine");
    }
    public override void Hide()
    {
        UiManager.Instance.PlayerUIShowMode(false);

        StopCoroutine("KeyInputCoroutine");

        Destroy(gameObject);
    }
    /// <summary>
    /// Called 0.1 s after a switch; it hides only the first active map other than the viewed one,
    /// then stops.
    /// </summary>
    void NotViewMiniMapOff()
    {
        for (int i = 0; i < openMiniMapRowList.Count; i++)
        {
            if (openMiniMapRowList[i].go.activeSelf && currentViewMiniMapNum != i)
            {
                openMiniMapRowList[i].go.SetActive(false);
                break;
            }

        }
    }
    /// <summary>
    /// The new map is turned on at once and the old one off later through Invoke, so for a moment
    /// both are active.
    /// </summary>
    private void ActiveMiniMap()
    {
        for (int i = 0; i < openMiniMapRowList.Count; i++)
        {
            if (currentViewMiniMapNum == i)
            {
                openMiniMapRowList[i].go.SetActive(true);
                break;
            }

        }
        Invoke("NotViewMiniMapOff", 0.1f);

        goLeftArrow.gameObject.SetActive(true);
        goRightArrow.gameObject.SetActive(true);

        // Both arrows start shown and each end hides one: index 0 hides the left arrow, the last
        // index hides the right arrow, and with a single map both hide.
        if (currentViewMiniMapNum == 0)
        {
            goLeftArrow.gameObject.SetActive(false);
        }
        if (currentViewMiniMapNum == openMiniMapRowList.Count - 1)
        {
            goRightArrow.gameObject.SetActive(false);
        }

        ResetPlayerPosition();
    }

    private void LeftMap()
    {
        if (currentViewMiniMapNum - 1 >= 0)
        {
            currentViewMiniMapNum--;
            ActiveMiniMap();
        }
    }

    private void RightMap()
    {
        if (currentViewMiniMapNum + 1 < openMiniMapRowList.Count)
        {
            currentViewMiniMapNum++;
            ActiveMiniMap();
        }
    }

    /// <summary>
    /// The marker shows only while the scene's own map is viewed and a collected place's map name
    /// equals the player's MapCheckManager currentMapName. It needs an object tagged Player.
    /// </summary>
    private void ResetPlayerPosition()
    {
        goPlayerPos.SetActive(false);

        if (currentViewMiniMapNum == currentSceneMiniMapNum)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            MapCheckManager mapChecker = player.GetComponentInChildren<MapCheckManager>();

            MiniMapObject playerPlace = currentMiniMapCheckList.FirstOrDefault(item => item.GetMapName().Equals(mapChecker.currentMapName));

            if (playerPlace != null)
            {
                goPlayerPos.SetActive(true);
                goPlayerPos.transform.position = playerPlace.GetMiniMapPosition();
            }
        }
    }

    bool LoadDB()
    {
        Google2u.MiniMapList miniMapDB = DBRoader.Instance.GetMiniMapListDB();
        if (miniMapDB == null)
        {
            Utility.LogError("miniMapDB Null");

            return false;
        }

        // Keyed by SortValue so the rows come out in sort order. Each opened row needs a distinct
        // SortValue, since Dictionary.Add throws on a repeated key.
        Dictionary<int, Google2u.MiniMapListRow> openRowsBySortValue = new Dictionary<int, Google2u.MiniMapListRow>();
        for (int i = 0; i < miniMapDB.Rows.Count; i++)
        {
            // Open and close quest IDs pair by position, so the close list must be at least as
            // long as the open list.
            string[] arrOpenQuestIds = miniMapDB.Rows[i].Open_Quest_IDs.Split(',');
            string[] arrCloseQuestIds = miniMapDB.Rows[i].Close_Quest_IDs.Split(',');

            bool isClosedMap = false;
            bool canOpenMap = false;

            // A map opens if any pair has its open quest cleared and its close quest not cleared.
            // For example, Open "Q1,Q2" with Close "Q3,Q4" checks Q2 with Q4 first, then Q1 with
            // Q3.
            for (int j = arrOpenQuestIds.Length - 1; j >= 0; j--)
            {
                bool isOpendQuest = QuestManager.Instance.IsClearQuest(arrOpenQuestIds[j]);
                isClosedMap = QuestManager.Instance.IsClearQuest(arrCloseQuestIds[j]);

                if (isOpendQuest && !isClosedMap)
                {
                    canOpenMap = true;
                    break;
                }
            }
            
            if (canOpenMap)
            {
                openRowsBySortValue.Add(miniMapDB.Rows[i].SortValue, miniMapDB.Rows[i]);
            }
        }

        openMiniMapRowList.Clear();

        // Only SortValues from 0 to Rows.Count-1 are taken, in that order. For example, with 3
        // rows, opened values 0 and 2 give a list of two, and a value of 5 is left out.
        for (int i = 0; i < miniMapDB.Rows.Count; i++)
        {
            if (openRowsBySortValue.ContainsKey(i) )
            {
                MiniMapInfo miniMapInfo = new MiniMapInfo();
                miniMapInfo.row = openRowsBySortValue[i];
                openMiniMapRowList.Add(miniMapInfo);
            }
        }

        // The first map whose UseSceneName is the loaded scene becomes the current one. With no
        // match the field keeps its earlier value, and the view starts there.
        for (int i = 0; i < openMiniMapRowList.Count; i++)
        {
            if (openMiniMapRowList[i].row.UseSceneName.Equals(currentSceneName) )
            {
                currentSceneMiniMapNum = i;
                break;
            }
        }

        currentViewMiniMapNum = currentSceneMiniMapNum;

        return true;
    }


    /// <summary>
    /// Reads both left and right each frame; the loop runs until Hide stops it.
    /// </summary>
    private IEnumerator KeyInputCoroutine()
    {
        bool isExit = false;

        while (!isExit)
        {
            yield return null;

            if (SettingManager.PlayerInstance().OnLeftKeyMenu(true))
            {
                LeftMap();
            }
            if (SettingManager.PlayerInstance().OnRightKeyMenu(true))
            {
                RightMap();
            }
        }
    }
}
