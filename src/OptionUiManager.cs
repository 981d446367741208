/*
 * Drives the options screen: it loads saved video, audio and language settings into a column of
 * OptionBar rows, moves one highlighted row with up/down keys or clicks, and on the interaction
 * key saves the settings and applies volumes, language and screen mode. The layout depends on
 * full-screen state. SwitchBtnSetting rebuilds the matching btnLabelArray and optionBarArray with
 * four rows (no resolution) or five, and every selection index points into those two arrays. A
 * second control screen opens on the R event key and closes on back, and while it is open no other
 * input is read. Show must run first because Init builds the arrays that Update and SetSelectBtn
 * index.
 */
using UnityEngine;

public class OptionUiManager : UiBase
{
    [SerializeField]
    private UILabel labelBtnVideo;

    [SerializeField]
    private UILabel labelBtnAudio;

    [SerializeField]
    private UILabel labelBtnResolution;

    [SerializeField]
    private UILabel labelBtnWindowed;

    [SerializeField]
    private UILabel labelBtnMusic;

    [SerializeField]
    private UILabel labelBtnSound;

    [SerializeField]
    private UILabel labelBtnLanguage;

    [SerializeField]
    private OptionBar optionResolution;

    [SerializeField]
    private OptionBar optionWindowed;

    [SerializeField]
    private OptionBar optionMusic;

    [SerializeField]
    private OptionBar optionSound;

    [SerializeField]
    private OptionBar optionLanguage;

    [SerializeField]
    private GameObject baseBtnGroup;

    [SerializeField]
    private GameObject controlBtnGroup;

    [SerializeField]
    private GameObject bgControl;

    [SerializeField]
    private GameObject titleOption;

    /// <summary>
    /// The selected row and the active group label get activeColor; every other row and group label
    /// gets dimColor.
    /// </summary>
    private Color activeColor = Color.white;

    private Color dimColor = Color.gray;

    [SerializeField]
    private float inputDelayTime = 0.1f;

    /// <summary>
    /// True only between SetControlBg and SetBaseBg. Update reads it to send all input to the
    /// control screen, and the pause menu reads it through IsOpenControlBg.
    /// </summary>
    private bool isControlBgOn;

    /// <summary>
    /// Row labels in on-screen order, always the same length and order as optionBarArray, so one
    /// index selects both a label and its bar.
    /// </summary>
    private UILabel[] btnLabelArray;

    /// <summary>
    /// Holds the video and audio group labels at indices 0 and 1.
    /// </summary>
    private UILabel[] btnLabelGroupArray;

    private OptionBar[] optionBarArray;

    /// <summary>
    /// Index of the highlighted row in btnLabelArray and optionBarArray; it is reset to 0 whenever
    /// the layout is rebuilt.
    /// </summary>
    private int selectBtnNum;

    /// <summary>
    /// Callback that BackEvent runs before the screen destroys itself; with none set, the back key
    /// on the base screen does nothing.
    /// </summary>
    private Utility.EventFunc eventFunc;

    private const float inputDelayReduceValue = 0.01f;

    public bool IsOpenControlBg()
    {
        return isControlBgOn;
    }

    public void SetEndEvent(Utility.EventFunc eventFunc)
    {
        this.eventFunc = eventFunc;
    }

    /// <summary>
    /// Shows the option rows and title and hides the control screen; Init calls it so each opening
    /// starts on the base screen.
    /// </summary>
    private void SetBaseBg()
    {
        this.baseBtnGroup.SetActive(true);
        this.titleOption.SetActive(true);
        this.controlBtnGroup.SetActive(false);
        this.bgControl.SetActive(false);
        this.isControlBgOn = false;
    }

    private void SetControlBg()
    {
        this.baseBtnGroup.SetActive(false);
        this.titleOption.SetActive(false);
        this.controlBtnGroup.SetActive(true);
        this.bgControl.SetActive(true);
        this.isControlBgOn = true;
    }

