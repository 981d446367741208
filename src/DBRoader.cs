/*
 * Lazily creates a single loader object from a Resources prefab. Its Awake instantiates a second
 * prefab of Google2u table components and caches a reference to each one. Callers go through
 * Instance and then either take a whole table from a getter or ask for localized text. For text,
 * ApplicationManager.forceLanguege is read on every call and picks one of eleven per-language
 * tables. GetText routes an id by substring to the normal, quest or system text tables, and each
 * of those lookups runs one switch to fetch the row and a matching switch to cast it and read
 * Text. Depending on the method, a null row comes back as a marker string, an empty string or
 * null.
 */
using UnityEngine;
using System.Linq;
using System;

public class DBRoader : MonoBehaviour
{
    /// <summary>
    /// Cached loader component, assigned only inside the Instance getter below, so a DBRoader that
    /// exists in a scene for another reason is not what Instance returns.
    /// </summary>
    static DBRoader instance_;
    public static DBRoader Instance
    {
        get
        {
            // The loader is built on the first access and reused afterwards, so the first caller
            // pays the cost of instantiating both prefabs.
            if (instance_ == null)
            {
                // Unity runs Awake on the new object during Instantiate when the prefab is active,
                // so the Google2u tables are already fetched by the time the component is read a
                // few lines below.
                GameObject loaderObject = UnityEngine.Object.Instantiate(Resources.Load("DB/ComaDBRoader")) as GameObject;
                loaderObject.name = "ComaDBRoader";
                // FindObjectOfType gives the first active ApplicationManager or null; with null
                // the loader stays at the scene root until the _DontDestroy check.
                ApplicationManager appMgr = FindObjectOfType<ApplicationManager>();
                if (appMgr != null)
                {
                    loaderObject.transform.parent = appMgr.transform;
                }

                // Zeroing localPosition after the first reparent puts the loader at the
                // ApplicationManager's position, or at the world origin when no parent was found.
                loaderObject.transform.localPosition = Vector3.zero;

                // From here on instance_ is non-null, so later calls skip the whole creation block
                // and return this same component.
                instance_ = loaderObject.GetComponent<DBRoader>();
                // When a _DontDestroy object exists it becomes the final parent and replaces
                // ApplicationManager; Unity's parent setter keeps the world position that was set
                // above.
                GameObject dontDestoryObj = GameObject.Find("_DontDestroy");
                if (dontDestoryObj != null)
                {
                    loaderObject.transform.parent = dontDestoryObj.transform;
                }
            }

            return instance_;
        }
    }

    /// <summary>
    /// Holds the instantiated Google2uDatabase object. Awake fills the tables only while this is
    /// null, so a value assigned beforehand, for example on the prefab, leaves every table field
    /// and every getter result null.
    /// </summary>
    public GameObject ComaDB;

    /// <summary>
    /// The dialogue table has a single copy with no per-language variant and is read only through
    /// the two GetDialogueText overloads.
    /// </summary>
    Google2u.DialogueText _dialogueTextDB;

    /// <summary>
    /// Quest text, one table per language; GetQuestText picks one by forceLanguege when GetText
    /// routes an id here as quest text.
    /// </summary>
    Google2u.QuestText_Eng _questText_EngDB;
    Google2u.QuestText_Kor _questText_KorDB;
    Google2u.QuestText_Rsn _questText_RsnDB;
    Google2u.QuestText_Frn _questText_FrnDB;
    Google2u.QuestText_Thi _questText_ThiDB;
    Google2u.QuestText_Chi _questText_ChiDB;
    Google2u.QuestText_Jpn _questText_JpnDB;
    Google2u.QuestText_Tur _questText_TurDB;
    Google2u.QuestText_Ger _questText_GerDB;
    Google2u.QuestText_Spa _questText_SpaDB;
    Google2u.QuestText_Ukr _questText_UkrDB;

