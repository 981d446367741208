/*
 * Holds game-wide layout numbers, font sizes, text and quest keys, and per-action input checks,
 * each in a nested class with public mutable fields. Each nested class is reached through a static
 * accessor that creates one instance on first use and then returns that same object. A field
 * changed through one caller is therefore seen by every later caller. The backing fields are
 * static, so they belong to the type rather than to any SettingManager component in a scene, and
 * no component has to exist for them to work. TileManager reads bottomTagPositionZ from the shared
 * SetObject when it wakes.
 */
using System.Collections.Generic;
using UnityEngine;

public class SettingManager : MonoBehaviour {
    // Instance Area
    #region Instance
    private static SetObject etcObject;
    private static PlayerSetting player;
    #endregion

    // Config Area
    #region Config
    private static MapSetting _mapSetting;
    private static FontSize _fontSize;
    private static StringDefine _stringDefine;
    private static QuestDefine _questDefine;
    #endregion

    // Class
    #region Class : 타일 / 오브젝트 위치
    public class SetObject {
        public float backPositionZ = -10f;
        public float frontPositionZ = -60f;
        public float bottomPositionY = -6f;
        public float centerPositionY = 15f;
        public float upperPositionY = 36f;
        public float objectBaseScaleXY = 0.1f;
        /// <summary>
        /// TileManager.Awake copies this into each BottomTag's local z and keeps that object's x
        /// and y.
        /// </summary>
        public float bottomTagPositionZ = -150f;
        public float NaviLocalPositionZ = -150f;
        public float CameraOffSetZ = -130f;

        public float monsterPositionBaseZ = -53f;
        public float monsterPositionBaseY = -9f;
    }
    #endregion : 타일 / 오브젝트 위치

    #region Class : Player Setting
    /// <summary>
    /// Player layout defaults plus wrappers that turn each game action into a bool for pressed this
    /// frame or held.
    /// </summary>
    public class PlayerSetting {
        public float basePositionZforMap = -50f;
        public float basePositionYforMap = -7f;