    /// <summary>
    /// Wires the bars to live effects before any values are loaded: the music and sound bars push
    /// their fill to the audio manager as they change, and the windowed bar rebuilds the layout.
    /// </summary>
    private void UiInit()
    {
        this.btnLabelGroupArray = new UILabel[(int)btnGroupType.MAX];
        this.btnLabelGroupArray[0] = this.labelBtnVideo;
        this.btnLabelGroupArray[1] = this.labelBtnAudio;
        // Starts with the layout that matches the current screen mode; this creates the row arrays
        // that later steps index.
        this.SwitchBtnSetting(Screen.fullScreen);
        this.optionMusic.SetUpdateEvent(delegate
        {
            AudioManager.Instance.BgmVolume(this.optionMusic.GetSelectBarFillValue());
        });
        this.optionSound.SetUpdateEvent(delegate
        {
            AudioManager.Instance.FxVolume(this.optionSound.GetSelectBarFillValue());
        });
        this.optionWindowed.SetUpdateEvent(delegate
        {
            // Index 0 of the windowed bar is the entry from noTextId (see SetOptionWindowed), so 0
            // or less gives the four-row full-screen layout and 1 gives the five-row one.
            bool isFullScreen = this.optionWindowed.GetSelectTextValue() <= 0;
            this.SwitchBtnSetting(isFullScreen);
        });
        // Each bar is linked to the label of its own row.
        this.optionWindowed.SetSelectText(this.labelBtnWindowed.gameObject);
        this.optionResolution.SetSelectText(this.labelBtnResolution.gameObject);
        this.optionMusic.SetSelectText(this.labelBtnMusic.gameObject);
        this.optionSound.SetSelectText(this.labelBtnSound.gameObject);
        this.optionLanguage.SetSelectText(this.labelBtnLanguage.gameObject);
    }