    /// <summary>
    /// Normal text, one table per language; GetText sends ids containing N_ to these tables.
    /// </summary>
    Google2u.NormalText_Eng _normalText_EngDB;
    Google2u.NormalText_Kor _normalText_KorDB;
    Google2u.NormalText_Rsn _normalText_RsnDB;
    Google2u.NormalText_Frn _normalText_FrnDB;
    Google2u.NormalText_Thi _normalText_ThiDB;
    Google2u.NormalText_Chi _normalText_ChiDB;
    Google2u.NormalText_Jpn _normalText_JpnDB;
    Google2u.NormalText_Tur _normalText_TurDB;
    Google2u.NormalText_Ger _normalText_GerDB;
    Google2u.NormalText_Spa _normalText_SpaDB;
    Google2u.NormalText_Ukr _normalText_UkrDB;

    /// <summary>
    /// System text, one table per language; these are the fallback for GetText ids that match
    /// neither substring check.
    /// </summary>
    Google2u.SystemText_Eng _systemText_EngDB;
    Google2u.SystemText_Kor _systemText_KorDB;
    Google2u.SystemText_Rsn _systemText_RsnDB;
    Google2u.SystemText_Frn _systemText_FrnDB;
    Google2u.SystemText_Thi _systemText_ThiDB;
    Google2u.SystemText_Chi _systemText_ChiDB;
    Google2u.SystemText_Jpn _systemText_JpnDB;
    Google2u.SystemText_Tur _systemText_TurDB;
    Google2u.SystemText_Ger _systemText_GerDB;
    Google2u.SystemText_Spa _systemText_SpaDB;
    Google2u.SystemText_Ukr _systemText_UkrDB;

    /// <summary>
    /// Character name text, one table per language, read only by GetCharName.
    /// </summary>
    Google2u.CharNameText_Eng _charNameText_EngDB;
    Google2u.CharNameText_Kor _charNameText_KorDB;
    Google2u.CharNameText_Rsn _charNameText_RsnDB;
    Google2u.CharNameText_Frn _charNameText_FrnDB;
    Google2u.CharNameText_Thi _charNameText_ThiDB;
    Google2u.CharNameText_Chi _charNameText_ChiDB;
    Google2u.CharNameText_Jpn _charNameText_JpnDB;
    Google2u.CharNameText_Tur _charNameText_TurDB;
    Google2u.CharNameText_Ger _charNameText_GerDB;
    Google2u.CharNameText_Spa _charNameText_SpaDB;
    Google2u.CharNameText_Ukr _charNameText_UkrDB;

    /// <summary>
    /// Tables that are not split by language; each one is handed out whole by its getter below.
    /// </summary>
    Google2u.QuestList _questListDB;
    Google2u.ItemData _itemDataDB;
    Google2u.AchievementList _achievementListDB;
    Google2u.ActiveEvent _activeEventDB;

    Google2u.TutorialData _tutorDataDB;

    Google2u.CutsceneText _cutSceneTextDB;

    Google2u.VisionList _visionListDB;

    Google2u.MiniMapList _miniMapListDB;

    Google2u.VendingMachineList _vendingMachineListDB;
    Google2u.SaveEventList _saveEventListDB;

    Google2u.ScreenList _screenListDB;
    Google2u.AlbumList _albumListDB;

    Google2u.DebuffList _debuffListDB;

    // 특수 이벤트 의상 자동 탈착 리스트.
    Google2u.AutoChangeCostume _autoChangeCostumeDB;

