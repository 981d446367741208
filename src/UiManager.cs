/*
 * Runs the in-game screens and full-screen effects through one static instance. Instance is null
 * until Init runs. Screens load from Resources prefabs into etcUIRoot. At most one of them is
 * tracked at a time in currentUiBase, with its kind in eCurViewUI. Update polls keys every frame
 * behind IsUiOpenPossible: the back key hides the tracked screen, the pause key opens pause, and
 * the screen keys go to UiShowOrHide, which the mobile click handlers also use. Quest checks
 * through QuestManager decide which screens can open. PlayerUIShowMode switches the player between
 * its system-text and move states.
 */
using System.Collections.Generic;
using UnityEngine;

public class UiManager : MonoBehaviour
{
    [SerializeField] MainGameUi mainGameUi = null;
    [SerializeField] Transform etcUIRoot = null;
    [SerializeField] DamagedEffectFullScreen damageEffectFullScreen = null;
    [SerializeField] FullScreenEffect poisonEffectFullScreen = null;
    [SerializeField] FullScreenEffect bleedEffectFullScreen = null;

    [SerializeField] zneGifAnimation KillerLEffect = null;
    [SerializeField] zneGifAnimation KillerREffect = null;
    /// <summary>
    /// Names the tracked screen. NONE can still mean an untracked option, album, load or save
    /// screen is open under etcUIRoot.
    /// </summary>
    enum E_CurViewUI
    {
         NONE
        ,VISION
        ,NOTE
        ,TUTORIAL
        ,BAG
        ,MAP
        ,PAUSE
        ,VENDING_MACHINE
        ,TUTORIALPOPUP
        , GAME_OVER
    }
    E_CurViewUI eCurViewUI = E_CurViewUI.NONE;

    UiBase currentUiBase = null;
    static private UiManager instance_ = null;
    MoveChar playerMoveCharScript = null;
    /// <summary>
    /// While true, IsUiOpenPossible fails and Update ignores every key. PauseOn and SaveOn set it,
    /// and only SetUiNotOpenMode clears it.
    /// </summary>
    bool isNotOpenUi = false;

    static void Load(GameObject go)
    {
        instance_ = go.GetComponent<UiManager>();
    }

    static public UiManager Instance
    {
        get
        {
            return instance_;
        }
    }

    public void Init()
    {
        Load(this.gameObject);
        eCurViewUI = E_CurViewUI.NONE;
        // Stops both killer animations so neither runs until OnKillerEffectFullScreen plays it.
        KillerLEffect.Stop();
        KillerREffect.Stop();
    }

    public void SetAllActive(bool isActive)
    {
        if( null == mainGameUi )
        {
            Utility.LogError( "Not Found MainGameUI" );
            return;
        }

        mainGameUi.SetAllActive( isActive );
    }

    public void SetMiddleBottomActive(bool isActive)
    {
        if( null == mainGameUi )
        {
            Utility.LogError( "Not Found MainGameUI" );
            return;
        }

        mainGameUi.SetMiddleBottomActive( isActive );
    }

    public void VendingMachineOn_A()
    {
        VendingMachineOn(VendingMachineUIManager.E_VendingType.A);
    }
    public void VendingMachineOn_B()
    {
        VendingMachineOn(VendingMachineUIManager.E_VendingType.B);
    }

    void VendingMachineOn(VendingMachineUIManager.E_VendingType eType)
    {
        var mgr = LoadUiPrefab<VendingMachineUIManager>("Prefab/UI/VendingMachineUi", "VendingMachineUi");
        if (null == mgr)
            return;

        mgr.SetType(eType);
        currentUiBase = mgr;
        currentUiBase.Show();
        eCurViewUI = E_CurViewUI.VENDING_MACHINE;

        // Turns off every HUD button while the machine is open. PlayerUIShowMode(false) is the
        // shown path that turns them back on.
        mainGameUi.GetMainGameUiHandler().AllActiveButton( false );
    }