    /// <summary>
    /// Saves the current bar values, then applies them: volumes, then language on every localized
    /// label and atlas in the scene, and finally the screen mode.
    /// </summary>
    private void SaveData()
    {
        int resolutionValue = this.optionResolution.GetSelectTextValue();
        int windowedValue = this.optionWindowed.GetSelectTextValue();
        // With windowed at 0 the stored resolution is forced to 3; the screen change below still
        // reads the resolution bar itself.
        if (windowedValue == 0)
        {
            resolutionValue = 3;
        }
        // The bar holds a position in the language list, which is turned into the language enum
        // value before saving; the same conversion feeds forceLanguege below.
        int languageValue = (int)LocalizationManager.Instance.GetActiveLanguegeEnumValue(this.optionLanguage.GetSelectTextValue());
        DataManager.Instance.SaveOption(resolutionValue, windowedValue, this.optionMusic.GetSelectBarFillValue(), this.optionSound.GetSelectBarFillValue(), languageValue);
        // The volume steps run only when an audio manager exists; the last two read the values
        // just saved through DataManager.
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.BgmVolume(this.optionMusic.GetSelectBarFillValue());
            AudioManager.Instance.FxVolume(this.optionSound.GetSelectBarFillValue());
            AudioManager.Instance.ResetEffectBgmVolume(this.optionSound.GetSelectBarFillValue(), this.optionMusic.GetSelectBarFillValue());
            AudioSourceUtil.SetPlayAudioSourceVolumeReset(DataManager.Instance.GetFxVolumeValue(), DataManager.Instance.GetMusicVolumeValue());
            AudioSourceUtil.SetEventSoundVolume(DataManager.Instance.GetFxVolumeValue(), DataManager.Instance.GetMusicVolumeValue());
        }
        ApplicationManager.forceLanguege = LocalizationManager.Instance.GetActiveLanguegeEnumValue(this.optionLanguage.GetSelectTextValue());
        // Resetting every localization component lets the text and sprites on screen pick up the
        // new language.
        LocalizationLabel[] localizationLabels = Object.FindObjectsOfType<LocalizationLabel>();
        LocalizationSpriteAtlas[] spriteAtlases = Object.FindObjectsOfType<LocalizationSpriteAtlas>();
        if (localizationLabels != null)
        {
            for (int i = 0; i < localizationLabels.Length; i++)
            {
                localizationLabels[i].Reset();
            }
        }
        if (spriteAtlases != null)
        {
            for (int j = 0; j < spriteAtlases.Length; j++)
            {
                spriteAtlases[j].Reset();
            }
        }
        int screenIndex = this.optionResolution.GetSelectTextValue();
        // An index past the end of the screen list logs an error and returns, which skips the
        // screen change and the refresh of the windowed and language texts.
        if (DBRoader.Instance.GetScreenListDB().Rows.Count <= screenIndex)
        {
            Utility.LogError("Out Lenge SelectScreenValue");
            return;
        }
        int width = DBRoader.Instance.GetScreenListDB().Rows[screenIndex].Width;
        int height = DBRoader.Instance.GetScreenListDB().Rows[screenIndex].Height;
        bool isWindowed = this.optionWindowed.GetSelectTextValue() > 0;
        // The resolution row is visible only in the windowed layout, so there the chosen size is
        // applied and full screen is the opposite of the windowed flag. In the full-screen layout
        // the mode changes only when the game is currently windowed and windowed is 0, and then it
        // goes full screen at the monitor's current resolution.
        if (this.optionResolution.gameObject.activeSelf)
        {
            ApplicationManager.SetScreen(width, height, !isWindowed);
        }
        else if (!Screen.fullScreen && !isWindowed)
        {
            ApplicationManager.SetScreen(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        // Rebuilding these texts shows them in the new language; the highlight is then applied
        // again.
        this.SetOptionWindowed(this.optionWindowed.GetSelectTextValue());
        this.SetOptionLanguage(this.optionLanguage.GetSelectTextValue());
        this.SetSelectBtn(this.selectBtnNum);
    }

    /// <summary>
    /// Loads the saved options, which stay 0 if the load leaves them unchanged, and puts them into
    /// the bars. UiInit runs first so the layout arrays exist.
    /// </summary>
    private void Init()
    {
        this.UiInit();
        this.SetBaseBg();
        int resolutionValue = 0;
        int windowedValue = 0;
        float musicValue = 0f;
        float soundValue = 0f;
        int languageValue = 0;
        DataManager.Instance.LoadOption(ref resolutionValue, ref windowedValue, ref musicValue, ref soundValue, ref languageValue);
        string[] resolutionTexts = new string[DBRoader.Instance.GetScreenListDB().Rows.Count];
        // Each screen-list row becomes a label such as "1280 x 720" for width 1280 and height 720.
        // The labels keep row order, so the bar index matches the row index used in SaveData.
        string format = "{0} x {1}";
        for (int i = 0; i < resolutionTexts.Length; i++)
        {
            resolutionTexts[i] = string.Format(format, DBRoader.Instance.GetScreenListDB().Rows[i].Width, DBRoader.Instance.GetScreenListDB().Rows[i].Height);
        }
        this.optionResolution.SetInitText(resolutionTexts, resolutionValue);
        this.SetOptionWindowed(windowedValue);
        this.optionMusic.SetInitBar(musicValue);
        this.optionSound.SetInitBar(soundValue);
        // The stored language value is turned back into a position in the language list before it
        // selects the bar entry.
        this.SetOptionLanguage(LocalizationManager.Instance.GetActiveLanguegeValueFromLoadData(languageValue));
        // Each opening starts on the first row.
        this.SetSelectBtn(this.selectBtnNum = 0);
    }

    /// <summary>
    /// Fills the language bar with the localization manager's text list and selects entry
    /// languageValue.
    /// </summary>
    private void SetOptionLanguage(int languageValue)
    {
        string[] initArray = null;
        initArray = LocalizationManager.Instance.GetTextArray();
        this.optionLanguage.SetInitText(initArray, languageValue);
    }

    /// <summary>
    /// Builds the two windowed entries from text ids, noTextId at index 0 and yesTextId at index 1.
    /// That index is what SaveData and the update event read.
    /// </summary>
    private void SetOptionWindowed(int windowedValue)
    {
        string yesTextId = "S_S_17";
        string noTextId = "S_S_18";
        string[] initArray = new string[]
        {
            DBRoader.Instance.GetText(noTextId),
            DBRoader.Instance.GetText(yesTextId)
        };
        this.optionWindowed.SetInitText(initArray, windowedValue);
    }

    /// <summary>
    /// Selects the row whose label is the clicked object. A click on an object outside the current
    /// rows keeps the previous selection and only applies it again.
    /// </summary>
    public void ClickBtn(GameObject go)
    {
        UILabel clickedLabel = go.GetComponent<UILabel>();
        if (clickedLabel == null)
        {
            return;
        }
        for (int i = 0; i < this.btnLabelArray.Length; i++)
        {
            if (clickedLabel == this.btnLabelArray[i])
            {
                this.selectBtnNum = i;
                break;
            }
        }
        this.SetSelectBtn(this.selectBtnNum);
    }

    /// <summary>
    /// Rebuilds the row arrays for the screen mode. Full screen hides the resolution row and moves
    /// the windowed row up to y 131 so it takes the top slot; otherwise the resolution row comes
    /// back and windowed sits at y 83 below it. Only y changes, and x and z are copied from the
    /// resolution row and bar.
    /// </summary>
    private void SwitchBtnSetting(bool isFullScreen)
    {
        if (isFullScreen)
        {
            this.btnLabelArray = new UILabel[4];
            this.labelBtnResolution.gameObject.SetActive(false);
            this.optionResolution.gameObject.SetActive(false);
            this.labelBtnWindowed.transform.localPosition = new Vector3(this.labelBtnResolution.transform.localPosition.x, 131f, this.labelBtnResolution.transform.localPosition.z);
            this.optionWindowed.transform.localPosition = new Vector3(this.optionResolution.transform.localPosition.x, 131f, this.optionResolution.transform.localPosition.z);
            this.btnLabelArray[0] = this.labelBtnWindowed;
            this.btnLabelArray[1] = this.labelBtnMusic;
            this.btnLabelArray[2] = this.labelBtnSound;
            this.btnLabelArray[3] = this.labelBtnLanguage;
            this.optionBarArray = new OptionBar[4];
            this.optionBarArray[0] = this.optionWindowed;
            this.optionBarArray[1] = this.optionMusic;
            this.optionBarArray[2] = this.optionSound;
            this.optionBarArray[3] = this.optionLanguage;
        }
        else
        {
            this.labelBtnResolution.gameObject.SetActive(true);
            this.optionResolution.gameObject.SetActive(true);
            this.labelBtnWindowed.transform.localPosition = new Vector3(this.labelBtnResolution.transform.localPosition.x, 83f, this.labelBtnResolution.transform.localPosition.z);
            this.optionWindowed.transform.localPosition = new Vector3(this.optionResolution.transform.localPosition.x, 83f, this.optionResolution.transform.localPosition.z);
            this.btnLabelArray = new UILabel[5];
            this.btnLabelArray[0] = this.labelBtnResolution;
            this.btnLabelArray[1] = this.labelBtnWindowed;
            this.btnLabelArray[2] = this.labelBtnMusic;
            this.btnLabelArray[3] = this.labelBtnSound;
            this.btnLabelArray[4] = this.labelBtnLanguage;
            this.optionBarArray = new OptionBar[5];
            this.optionBarArray[0] = this.optionResolution;
            this.optionBarArray[1] = this.optionWindowed;
            this.optionBarArray[2] = this.optionMusic;
            this.optionBarArray[3] = this.optionSound;
            this.optionBarArray[4] = this.optionLanguage;
        }
        // The old index may not fit the new row count (4 or 5), so selection goes back to the
        // first row.
        this.SetSelectBtn(this.selectBtnNum = 0);
    }

    /// <summary>
    /// Ignores indices outside the current rows. Otherwise it colors the group labels, then passes
    /// true to SetInputKey only for the selected row's bar and false for the others, with matching
    /// label colors.
    /// </summary>
    private void SetSelectBtn(int selectNum)
    {
        if (selectNum < 0 || selectNum >= this.optionBarArray.Length)
        {
            return;
        }
        // The resolution and windowed rows highlight the video group and the rest the audio group.
        if (this.btnLabelArray[selectNum] == this.labelBtnResolution || this.btnLabelArray[selectNum] == this.labelBtnWindowed)
        {
            this.btnLabelGroupArray[0].color = this.activeColor;
            this.btnLabelGroupArray[1].color = this.dimColor;
        }
        else
        {
            this.btnLabelGroupArray[0].color = this.dimColor;
            this.btnLabelGroupArray[1].color = this.activeColor;
        }
        for (int i = 0; i < this.optionBarArray.Length; i++)
        {
            if (selectNum == i)
            {
                this.btnLabelArray[i].color = this.activeColor;
                this.optionBarArray[i].SetInputKey(true);
            }
            else
            {
                this.btnLabelArray[i].color = this.dimColor;
                this.optionBarArray[i].SetInputKey(false);
            }
        }
    }

    /// <summary>
    /// Rebuilds everything from saved data each time the screen is shown.
    /// </summary>
    public override void Show()
    {
        this.Init();
        UiManager.Instance.PlayerUIShowMode(true);
    }

    /// <summary>
    /// The screen is destroyed rather than hidden, so a new instance must be created to show it
    /// again.
    /// </summary>
    public override void Hide()
    {
        UiManager.Instance.PlayerUIShowMode(false);
        Object.Destroy(base.gameObject);
    }

    /// <summary>
    /// Stops at the first row: moving up from 0 keeps 0 and leaves the highlight as it is.
    /// </summary>
    private void ArrowUp()
    {
        this.selectBtnNum--;
        if (this.selectBtnNum < 0)
        {
            this.selectBtnNum = 0;
            return;
        }
        this.SetSelectBtn(this.selectBtnNum);
    }

    /// <summary>
    /// Stops at the last row; for example, with four rows a move down from 3 stays at 3 without
    /// redrawing.
    /// </summary>
    private void ArrowDown()
    {
        this.selectBtnNum++;
        if (this.selectBtnNum >= this.optionBarArray.Length)
        {
            this.selectBtnNum = this.optionBarArray.Length - 1;
            return;
        }
        this.SetSelectBtn(this.selectBtnNum);
    }

    /// <summary>
    /// Reads input in a fixed order each frame. The interaction and back keys return at once, so no
    /// later key is handled in that frame, while up and down can both apply.
    /// </summary>
    private void Update()
    {
        // With the control screen open only the back key is read, and it returns to the base
        // screen instead of closing the options.
        if (this.isControlBgOn)
        {
            if (SettingManager.PlayerInstance().OnEventBackKey(true))
            {
                this.SetBaseBg();
            }
            return;
        }
        if (SettingManager.PlayerInstance().OnUpKeyMenu(true))
        {
            this.ArrowUp();
        }
        if (SettingManager.PlayerInstance().OnDownKeyMenu(true))
        {
            this.ArrowDown();
        }
        if (SettingManager.PlayerInstance().OnInteractionKey(true))
        {
            this.SaveData();
            return;
        }
        if (SettingManager.PlayerInstance().OnEventBackKey(true))
        {
            this.BackEvent();
            return;
        }
        if (SettingManager.PlayerInstance().OnEventRKey(true))
        {
            this.SetControlBg();
        }
    }

    /// <summary>
    /// Runs the end callback before destroying this screen; the pause menu uses that callback to
    /// show its panel again.
    /// </summary>
    private void BackEvent()
    {
        if (this.eventFunc == null)
        {
            return;
        }
        this.eventFunc();
        this.Hide();
    }

    private enum btnGroupType
    {
        VIDEO = 0,
        AUDIO = 2,
        MAX = 3
    }

    /// <summary>
    /// Names the five rows in the order of the five-row layout.
    /// </summary>
    private enum btnType
    {
        RESOLUTION,
        WINDOWED,
        MUSIC,
        SOUND,
        LANGUAGE,
        MAX
    }
}