    /// <summary>
    /// Builds the Google2u database as a child object and caches a reference to each table
    /// component, which every getter and text lookup in this class relies on.
    /// </summary>
    void Awake()
    {
        GameObject go = null;
        if (ComaDB == null)
        {
            // The database prefab is parented under this loader, so it is kept or destroyed along
            // with the loader.
            go = UnityEngine.Object.Instantiate(Resources.Load("DB/Google2uDatabase")) as GameObject;
            go.name = "Google2uDatabase";
            go.transform.parent = this.transform;
            ComaDB = go;

            // GetComponent gives null for a table the prefab lacks; that field then stays null and
            // any lookup through it fails.
            _dialogueTextDB = ComaDB.GetComponent<Google2u.DialogueText>();

            // Tables are fetched in per-language groups of four (quest, character name, system and
            // normal text) for each of the eleven languages.
            _questText_EngDB = ComaDB.GetComponent<Google2u.QuestText_Eng>();
            _charNameText_EngDB = ComaDB.GetComponent<Google2u.CharNameText_Eng>();
            _systemText_EngDB = ComaDB.GetComponent<Google2u.SystemText_Eng>();
            _normalText_EngDB = ComaDB.GetComponent<Google2u.NormalText_Eng>();

            _questText_KorDB = ComaDB.GetComponent<Google2u.QuestText_Kor>();
            _charNameText_KorDB = ComaDB.GetComponent<Google2u.CharNameText_Kor>();
            _systemText_KorDB = ComaDB.GetComponent<Google2u.SystemText_Kor>();
            _normalText_KorDB = ComaDB.GetComponent<Google2u.NormalText_Kor>();

            _questText_RsnDB = ComaDB.GetComponent<Google2u.QuestText_Rsn>();
            _charNameText_RsnDB = ComaDB.GetComponent<Google2u.CharNameText_Rsn>();
            _systemText_RsnDB = ComaDB.GetComponent<Google2u.SystemText_Rsn>();
            _normalText_RsnDB = ComaDB.GetComponent<Google2u.NormalText_Rsn>();

            _questText_FrnDB = ComaDB.GetComponent<Google2u.QuestText_Frn>();
            _charNameText_FrnDB = ComaDB.GetComponent<Google2u.CharNameText_Frn>();
            _systemText_FrnDB = ComaDB.GetComponent<Google2u.SystemText_Frn>();
            _normalText_FrnDB = ComaDB.GetComponent<Google2u.NormalText_Frn>();

            _questText_ThiDB = ComaDB.GetComponent<Google2u.QuestText_Thi>();
            _charNameText_ThiDB = ComaDB.GetComponent<Google2u.CharNameText_Thi>();
            _systemText_ThiDB = ComaDB.GetComponent<Google2u.SystemText_Thi>();
            _normalText_ThiDB = ComaDB.GetComponent<Google2u.NormalText_Thi>();

            _questText_ChiDB = ComaDB.GetComponent<Google2u.QuestText_Chi>();
            _charNameText_ChiDB = ComaDB.GetComponent<Google2u.CharNameText_Chi>();
            _systemText_ChiDB = ComaDB.GetComponent<Google2u.SystemText_Chi>();
            _normalText_ChiDB = ComaDB.GetComponent<Google2u.NormalText_Chi>();

            _questText_JpnDB = ComaDB.GetComponent<Google2u.QuestText_Jpn>();
            _charNameText_JpnDB = ComaDB.GetComponent<Google2u.CharNameText_Jpn>();
            _systemText_JpnDB = ComaDB.GetComponent<Google2u.SystemText_Jpn>();
            _normalText_JpnDB = ComaDB.GetComponent<Google2u.NormalText_Jpn>();

            _questText_TurDB = ComaDB.GetComponent<Google2u.QuestText_Tur>();
            _charNameText_TurDB = ComaDB.GetComponent<Google2u.CharNameText_Tur>();
            _systemText_TurDB = ComaDB.GetComponent<Google2u.SystemText_Tur>();
            _normalText_TurDB = ComaDB.GetComponent<Google2u.NormalText_Tur>();

            _questText_GerDB = ComaDB.GetComponent<Google2u.QuestText_Ger>();
            _charNameText_GerDB = ComaDB.GetComponent<Google2u.CharNameText_Ger>();
            _systemText_GerDB = ComaDB.GetComponent<Google2u.SystemText_Ger>();
            _normalText_GerDB = ComaDB.GetComponent<Google2u.NormalText_Ger>();

            _questText_SpaDB = ComaDB.GetComponent<Google2u.QuestText_Spa>();
            _charNameText_SpaDB = ComaDB.GetComponent<Google2u.CharNameText_Spa>();
            _systemText_SpaDB = ComaDB.GetComponent<Google2u.SystemText_Spa>();
            _normalText_SpaDB = ComaDB.GetComponent<Google2u.NormalText_Spa>();

            _questText_UkrDB = ComaDB.GetComponent<Google2u.QuestText_Ukr>();
            _charNameText_UkrDB = ComaDB.GetComponent<Google2u.CharNameText_Ukr>();
            _systemText_UkrDB = ComaDB.GetComponent<Google2u.SystemText_Ukr>();
            _normalText_UkrDB = ComaDB.GetComponent<Google2u.NormalText_Ukr>();

            // The tables below have no language variants and are fetched once here.
            _questListDB = ComaDB.GetComponent<Google2u.QuestList>();
            _itemDataDB = ComaDB.GetComponent<Google2u.ItemData>();
            _achievementListDB = ComaDB.GetComponent<Google2u.AchievementList>();
            _activeEventDB = ComaDB.GetComponent<Google2u.ActiveEvent>();

            _tutorDataDB = ComaDB.GetComponent<Google2u.TutorialData>();

            _cutSceneTextDB = ComaDB.GetComponent<Google2u.CutsceneText>();

            _visionListDB = ComaDB.GetComponent<Google2u.VisionList>();

            _miniMapListDB = ComaDB.GetComponent<Google2u.MiniMapList>();

            _vendingMachineListDB = ComaDB.GetComponent<Google2u.VendingMachineList>();
            _saveEventListDB = ComaDB.GetComponent<Google2u.SaveEventList>();

            _screenListDB = ComaDB.GetComponent<Google2u.ScreenList>();
            _albumListDB = ComaDB.GetComponent<Google2u.AlbumList>();

            _debuffListDB = ComaDB.GetComponent<Google2u.DebuffList>();

            // 특수 이벤트 의상 자동 탈착 리스트.
            _autoChangeCostumeDB = ComaDB.GetComponent<Google2u.AutoChangeCostume>();

        }
    }

