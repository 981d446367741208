/*
 * Keeps the game's save data in PlayerPrefs through a component that Instance returns once Init
 * has run. In-game progress is four slots serialized together as one list under one key, so Save
 * and GetLoadData each read the whole list. Save replaces one slot with a snapshot of the player
 * and managers; Load restores the managers, destroys the player and moves to the saved scene.
 * Out-game data holds the clear count and achievement flags, built on first use by merging clear
 * flags from every slot. Options, ending flags and the main page background name sit under
 * separate PlayerPrefs keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class DataManager : MonoBehaviour
{

    /// <summary>
    /// PlayerPrefs key for the serialized list of all in-game slots; the next key holds the
    /// out-game record.
    /// </summary>
    const string dataKey = "ComaData_slrkrkfkgkdhkdl";
    const string outGameDataKey = "ComaData_dkdntrpdlazl";
    /// <summary>
    /// Number of slots. Valid slot numbers are 0 to 3, and the methods below ignore other numbers
    /// or return null for them.
    /// </summary>
    const int maxSaveDataLength = 4;

    /// <summary>
    /// Set only by Init, so Instance is null until Init has been called on the object that carries
    /// this component.
    /// </summary>
    static DataManager instance_ = null;
    static void Load(GameObject go)
    {
        instance_ = go.GetComponent<DataManager>();
    }

    public static DataManager Instance
    {
        get { return instance_; }
    }

    public void Init()
    {
        DataManager.Load(this.gameObject);
    }

    /// <summary>
    /// Saves and loads slot 0 with an empty event id.
    /// </summary>
    public void SaveTest()
    {
        Save(0, "");
    }

    public void LoadTest()
    {
        Load(0);
    }

    [Serializable]
    public class InGameSaveData
    {
        /// <summary>
        /// Marks a slot that was created empty and has never been saved.
        /// </summary>
        public bool isEmptyData;
        public DateTime saveDateTime;

        /// <summary>
        /// Holds Application.loadedLevel, and Load casts it to SceneManagerComa.E_SCENE_LEVEL, so
        /// the enum values must match the scene build indices.
        /// </summary>
        public int eSceneLevel;
        public string saveEventId;

        public float playerPosX;
        public float playerPosY;
        public float playerPosZ;
        public float playerDirection;

        public Status status;

        public List<Quest> questList;
        public List<Item> itemList;
        public List<Achievement> Achi_List;

        public string lastGetNoteId;
        public string lastGetInBagItemId;
        public List<Debuff.E_Debuff> eDebuffList;

        public string BgmName;
    }

    [Serializable]
    public class OutGameSaveData
    {
        public int clearGameCount;

        public List<Achievement> AchievementList;
    }

    /// <summary>
    /// Reloads from PlayerPrefs on every call, so changes to the returned object persist only
    /// through SaveOutGameData.
    /// </summary>
    public OutGameSaveData GetLoadOutGameData()
    {
        OutGameSaveData outGameData = SaveUtility.LoadPrefsData<OutGameSaveData>(outGameDataKey);
        if (outGameData == null)
        {
            // On first run, an empty record is stored so that later loads find one.
            outGameData = new OutGameSaveData();
            outGameData.clearGameCount = 0;
            outGameData.AchievementList = null;
            SaveUtility.SavePrefs<OutGameSaveData>(outGameDataKey, outGameData);
        }

        // Builds the achievement list once from AchievementManager's list and ORs each slot's
        // clear flags into it by position, not by id. For example, flags [false, false] with slot
        // 0 [true, false] and slot 2 [false, true] become [true, true]. A slot whose list is
        // longer than the static one is skipped with an error. If GetTempAchiveList returns false,
        // the list stays empty and is not saved, so the next call tries again.
        if (outGameData.AchievementList == null)
        {
            outGameData.AchievementList = new List<Achievement>();

            List<Achievement> saveAchiveList = null;
            List<Achievement> staticAchiveList = null;
            if (AchievementManager.Instance.GetTempAchiveList(ref staticAchiveList))
            {
                for (int i = 0; i < GetSaveDataLength(); i++)
                {
                    // GetLoadData writes the four empty slots when none are stored yet; slots
                    // without a list are skipped.
                    saveAchiveList = GetLoadData(i).Achi_List;
                    if (saveAchiveList != null)
                    {
                        if (staticAchiveList.Count < saveAchiveList.Count)
                        {
                            Utility.LogError("Not Match AchievementList Count");
                        }
                        else
                        {
                            for (int j = 0; j < saveAchiveList.Count; j++)
                            {
                                if (saveAchiveList[j].clear && staticAchiveList[j].clear == false)
                                {
                                    staticAchiveList[j].clear = true;
                                }
                            }
                        }
                    }
                }
                outGameData.AchievementList = staticAchiveList;

                SaveUtility.SavePrefs<OutGameSaveData>(outGameDataKey, outGameData);

            }

        }


        return outGameData;
    }

    public void SaveOutGameData(OutGameSaveData outGameLoadData)
    {
        SaveUtility.SavePrefs<OutGameSaveData>(outGameDataKey, outGameLoadData);
    }

    public int GetSaveDataLength()
    {
        return maxSaveDataLength;
    }

    public InGameSaveData GetLoadData(int dataNum)
    {
        // Out-of-range numbers return null. When nothing is stored yet, four empty slots are
        // written first and the requested empty slot is returned.
        if (dataNum < 0 || dataNum >= maxSaveDataLength)
        {
            return null;
        }

        List<InGameSaveData> stateSave = null;
        stateSave = SaveUtility.LoadPrefs<InGameSaveData>(dataKey);
        if (stateSave == null)
        {
            stateSave = new List<InGameSaveData>();
            for (int i = 0; i < maxSaveDataLength; i++)
            {
                InGameSaveData data = new InGameSaveData();
                data.isEmptyData = true;
                stateSave.Add(data);
            }
            SaveUtility.SavePrefs<InGameSaveData>(dataKey, stateSave);
        }

        return stateSave[dataNum];
    }

    /// <summary>
    /// Snapshot of the current game for one slot. It needs an object tagged Player with a
    /// CharStatus component, and it stores whatever the managers' GetList calls return.
    /// </summary>
    InGameSaveData GetSettingSaveData(string saveEventID)
    {
        InGameSaveData data = new InGameSaveData();

        GameObject player = GameObject.FindGameObjectWithTag("Player");
        data.playerPosX = player.transform.position.x;
        data.playerPosY = player.transform.position.y;
        data.playerPosZ = player.transform.position.z;
        data.isEmptyData = false;
        // Build index of the scene that is currently loaded.
        data.eSceneLevel = Application.loadedLevel;
        data.saveEventId = saveEventID;
        data.status = player.GetComponent<CharStatus>().GetStatus();
        data.questList = QuestManager.Instance.GetList();
        data.itemList = ItemManager.Instance.GetList();
        data.Achi_List = AchievementManager.Instance.GetList();
        data.lastGetNoteId = ItemManager.Instance.lastGetNoteId;
        data.lastGetInBagItemId = ItemManager.Instance.lastGetInBagItemId;
        // The sign of the X scale encodes facing: a negative scale is stored as -1, otherwise as
        // 1.
        data.playerDirection = ((player.transform.localScale.x < 0.0f) ? (-1) : (1));
        data.saveDateTime = DateTime.Now;
        data.BgmName = AudioManager.Instance.Get2dBGM_Name();
        data.eDebuffList = StatusManager.Instance.GetPlayerDebuffEnumList();
        return data;
    }

    /// <summary>
    /// Reads the full slot list, replaces one entry and writes the list back, so the other slots
    /// keep their data. When nothing is stored yet, the other three start as empty slots.
    /// </summary>
    public void Save(int dataNum, string saveEventID)
    {
        if (dataNum < 0 || dataNum >= maxSaveDataLength)
        {
            return;
        }

        List<InGameSaveData> stateSave = null;
        stateSave = SaveUtility.LoadPrefs<InGameSaveData>(dataKey);
        if (stateSave == null)
        {
            stateSave = new List<InGameSaveData>();
            for (int i = 0; i < maxSaveDataLength; i++)
            {
                InGameSaveData data = new InGameSaveData();
                data.isEmptyData = true;
                stateSave.Add(data);
            }
        }

        stateSave[dataNum] = GetSettingSaveData(saveEventID);
        SaveUtility.SavePrefs<InGameSaveData>(dataKey, stateSave);
    }

    /// <summary>
    /// Runs in this order: stop the old player's coroutines and destroy it at once, stop this
    /// component's coroutines, restore the quest, item and achievement lists, then ask
    /// SceneManagerComa to move to the saved scene with the saved position, direction and status.
    /// </summary>
    public void Load(int dataNum) {
        if (dataNum < 0 || dataNum >= maxSaveDataLength)
        {
            return;
        }

        List<InGameSaveData> stateSave = null;
        stateSave = SaveUtility.LoadPrefs<InGameSaveData>(dataKey);
        // Nothing saved in this slot yet: the player stays and nothing is loaded.
        if (stateSave == null || stateSave[dataNum].isEmptyData)
        {
            return;
        }


        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            CharControl charControl = player.GetComponent<CharControl>();
            CharStatus charStatus = player.GetComponent<CharStatus>();
            MoveChar moveChar = player.GetComponent<MoveChar>();
            // Coroutines on the three player components are stopped before DestroyImmediate
            // removes the player in the same frame.
            if (charControl != null)
            {
                charControl.StopAllCoroutines();
            }
            if (charStatus != null)
            {
                charStatus.StopAllCoroutines();
            }
            if (moveChar != null)
            {
                moveChar.StopAllCoroutines();
            }
            GameObject.DestroyImmediate(player);
        }

        // Also stops any coroutines running on this component.
        StopAllCoroutines();

        InGameSaveData saveData = stateSave[dataNum];

        QuestManager.Instance.SetList(saveData.questList);
        ItemManager.Instance.SetList(saveData.itemList);
        AchievementManager.Instance.SetList(saveData.Achi_List);
        ItemManager.Instance.lastGetNoteId = saveData.lastGetNoteId;
        ItemManager.Instance.lastGetInBagItemId = saveData.lastGetInBagItemId;

        
        Vector3 pos = new Vector3(saveData.playerPosX, saveData.playerPosY, saveData.playerPosZ);
        // FORCE_MOVE places the player at the saved position. The delegate passed to MoveScene
        // restores debuffs, clears effect BGM, shows the middle bottom UI and replays the saved
        // BGM when one was stored.
        SceneManagerComa.Instance.MoveScene((SceneManagerComa.E_SCENE_LEVEL)saveData.eSceneLevel, null, SceneManagerComa.E_TARGET_POSITION.FORCE_MOVE, saveData.playerDirection, pos, saveData.status, delegate()
        {
            StatusManager.Instance.SetPlayerDebuffEnumList(saveData.eDebuffList);
            AudioManager.Instance.RemoveAllEffectBgm();
            AudioManager.Instance.RemoveAllMosterEffectBgm();
            UiManager.Instance.SetMiddleBottomActive(true);
            if (!string.IsNullOrEmpty(saveData.BgmName))
            {
                AudioManager.Instance.Play2dBGM(saveData.BgmName);
            }
        });
        

    }

    /// <summary>
    /// Each option is its own PlayerPrefs key. The getters below supply defaults for missing keys:
    /// resolution 3, windowed 0, both volumes 1.0 and language 0.
    /// </summary>
    public void SaveOption(int resolutionValue
                        , int windowedValue
                        , float musicValue
                        , float soundValue
                        , int languageValue)
    {
        PlayerPrefs.SetInt("OptionResolution", resolutionValue);
        PlayerPrefs.SetInt("OptionWindowed", windowedValue);
        PlayerPrefs.SetFloat("OptionMusic", musicValue);
        PlayerPrefs.SetFloat("OptionSound", soundValue);
        PlayerPrefs.SetInt("OptionLanguage", languageValue);
    }

    public int GetLanguageValue()
    {
        return PlayerPrefs.GetInt("OptionLanguage", 0);
    }

    public float GetMusicVolumeValue()
    {
        return PlayerPrefs.GetFloat("OptionMusic", 1.0f);
    }

    public float GetFxVolumeValue()
    {
        return PlayerPrefs.GetFloat("OptionSound", 1.0f);
    }
    public int GetResolutionValue()
    {
        return PlayerPrefs.GetInt("OptionResolution", 3);
    }

    /// <summary>
    /// Fills all five options by reference, using the same defaults as the getters.
    /// </summary>
    public void LoadOption(ref int resolutionValue
                         , ref int windowedValue
                         , ref float musicValue
                         , ref float soundValue
                         , ref int languageValue)
    {
        resolutionValue = GetResolutionValue();
        windowedValue = PlayerPrefs.GetInt("OptionWindowed", 0);
        musicValue = GetMusicVolumeValue();
        soundValue = GetFxVolumeValue();
        languageValue = GetLanguageValue();
    }



    /// <summary>
    /// Runs at most once per PlayerPrefs store. It returns while no game has been cleared;
    /// otherwise it sets the BgChageFirst flag before choosing, so it never runs again, even when
    /// none of the three achievements is cleared and the background stays unchanged.
    /// </summary>
    public void SettingFirstChangeBg()
    {
        if (PlayerPrefs.GetInt("BgChageFirst", 0) != 0)
        {
            return;
        }

        DataManager.OutGameSaveData outGameData = DataManager.Instance.GetLoadOutGameData();
        if (outGameData != null)
        {
            if (outGameData.clearGameCount <= 0)
            {
                //클리어 횟수 없으면 패스
                return;
            }
        }

        PlayerPrefs.SetInt("BgChageFirst", 1);

        List<Achievement> achiList = outGameData.AchievementList;
        try
        {
            // The highest cleared of A_19, A_12 and A_7 wins. An id missing from the list counts
            // as not cleared.
            bool isClear7 = achiList.Any(t => t.id.Equals("A_7") && t.clear);
            bool isClear12 = achiList.Any(t => t.id.Equals("A_12") && t.clear);
            bool isClear19 = achiList.Any(t => t.id.Equals("A_19") && t.clear);

            if (isClear19)
            {
                DataManager.Instance.SetMainPageBgName("19");
            }
            else if (isClear12)
            {
                DataManager.Instance.SetMainPageBgName("12");
            }
            else if (isClear7)
            {
                DataManager.Instance.SetMainPageBgName("7");
            }
        }
        catch (UnityException e)
        {
            Utility.LogError(e.ToString());
        }

    }

    /// <summary>
    /// Falls back to MainPage when no name has been saved.
    /// </summary>
    public string GetMainPageBgName()
    {
        return PlayerPrefs.GetString("OptionBgName", GetMainPageBgNameDefault());
    }

    string GetMainPageBgNameDefault()
    {
        return "MainPage";
    }
    
    public void ResetSaveMainPageBgName()
    {
        SetMainPageBgName(GetMainPageBgNameDefault());
    }

    public void SetMainPageBgName(string bgName)
    {
        // Null or empty names are logged and not stored, so the previous name is kept.
        if (string.IsNullOrEmpty(bgName))
        {
            Utility.LogError("bgName empty or Null : " + bgName);
            return;
        }
        PlayerPrefs.SetString("OptionBgName", bgName);
    }

    /// <summary>
    /// Marks endings 1 to 4 as reached; any other value stores nothing.
    /// </summary>
    public void SetClearBgEnding(int value)
    {
        switch(value)
        {
            case 1:
                {
                    PlayerPrefs.SetInt("ClearBgEnding_1", 1);
                    break;
                }
            case 2:
                {
                    PlayerPrefs.SetInt("ClearBgEnding_2", 1);
                    break;
                }
            case 3:
                {
                    PlayerPrefs.SetInt("ClearBgEnding_3", 1);
                    break;
                }
            case 4:
                {
                    PlayerPrefs.SetInt("ClearBgEnding_4", 1);
                    break;
                }
        }
    }
    /// <summary>
    /// Returns 1 when that ending was marked, and 0 when it was not marked or when value is outside
    /// 1 to 4.
    /// </summary>
    public int GetClearBgEnding(int value)
    {
        int result = 0;
        switch (value)
        {
            case 1:
                {
                    result = PlayerPrefs.GetInt("ClearBgEnding_1", 0);
                    break;
                }
            case 2:
                {
                    result = PlayerPrefs.GetInt("ClearBgEnding_2", 0);
                    break;
                }
            case 3:
                {
                    result = PlayerPrefs.GetInt("ClearBgEnding_3", 0);
                    break;
                }
            case 4:
                {
                    result = PlayerPrefs.GetInt("ClearBgEnding_4", 0);
                    break;
                }
        }

        return result;
    }
}