    /// <summary>
    /// Builds the screen from a new GameObject with a VisionManager added, not from a prefab.
    /// ShowUI names it VisionUi, which is what the check above finds, so a second call returns
    /// without change.
    /// </summary>
    public void VisionOn()
    {
        Transform visionUi = etcUIRoot.transform.Find("VisionUi");
        if( null != visionUi )
            return;

        GameObject go = new GameObject();
        VisionManager mgr = go.AddComponent<VisionManager>();
        ShowUI(go, "VisionUi");
        currentUiBase = mgr;       
        currentUiBase.Show();
        eCurViewUI = E_CurViewUI.VISION;
        AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.CLEAR_QUEST);
    }

    public void MapOn()
    {
        // The map opens only after its quest is cleared. Otherwise the call returns without any
        // change.
        if( false == QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetMap) )
            return;

        var mgr = LoadUiPrefab<MiniMapManger>("Prefab/UI/MiniMap/MiniMapRoot", "MiniMap");
        if (null == mgr)
            return;

        currentUiBase = mgr;
        currentUiBase.Show();
        eCurViewUI = E_CurViewUI.MAP;

        mainGameUi.GetMainGameUiHandler().ActiveButton( MainGameUIButtonHandler.ENUM_SelectedButton.E_SELECTED_MAP );
        AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.MAP);
    }

    public void SetUiNotOpenMode( bool isNotOpenUI )
    {
        isNotOpenUi = isNotOpenUI;
    }

    /// <summary>
    /// Opens pause over any tracked screen without hiding it. ApplicationPausePopup does the hiding
    /// before calling this.
    /// </summary>
    public void PauseOn()
    {
        var mgr = LoadUiPrefab<PauseUiManager>("Prefab/UI/PauseUI", "PauseUi");
        if (null == mgr)
            return;

        currentUiBase = mgr;
        currentUiBase.Show();

        eCurViewUI = E_CurViewUI.PAUSE;
        isNotOpenUi = true;
    }

    public void GameOverOn()
    {
        // Hides the tracked screen first, then loads the game-over prefab and expects a
        // PauseUiManager component on it.
        CurrentUiHide();

        var mgr = LoadUiPrefab<PauseUiManager>("Prefab/UI/GameOverUI", "GameOverUI");
        if (null == mgr)
            return;

        currentUiBase = mgr;
        currentUiBase.Show();

        eCurViewUI = E_CurViewUI.GAME_OVER;

        AudioManager.Instance.RemoveAllEffectBgm();
    }

    public void NoteOn()
    {
        if (false == QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetNoteNFlash))
            return;

        var mgr = LoadUiPrefab<NoteManager>("Prefab/UI/Note", "NoteUi");
        if (null == mgr)
            return;

        currentUiBase = mgr;
        currentUiBase.Show();

        eCurViewUI = E_CurViewUI.NOTE;

        mainGameUi.GetMainGameUiHandler().ActiveButton( MainGameUIButtonHandler.ENUM_SelectedButton.E_SELECTED_NOTE );
        AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.MAP);
    }

    /// <summary>
    /// Like the option, album, load and save screens, the tutorial is shown here without becoming
    /// currentUiBase: the pause menu keeps it as its own child. UiShowOrHide, which opens it from
    /// the HUD, makes it the tracked screen.
    /// </summary>
    public TutorialManager TutorialOn()
    {
        if(false == QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetTutorial))
            return null;

        var mgr = LoadUiPrefab<TutorialManager>("Prefab/UI/Tutorial", "TutorialUi");
        if (null == mgr)
            return null;

        mgr.Show();
        return mgr;
    }

    /// <summary>
    /// Returns false when the tutorial quest isn't cleared or the popup can't load. On success the
    /// popup becomes the tracked screen. While it is tracked, isPopupUiON blocks Update's screen
    /// keys and the back key does not hide it.
    /// </summary>
    public bool TutorialPopup( List<Item> tutorItems )
    {
        if(false == QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetTutorial))
            return false;

        var mgr = LoadUiPrefab<TutorialPopup>("Prefab/UI/Tutorial_Popup", "TutorialPopup");
        if (null == mgr)
            return false;

        currentUiBase = mgr;
        currentUiBase.Show();

        mgr.Popup( tutorItems );

        eCurViewUI = E_CurViewUI.TUTORIALPOPUP;
        return true;
    }

    public void InventoryOn()
    {
        if (false == QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetBag))
            return;

        var mgr = LoadUiPrefab<InventoryManager>("Prefab/UI/BagInventory", "BagUI");
        if (null == mgr)
            return;

        currentUiBase = mgr;
        currentUiBase.Show();

        eCurViewUI = E_CurViewUI.BAG;
        mainGameUi.GetMainGameUiHandler().ActiveButton( MainGameUIButtonHandler.ENUM_SelectedButton.E_SELECTED_BAG );
        AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.BAG);
    }

    /// <summary>
    /// Like AlbumUiOn, LoadOn and SaveOn, this shows the screen and hands the manager back without
    /// tracking it.
    /// </summary>
    public OptionUiManager OptionUiOn()
    {
        var mgr = LoadUiPrefab<OptionUiManager>("Prefab/UI/OptionUI", "OptionUI");
        if (null == mgr)
            return null;

        mgr.Show();
        return mgr;
    }

    public AlbumUIManager AlbumUiOn()
    {
        var mgr = LoadUiPrefab<AlbumUIManager>("Prefab/UI/AlbumUI", "AlbumUI");
        if (null == mgr)
            return null;

        mgr.Show();
        return mgr;
    }

    public SaveUiManager LoadOn()
    {
        var mgr = LoadUiPrefab<SaveUiManager>("Prefab/UI/Save/LoadUi", "LoadUi");
        if (null == mgr)
            return null;

        mgr.Show();
        return mgr;
    }

    public SaveUiManager SaveOn(string saveEventId)
    {
        var mgr = LoadUiPrefab<SaveUiManager>("Prefab/UI/Save/SaveUi", "SaveUi");
        if (null == mgr)
            return null;

        mgr.Show();
        mgr.SetSaveEventId(saveEventId);
        // Like PauseOn, this locks key handling until SetUiNotOpenMode(false).
        isNotOpenUi = true;

        return mgr;
    }

    public void SaveUiHide()
    {
        // FindObjectOfType returns one SaveUiManager. Both the save and load screens use that
        // type, so either may be the one hidden.
        SaveUiManager saveUiManager = FindObjectOfType<SaveUiManager>();
        if (null == saveUiManager)
            return;

        saveUiManager.Hide();
    }

    /// <summary>
    /// Refuses to stack: if an active component of type T already sits under etcUIRoot, it returns
    /// default, which is null for these manager types, and callers stop. Otherwise it instantiates
    /// the Resources prefab, reparents and renames it through ShowUI, and returns its T component.
    /// </summary>
    T LoadUiPrefab<T>(string loadPath, string objName)
    {
        var mgr = etcUIRoot.transform.GetComponentInChildren<T>();
        if (null != mgr)
            return default(T);

        var go = GameObject.Instantiate(Resources.Load<GameObject>(loadPath));

        if (null == go)
        {
            Utility.LogError(loadPath + " Load Fail");
            return default(T);
        }

        ShowUI(go, objName);
        return go.GetComponent<T>();
    }

    void ShowUI(GameObject go, string uiName)
    {
        // Assigning parent keeps the world position. The localPosition line then moves the object
        // to the root's origin at z −10.
        go.transform.parent = etcUIRoot;
        go.name = uiName;
        go.transform.localPosition = new Vector3(0, 0, -10.0f);
    }


    /// <summary>
    /// Caches the player's MoveChar the first time it is found. Returns false while locked, with no
    /// player, with life at or below zero, or during dialogue.
    /// </summary>
    public bool IsUiOpenPossible()
    {
        if( true == isNotOpenUi )
            return false;

        if( null == playerMoveCharScript )
            playerMoveCharScript = MoveChar.FindPlayer();

        if (null == playerMoveCharScript)
            return false;

        if(StatusManager.Instance.GetPlayerCurLife() <= 0)
            return false;

        return (playerMoveCharScript.GetState() != MoveChar.ESTATE_MODE.DIALOGUE);
    }

    public void PlayerUIShowMode( bool isOn )
    {
        if (null == playerMoveCharScript)
            playerMoveCharScript = MoveChar.FindPlayer();

        if (null == playerMoveCharScript)
            return;

        if (isOn)
            playerMoveCharScript.SetStateMode(MoveChar.ESTATE_MODE.SHOW_SYSTEM_TEXT);
        // Under the pause menu the player stays stopped, whichever child screen closes, until the
        // pause menu itself closes.
        else if (!ApplicationManager.isStop)
        {
            playerMoveCharScript.SetStateModeAndHideCheck(MoveChar.ESTATE_MODE.MOVE);
            mainGameUi.GetMainGameUiHandler().AllActiveButton( true );
        }
    }

    /// <summary>
    /// Works as a toggle. Requesting the shown screen hides it. Requesting another hides the
    /// current one and opens the new one. Example: MAP shown, BAG requested, so the map hides and
    /// InventoryOn runs. If that opening fails on the quest check, state stays NONE. NONE and PAUSE
    /// requests are ignored.
    /// </summary>
    void UiShowOrHide(E_CurViewUI eWantOpenViewUi)
    {
        if (eWantOpenViewUi == E_CurViewUI.NONE || eWantOpenViewUi == E_CurViewUI.PAUSE)
            return;

        if (eCurViewUI != eWantOpenViewUi)
        {
            CurrentUiHide();

            switch (eWantOpenViewUi)
            {
            case E_CurViewUI.BAG:
                InventoryOn();
                break;
            case E_CurViewUI.MAP:
                MapOn();
                break;
            case E_CurViewUI.VISION:
                VisionOn();
                break;
            case E_CurViewUI.NOTE:
                NoteOn();
                break;
            case E_CurViewUI.TUTORIAL:
                currentUiBase = TutorialOn();
                // A null result leaves eCurViewUI at NONE from the hide above.
                if (null != currentUiBase)
                    eCurViewUI = E_CurViewUI.TUTORIAL;
                break;
            }
        }
        else
        {
            CurrentUiHide();
        }
    }

    /// <summary>
    /// Resets eCurViewUI to NONE even when nothing was tracked, which also clears GAME_OVER and
    /// VENDING_MACHINE.
    /// </summary>
    public void CurrentUiHide()
    {
        if( null != currentUiBase )
        {
            currentUiBase.Hide();
            currentUiBase = null;
        }

        eCurViewUI = E_CurViewUI.NONE;
    }

    /// <summary>
    /// When pause is already shown, PauseOn finds the existing PauseUiManager and returns without
    /// change.
    /// </summary>
    public void ApplicationPausePopup()
    {
        if (eCurViewUI != E_CurViewUI.PAUSE)
            CurrentUiHide();

        PauseOn();
    }

    public bool IsGameOverUiOn()
    {
        return (eCurViewUI == E_CurViewUI.GAME_OVER);
    }

    public bool isOpenVendingMachine()
    {
        return (eCurViewUI == E_CurViewUI.VENDING_MACHINE);
    }

    public bool isPopupUiON()
    {
        return ( eCurViewUI == E_CurViewUI.TUTORIALPOPUP );
    }

    /// <summary>
    /// True for the four toggled HUD screens. TUTORIAL is not included, so the screen keys still
    /// work while it is open.
    /// </summary>
    public bool isVBNMUiON()
    {
        return (eCurViewUI == E_CurViewUI.VISION || eCurViewUI == E_CurViewUI.BAG || eCurViewUI == E_CurViewUI.NOTE|| eCurViewUI == E_CurViewUI.MAP);
    }


    /// <summary>
    /// Checks run in priority order, and each one can end the frame. The gate in IsUiOpenPossible
    /// comes first, then the back key, then the pause key, then silence, then blocks for open
    /// popups, screens and the vending machine. Because an open VISION, BAG, MAP or NOTE screen
    /// returns early, screen keys never close or switch those screens. The back key closes them,
    /// except VISION.
    /// </summary>
    void Update()
    {
        if (!IsUiOpenPossible())
            return;

        if (eCurViewUI != E_CurViewUI.GAME_OVER && eCurViewUI != E_CurViewUI.PAUSE  && eCurViewUI != E_CurViewUI.VENDING_MACHINE && eCurViewUI != E_CurViewUI.VISION && eCurViewUI != E_CurViewUI.TUTORIALPOPUP &&
            SettingManager.PlayerInstance().OnEventBackKey(true))
        {
            CurrentUiHide();
            return;
        }

        // 겹치지 않도록 한곳에 묶어둠
        if (eCurViewUI != E_CurViewUI.PAUSE && SettingManager.PlayerInstance().OnPauseKey(true))
        {
            // Pause opens only when no screen is tracked, so it never stacks over one here.
            if( null != currentUiBase )
                return;

            PauseOn();
            return;
        }

        // playerMoveCharScript is non-null here, because IsUiOpenPossible already passed.
        if (playerMoveCharScript.IsSilent())
            return;

        if( true == isPopupUiON())
            return;

        if( true == isVBNMUiON() )
            return;

        if (isOpenVendingMachine())
            return;

        // The else-if chain handles at most one screen key per frame, and vision wins when several
        // register.
        if (SettingManager.PlayerInstance().OnVisionKey(true))
            UiShowOrHide(E_CurViewUI.VISION);
        else if (SettingManager.PlayerInstance().OnBagKey(true))
            UiShowOrHide(E_CurViewUI.BAG);    
        else if (SettingManager.PlayerInstance().OnMapKey(true))
            UiShowOrHide(E_CurViewUI.MAP);
        else if (SettingManager.PlayerInstance().OnNoteKey(true))
            UiShowOrHide(E_CurViewUI.NOTE);
        else if (SettingManager.PlayerInstance().OnTutorialKey(true))
            UiShowOrHide(E_CurViewUI.TUTORIAL);
    }

    #region AOS UI Event
    /// <summary>
    /// These skip all of Update's gates and go straight to the toggle, so a second click on the
    /// same button closes its screen.
    /// </summary>
    public void ClickVision()
    {
        UiShowOrHide(E_CurViewUI.VISION);
    }

    public void ClickNote()
    {
        UiShowOrHide(E_CurViewUI.NOTE);
    }

    public void ClickTutorial()
    {
        UiShowOrHide(E_CurViewUI.TUTORIAL);
    }

    public void ClickBag()
    {
        UiShowOrHide(E_CurViewUI.BAG);
    }

    public void ClickMap()
    {
        UiShowOrHide(E_CurViewUI.MAP);
    }
    #endregion

    #region 특수 화면 효과
    public void OnDamageEffectFullScreen()
    {
        if (null == damageEffectFullScreen)
            return;

        damageEffectFullScreen.StartDamagedEffect();

        // The player part runs only if an earlier IsUiOpenPossible or PlayerUIShowMode call has
        // cached the player.
        if( null == playerMoveCharScript )
            return;

        DamagedEffectParts DEParts = playerMoveCharScript.GetComponentInChildren<DamagedEffectParts>();
        if( null != DEParts )
            DEParts.StartDamagedEffect();
    }

    public void OnDebuffEffectFullScreen( Debuff.E_Debuff eDebuff )
    {
        // Only Bleeding and Blighted map to an effect. Any other debuff leaves the target null and
        // returns.
        FullScreenEffect targetFullScreen = null;
        switch( eDebuff )
        {
        case Debuff.E_Debuff.Bleeding: targetFullScreen = bleedEffectFullScreen; break;
        case Debuff.E_Debuff.Blighted: targetFullScreen = poisonEffectFullScreen; break;
        }

        if( null == targetFullScreen )
            return;

        targetFullScreen.StartEffect();             
    }

    public void OnKillerEffectFullScreen(bool isRight)
    {
        // true = Right, false = Left
        if(isRight == true)
        {
            KillerREffect.Stop();
            KillerREffect.Play();
        }
        else
        {
            KillerLEffect.Stop();
            KillerLEffect.Play();
        }
    }
    #endregion
}