        #region Input
        bool OnKey(bool isDown, KeyCode key1)
        {
            return isDown ? Input.GetKeyDown(key1) : Input.GetKey(key1);
        }
        bool OnKey(bool isDown, KeyCode key1, KeyCode key2)
        {
            return isDown ? (Input.GetKeyDown(key1) || Input.GetKeyDown(key2)) : (Input.GetKey(key1) || Input.GetKey(key2));
        }
        /// <summary>
        /// Each Menu direction accepts either the isAction check for the direction or the
        /// isPadAction check for a different action: Up pairs with MAP, Right with NOTE, Left with
        /// VISION and Down with BAG. The single | evaluates both sides on every call, so both
        /// queries run even when the first is already true.
        /// </summary>
        public bool OnUpKeyMenu(bool isDown) {
            // true asks for the press edge, false for the key held.
            return InputManager.Instance.isAction
               (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.UP)
               | InputManager.Instance.isPadAction
               (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.MAP);
        }
        public bool OnRightKeyMenu(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.RIGHT)
                | InputManager.Instance.isPadAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.NOTE);
        }
        public bool OnLeftKeyMenu(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.LEFT)
                | InputManager.Instance.isPadAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.VISION);
        }
        public bool OnDownKeyMenu(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.DOWN)
                | InputManager.Instance.isPadAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.BAG);
        }
        /// <summary>
        /// The plain direction checks consult isAction only, so unlike the Menu variants no
        /// isPadAction query is included.
        /// </summary>
        public bool OnUpKey(bool isDown) {
            return InputManager.Instance.isAction
               (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.UP);
        }
        public bool OnRightKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.RIGHT);
        }
        public bool OnLeftKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.LEFT);
        }
        public bool OnDownKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.DOWN);
        }

        public bool OnTabKey(bool isDown)
        {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.TAB);
        }
        /// <summary>
        /// Run is the only action queried three ways: pressed or held here, and the RELEASED edge
        /// in OnRunCancelKey.
        /// </summary>
        public bool OnRunKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.RUN);
        }
        /// <summary>
        /// The release edge of the run key, for cancelling a run on release.
        /// </summary>
        public bool OnRunCancelKey() {
            return InputManager.Instance.isAction
                (InputManager.T_PRESS_TYPE.RELEASED, InputManager.T_ACTION.RUN);
        }
        public bool OnFlashKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.FLASH);
        }
        public bool OnInteractionKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.INTERACTION);
        }
        public bool OnBagRemoveKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.BAG_REMOVE);
        }
        public bool OnEventRKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.EVENTR);
        }
        public bool OnSkipKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.SKIP);
        }
        /// <summary>
        /// VISION, BAG, MAP and NOTE go through isAction here, while the Menu directions query the
        /// same actions through isPadAction; these are separate checks.
        /// </summary>
        public bool OnVisionKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.VISION);
        }
        public bool OnBagKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.BAG);
        }
        public bool OnMapKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.MAP);
        }
        public bool OnNoteKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.NOTE);
        }
        public bool OnTutorialKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.TUTORIAL);
        }
        public bool OnCancelKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.CANCEL);
        }
        public bool OnEventBackKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.EVENT_BACK);
        }
        public bool OnPauseKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.PAUSE);
        }
        public bool OnEvadeKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.EVADE);
        }
        public bool OnHoldKey(bool isDown) {
            return InputManager.Instance.isAction
                (isDown ? InputManager.T_PRESS_TYPE.PRESSED : InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.HOLD);
        }
        #endregion
    }
    #endregion : Player Setting
    #region Class : 지도 설정
    /// <summary>
    /// OutPositionZ has no initializer, so it starts at 0f, and baseMapGroundType starts at the
    /// enum's zero value until some caller assigns them on the shared instance.
    /// </summary>
    public class MapSetting {
        public float OutPositionZ;
        public float InPositionZ = -400f;
        public MapManager.E_MapGroundType baseMapGroundType; 

    }
    #endregion
    #region Class : 폰트 사이즈 셋팅

    /// <summary>
    /// Three prefixed pairs of title and content sizes; in each pair the title is the larger, for
    /// example 35 against 28 for the Eng pair.
    /// </summary>
    public class FontSize {
        public float KorSizeTitleText = 28f;
        public float KorSizeContentText = 25f;

        public float RsnSizeTitleText = 28f;
        public float RsnSizeContentText = 25f;

        public float EngSizeTitleText = 35f;
        public float EngSizeContentText = 28f;
    }
    #endregion
    #region Class : 스트링디파인 셋팅

    /// <summary>
    /// Each field defaults to a short key string; callers get the shared instance from
    /// StringDefineInstance, so reassigning a field there changes it for all of them.
    /// </summary>
    public class StringDefine
    {
        public string ItemGetText = "S_S_2";
        public string ItemGetNoteText = "S_S_3";
        public string ItemNotGetText = "S_S_4";
        public string FullItemInven = "S_S_8";

        public string UnlockText = "S_S_5";

        public string InnerPocketText = "S_S_13";
        public string OuterPocketText = "S_S_14";

        public string EmptyNoteString = "S_S_19";
    }
    #endregion

    #region Class : 퀘스트 디파인 셋팅

    public class QuestDefine
    {
        /// <summary>
        /// Builds a new list on each call from the current field values, always six entries in this
        /// order: NoteNFlash, Bag, Map, Hold, Evade, Tutorial. Callers may change the returned list
        /// without touching the fields, and a field reassigned before a call shows up in that
        /// call's list.
        /// </summary>
        public List<string> getUiQuestList()
        {
            List<string> questList = new List<string>();
            questList.Add(GetNoteNFlash);
            questList.Add(GetBag);
            questList.Add(GetMap);
            questList.Add(GetHold);
            questList.Add(GetEvade);
            questList.Add(GetTutorial);
            return questList;
        }

        public string GetNoteNFlash = "Q_10";
        public string GetBag = "Q_4";
        public string GetMap = "Q_15";
        public string GetHold = "Q_98";
        public string GetEvade = "Q_98";

        public string GetTutorial = "Q_74";
    }
    #endregion

    // Static Function Area
    #region Static
    public static SetObject EtcObjectInstance() {
        // The null check makes the first call build the object and every later call return that
        // same one.
        if (etcObject == null) {
            etcObject = new SetObject();
        }

        return etcObject;
    }

    /// <summary>
    /// Same create-on-first-call pattern; PlayerSetting's input methods keep no state, so sharing
    /// one instance matters only for its two public position fields.
    /// </summary>
    public static PlayerSetting PlayerInstance() {
        if (player == null) {
            player = new PlayerSetting();
        }

        return player;
    }
        
    /// <summary>
    /// The remaining accessors are properties rather than methods but follow the same
    /// create-on-first-read rule, so reading MapSettingInstance twice yields one object.
    /// </summary>
    public static MapSetting MapSettingInstance {
        get {
            if (_mapSetting == null) {
                _mapSetting = new MapSetting();
            }

            return _mapSetting;
        }
    }

    public static FontSize FontSizeInstance
    {
        get
        {
            if (_fontSize == null)
            {
                _fontSize = new FontSize();
            }

            return _fontSize;
        }
    }
    public static StringDefine StringDefineInstance {
        get
        {
            if (_stringDefine == null)
            {
                _stringDefine = new StringDefine();
            }

            return _stringDefine;
        }
    }

    /// <summary>
    /// Because this instance is shared, getUiQuestList reflects any field reassigned on it, while
    /// lists returned earlier keep their old contents.
    /// </summary>
    public static QuestDefine QuestDefineInstance {
        get {
            if(_questDefine == null) {
                _questDefine = new QuestDefine();
            }

            return _questDefine;
        }
    }
    #endregion
}