    /// <summary>
    /// This getter and the whole-table getters below return the field cached in Awake as it is, so
    /// they give null if Awake skipped loading or the component was missing.
    /// </summary>
    public Google2u.AutoChangeCostume GetAutoChangeCostume()
    {
        return _autoChangeCostumeDB;
    }

    public Google2u.AlbumList GetAlbumListDB()
    {
        return _albumListDB;
    }

    public Google2u.DebuffList GetDebuffListDB()
    {
        return _debuffListDB;
    }

    /// <summary>
    /// Finds the debuff's row by comparing each row's DebuffType column with the enum name,
    /// case-sensitively and in table order; for E_Debuff.Bleeding it looks for the text Bleeding
    /// and returns the first match. With no match FirstOrDefault gives the default value, which
    /// Debuff.IsDebuffOverLap tests against null. The debuff table must have been loaded.
    /// </summary>
    public Google2u.DebuffListRow GetDebuffListDB_Row(Debuff.E_Debuff eDebuff)
    {
        return _debuffListDB.Rows.FirstOrDefault(t => t.DebuffType.Equals(eDebuff.ToString()));
    }

    public Google2u.ScreenList GetScreenListDB()
    {
        return _screenListDB;
    }

    public Google2u.VendingMachineList GetVendingMachineListDB()
    {
        return _vendingMachineListDB;
    }

    public Google2u.SaveEventList GetSaveEventListDB()
    {
        return _saveEventListDB;
    }

    public Google2u.MiniMapList GetMiniMapListDB()
    {
        return _miniMapListDB;
    }

    public Google2u.VisionList GetVisionListDB()
    {
        return _visionListDB;
    }

    public Google2u.CutsceneText GetCutSceneTextDB()
    {
        return _cutSceneTextDB;
    }

    public Google2u.ActiveEvent GetActiveEventDB()
    {
        return _activeEventDB;
    }

    public Google2u.AchievementList GetAchievementListDB()
    {
        return _achievementListDB;
    }

    public Google2u.QuestList GetQuestListDB()
    {
        return _questListDB;
    }

    public Google2u.ItemData GetItemDB()
    {
        return _itemDataDB;
    }

    public Google2u.TutorialData GetTutorialDB()
    {
        return _tutorDataDB;
    }

    /// <summary>
    /// Returns an empty string for a null or empty id. An id with no row in the table is logged
    /// and also yields the empty string.
    /// </summary>
    public string GetCharName(string charNameId)
    {
        // value stays empty unless a language branch finishes reading Text, so a failure partway
        // through a branch still returns the empty string.
        string value = string.Empty;
        if (string.IsNullOrEmpty(charNameId))
        {
            return value;
        }

        try
        {
            // The language is read at call time, so changing ApplicationManager.forceLanguege
            // takes effect on the next lookup without reloading any table.
            switch (ApplicationManager.forceLanguege)
            {
                case ApplicationManager.E_Languege.Korean:
                    {
                        value = _charNameText_KorDB.GetRow(charNameId).Text;
                    }
                    break;
                case ApplicationManager.E_Languege.Russian:
                    {
                        value = _charNameText_RsnDB.GetRow(charNameId).Text;
                    }
                    break;
                case ApplicationManager.E_Languege.French:
                    {
                        value = _charNameText_FrnDB.GetRow(charNameId).Text;
                    }
                    break;
                case ApplicationManager.E_Languege.Thailand:
                    {
                        value = _charNameText_ThiDB.GetRow(charNameId).Text;
                    }
                    break;
                case ApplicationManager.E_Languege.China:
                    {
                        value = _charNameText_ChiDB.GetRow(charNameId).Text;
                    }
                    break;
                case ApplicationManager.E_Languege.Japan:
                    {
                        value = _charNameText_JpnDB.GetRow(charNameId).Text;
                    }
                    break;
                case ApplicationManager.E_Languege.Turkey:
                    {
                        value = _charNameText_TurDB.GetRow(charNameId).Text;
                    }
                    break;
                case ApplicationManager.E_Languege.German:
                    {
                        value = _charNameText_GerDB.GetRow(charNameId).Text;
                    }
                    break;
                case ApplicationManager.E_Languege.Spanish:
                    {
                        value = _charNameText_SpaDB.GetRow(charNameId).Text;
                    }
                    break;
                case ApplicationManager.E_Languege.Ukrainian:
                    {
                        value = _charNameText_UkrDB.GetRow(charNameId).Text;
                    }
                    break;
                // English has no case of its own here; it, and any language value without a case,
                // reads the English table.
                default:
                    {
                        value = _charNameText_EngDB.GetRow(charNameId).Text;
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // This catch takes every exception type, unlike the UnityException-only catches in the
            // other lookups, so no failure inside the language switch reaches the caller.
            Utility.LogError(ex.ToString());
        }

        return value;
    }

    /// <summary>
    /// Looks up a dialogue row by its string id in the single dialogue table. Only a UnityException
    /// from the lookup is caught, logged and turned into a null result, so callers must check for
    /// null.
    /// </summary>
    public Google2u.DialogueTextRow GetDialogueText(string rowId)
    {
        try
        {
            return _dialogueTextDB.GetRow(rowId);
        }
        catch (UnityException ex)
        {
            Utility.LogError("EventTextDB Error!!" + ex);
        }

        return null;
    }

    /// <summary>
    /// Same lookup, keyed by the table's rowIds enum instead of a string; its error handling
    /// matches the string overload.
    /// </summary>
    public Google2u.DialogueTextRow GetDialogueText(Google2u.DialogueText.rowIds rowId)
    {
        try
        {
            return _dialogueTextDB.GetRow(rowId);
        }
        catch (UnityException ex)
        {
            Utility.LogError("EventTextDB Error!!" + ex);
        }

        return null;
    }

    /// <summary>
    /// Routes an id to a table by substring, checked in order: an id containing N_ reads normal
    /// text, otherwise one containing Q_S_ reads quest text, otherwise system text. For example
    /// N_100 goes to the normal table, Q_S_7 to the quest table and SYS_01 to the system table.
    /// </summary>
    public string GetText(string textId)
    {
        string value = string.Empty;
        // Contains matches anywhere in the id, so an N_ inside a longer id, as in Q_S_N_1, wins
        // over the Q_S_ check. textId must be non-null, because Contains is called on it before
        // any null test.
        if (textId.Contains("N_"))
        {
            value = GetQuestText(textId, true);
        }
        else if (textId.Contains("Q_S_"))
        {
            value = GetQuestText(textId, false);
        }
        else
        {
            // Ids in the system table are not checked against any prefix, so any id that fails
            // both substring tests ends up here.
            value = GetSystemText(textId);
        }

        return value;
    }

    /// <summary>
    /// Reads system text in two steps: the first switch picks this language's system table and
    /// fetches the row as IGoogle2uRow, and the second casts it to that language's row type to read
    /// Text. Exceptions from the lookup are not caught in this method.
    /// </summary>
    string GetSystemText(string textId)
    {
        // A null or empty id returns this template with the id filled in.
        string error = "Error: not found system textId:{0}";
        if (string.IsNullOrEmpty(textId))
        {
            return string.Format(error, textId);
        }

        string value = string.Empty;
        Google2u.IGoogle2uRow row = null;
        switch (ApplicationManager.forceLanguege)
        {
            case ApplicationManager.E_Languege.Korean:
                {
                    row = _systemText_KorDB.GetRow(textId);
                }
                break;
            case ApplicationManager.E_Languege.Russian:
                {
                    row = _systemText_RsnDB.GetRow(textId);
                }
                break;
            case ApplicationManager.E_Languege.French:
                {
                    row = _systemText_FrnDB.GetRow(textId);
                }
                break;
            case ApplicationManager.E_Languege.Thailand:
                {
                    row = _systemText_ThiDB.GetRow(textId);
                }
                break;
            case ApplicationManager.E_Languege.China:
                {
                    row = _systemText_ChiDB.GetRow(textId);
                }
                break;
            case ApplicationManager.E_Languege.Japan:
                {
                    row = _systemText_JpnDB.GetRow(textId);
                }
                break;
            case ApplicationManager.E_Languege.Turkey:
                {
                    row = _systemText_TurDB.GetRow(textId);
                }
                break;
            case ApplicationManager.E_Languege.German:
                {
                    row = _systemText_GerDB.GetRow(textId);
                }
                break;
            case ApplicationManager.E_Languege.Spanish:
                {
                    row = _systemText_SpaDB.GetRow(textId);
                }
                break;
            case ApplicationManager.E_Languege.Ukrainian:
                {
                    row = _systemText_UkrDB.GetRow(textId);
                }
                break;
            // English, and every language value without a case of its own, share the English
            // table.
            case ApplicationManager.E_Languege.English:
            default:
                {
                    row = _systemText_EngDB.GetRow(textId);
                }
                break;
        }

        // A null row yields a marker that holds the id, for example rowId : SYS_01, which is then
        // shown in place of the text.
        if (row == null)
        {
            value = "rowId : " + textId;
        }
        else
        {
            // Each case casts to the row type of the table picked for the same language in the
            // switch above, so both switches have to list the same languages.
            switch (ApplicationManager.forceLanguege)
            {
                case ApplicationManager.E_Languege.Korean:
                    value = ((Google2u.SystemText_KorRow)row).Text;
                    break;
                case ApplicationManager.E_Languege.Russian:
                    value = ((Google2u.SystemText_RsnRow)row).Text;
                    break;
                case ApplicationManager.E_Languege.French:
                    value = ((Google2u.SystemText_FrnRow)row).Text;
                    break;
                case ApplicationManager.E_Languege.Thailand:
                    value = ((Google2u.SystemText_ThiRow)row).Text;
                    break;
                case ApplicationManager.E_Languege.China:
                    value = ((Google2u.SystemText_ChiRow)row).Text;
                    break;
                case ApplicationManager.E_Languege.Japan:
                    value = ((Google2u.SystemText_JpnRow)row).Text;
                    break;
                case ApplicationManager.E_Languege.Turkey:
                    value = ((Google2u.SystemText_TurRow)row).Text;
                    break;
                case ApplicationManager.E_Languege.German:
                    value = ((Google2u.SystemText_GerRow)row).Text;
                    break;
                case ApplicationManager.E_Languege.Spanish:
                    value = ((Google2u.SystemText_SpaRow)row).Text;
                    break;
                case ApplicationManager.E_Languege.Ukrainian:
                    value = ((Google2u.SystemText_UkrRow)row).Text;
                    break;
                case ApplicationManager.E_Languege.English:
                default:
                    value = ((Google2u.SystemText_EngRow)row).Text;
                    break;
            }
        }

        return value;
    }

    /// <summary>
    /// Reads normal text when isNormalText is true and quest text otherwise, using the same
    /// fetch-then-cast pair of switches as GetSystemText for each kind.
    /// </summary>
    string GetQuestText(string textId, bool isNormalText)
    {
        // This template is returned for a null or empty id, and again when a UnityException is
        // caught below.
        string error = "Error: not found textId:{0}";
        if (string.IsNullOrEmpty(textId))
        {
            return string.Format(error, textId);
        }

        string value = string.Empty;
        // The try wraps both kinds, so a UnityException from either lookup or cast path becomes
        // the error string instead of propagating.
        try
        {
            if (isNormalText)
            {
                Google2u.IGoogle2uRow normalRow = null;
                switch (ApplicationManager.forceLanguege)
                {
                    case ApplicationManager.E_Languege.Korean:
                        {
                            normalRow = _normalText_KorDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Russian:
                        {
                            normalRow = _normalText_RsnDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.French:
                        {
                            normalRow = _normalText_FrnDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Thailand:
                        {
                            normalRow = _normalText_ThiDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.China:
                        {
                            normalRow = _normalText_ChiDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Japan:
                        {
                            normalRow = _normalText_JpnDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Turkey:
                        {
                            normalRow = _normalText_TurDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.German:
                        {
                            normalRow = _normalText_GerDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Spanish:
                        {
                            normalRow = _normalText_SpaDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Ukrainian:
                        {
                            normalRow = _normalText_UkrDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.English:
                    default:
                        {
                            normalRow = _normalText_EngDB.GetRow(textId);
                        }
                        break;
                }

                // A null normal row becomes the rowId marker holding the id, as in GetSystemText.
                if (normalRow == null)
                {
                    value = "rowId : " + textId;
                }
                else
                {
                    // These casts mirror the normal-table switch above language for language, and
                    // have to stay aligned with it.
                    switch (ApplicationManager.forceLanguege)
                    {
                        case ApplicationManager.E_Languege.Korean:
                            value = ((Google2u.NormalText_KorRow)normalRow).Text;
                            break;
                        case ApplicationManager.E_Languege.Russian:
                            value = ((Google2u.NormalText_RsnRow)normalRow).Text;
                            break;
                        case ApplicationManager.E_Languege.French:
                            value = ((Google2u.NormalText_FrnRow)normalRow).Text;
                            break;
                        case ApplicationManager.E_Languege.Thailand:
                            value = ((Google2u.NormalText_ThiRow)normalRow).Text;
                            break;
                        case ApplicationManager.E_Languege.China:
                            value = ((Google2u.NormalText_ChiRow)normalRow).Text;
                            break;
                        case ApplicationManager.E_Languege.Japan:
                            value = ((Google2u.NormalText_JpnRow)normalRow).Text;
                            break;
                        case ApplicationManager.E_Languege.Turkey:
                            value = ((Google2u.NormalText_TurRow)normalRow).Text;
                            break;
                        case ApplicationManager.E_Languege.German:
                            value = ((Google2u.NormalText_GerRow)normalRow).Text;
                            break;
                        case ApplicationManager.E_Languege.Spanish:
                            value = ((Google2u.NormalText_SpaRow)normalRow).Text;
                            break;
                        case ApplicationManager.E_Languege.Ukrainian:
                            value = ((Google2u.NormalText_UkrRow)normalRow).Text;
                            break;
                        case ApplicationManager.E_Languege.English:
                        default:
                            value = ((Google2u.NormalText_EngRow)normalRow).Text;
                            break;
                    }
                }
            }
            else
            {
                // Quest branch, reached from GetText for ids that contain Q_S_ and no N_.
                Google2u.IGoogle2uRow row = null;

                switch (ApplicationManager.forceLanguege)
                {
                    case ApplicationManager.E_Languege.Korean:
                        {
                            row = _questText_KorDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Russian:
                        {
                            row = _questText_RsnDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.French:
                        {
                            row = _questText_FrnDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Thailand:
                        {
                            row = _questText_ThiDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.China:
                        {
                            row = _questText_ChiDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Japan:
                        {
                            row = _questText_JpnDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Turkey:
                        {
                            row = _questText_TurDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.German:
                        {
                            row = _questText_GerDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Spanish:
                        {
                            row = _questText_SpaDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.Ukrainian:
                        {
                            row = _questText_UkrDB.GetRow(textId);
                        }
                        break;
                    case ApplicationManager.E_Languege.English:
                    default:
                        {
                            row = _questText_EngDB.GetRow(textId);
                        }
                        break;
                }

                // A null quest row also becomes the rowId marker rather than the error template.
                if (row == null)
                {
                    value = "rowId : " + textId;
                }
                else
                {
                    // These casts mirror the quest-table switch above, language for language.
                    switch (ApplicationManager.forceLanguege)
                    {
                        case ApplicationManager.E_Languege.Korean:
                            value = ((Google2u.QuestText_KorRow)row).Text;
                            break;
                        case ApplicationManager.E_Languege.Russian:
                            value = ((Google2u.QuestText_RsnRow)row).Text;
                            break;
                        case ApplicationManager.E_Languege.French:
                            value = ((Google2u.QuestText_FrnRow)row).Text;
                            break;
                        case ApplicationManager.E_Languege.Thailand:
                            value = ((Google2u.QuestText_ThiRow)row).Text;
                            break;
                        case ApplicationManager.E_Languege.China:
                            value = ((Google2u.QuestText_ChiRow)row).Text;
                            break;
                        case ApplicationManager.E_Languege.Japan:
                            value = ((Google2u.QuestText_JpnRow)row).Text;
                            break;
                        case ApplicationManager.E_Languege.Turkey:
                            value = ((Google2u.QuestText_TurRow)row).Text;
                            break;
                        case ApplicationManager.E_Languege.German:
                            value = ((Google2u.QuestText_GerRow)row).Text;
                            break;
                        case ApplicationManager.E_Languege.Spanish:
                            value = ((Google2u.QuestText_SpaRow)row).Text;
                            break;
                        case ApplicationManager.E_Languege.Ukrainian:
                            value = ((Google2u.QuestText_UkrRow)row).Text;
                            break;
                        case ApplicationManager.E_Languege.English:
                        default:
                            value = ((Google2u.QuestText_EngRow)row).Text;
                            break;
                    }
                }
            }

        }
        catch (UnityException ex)
        {
            // Only UnityException is handled here: the full exception text is logged and value is
            // replaced by the template. Any other exception type leaves this method.
            Utility.LogError(ex.ToString());
            value = string.Format(error, textId);
        }

        return value;
    }
}
