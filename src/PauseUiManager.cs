/*
 * Runs the pause menu. Showing it freezes game time, hides the dialogue and save UI, and wires
 * each button for mouse-over and click. One selected index, moved by up/down keys or mouse-over,
 * drives the highlight and the arrow, and through the serialized enum array it also decides which
 * action the interaction key or a click runs. Load, tutorial and options open a child screen and
 * hide the pause panel; the child's end callback shows the panel again, and while
 * currentChildUiBase is set only the back key is read. Hiding restores time and destroys the
 * object.
 */
using UnityEngine;

public class PauseUiManager : UiBase
{
    /// <summary>
    /// NONE marks an index with no mapped action; the other values are the menu actions that
    /// EnterEvent handles.
    /// </summary>
    private enum E_PauseButton
    {
        NONE = -1,
        CONTINUE,
        LOAD,
        TUTORIAL,
        OPTIONS,
        EXIT,
        MAX
    }

    [SerializeField]
    private GameObject goArrow;

    [SerializeField]
    private GameObject goPauseUi;

    [SerializeField]
    private GameObject[] goButton;

    /// <summary>
    /// Maps each button index to its action, so goButton order and action order are linked only
    /// through this array.
    /// </summary>
    [SerializeField]
    private PauseUiManager.E_PauseButton[] eSelectButtonArray;

    /// <summary>
    /// Index into goButton and eSelectButtonArray; the arrow and mouse-over handlers keep it
    /// between 0 and goButton.Length - 1.
    /// </summary>
    private int eSelectButtonNum;

    /// <summary>
    /// The child screen opened from this menu; while it is set, the menu ignores its own navigation
    /// keys.
    /// </summary>
    private UiBase currentChildUiBase;

    public override void Show()
    {
        this.ResetButton();
        DialogueManager.Instance.ForceHide();
        UiManager.Instance.SaveUiHide();
        UiManager.Instance.PlayerUIShowMode(true);
        // A time scale of 0 stops time-scaled gameplay, but Update still runs each frame, so the
        // menu keeps reading input.
        Time.timeScale = 0f;
        ApplicationManager.isStop = true;
        for (int i = 0; i < this.goButton.Length; i++)
        {
            // Mouse-over and click both report back to this object, to OnMouseOverBtn and
            // EnterEvent.
            Utility.SetButtonMessage(this.goButton[i], base.gameObject, "OnMouseOverBtn", UIButtonMessage.Trigger.OnMouseOver, 300f, 50f);
            Utility.SetButtonMessage(this.goButton[i], base.gameObject, "EnterEvent", UIButtonMessage.Trigger.OnClick);
        }
    }

    public override void Hide()
    {
        // Undoes what Show set: time runs again and the stop flag clears before the object is
        // destroyed.
        Time.timeScale = 1f;
        ApplicationManager.isStop = false;
        UiManager.Instance.PlayerUIShowMode(false);
        UiManager.Instance.SetUiNotOpenMode(false);
        Object.Destroy(base.gameObject);
    }

    private void Update()
    {
        this.KeyUpdate();
    }

    private void ResetButton()
    {
        // An index outside the buttons leaves the highlight and arrow unchanged.
        if (this.eSelectButtonNum < 0 || this.eSelectButtonNum >= this.goButton.Length)
        {
            return;
        }
        UISprite buttonSprite = null;
        for (int i = 0; i < this.goButton.Length; i++)
        {
            buttonSprite = this.goButton[i].GetComponentInChildren<UISprite>();
            if (buttonSprite != null)
            {
                buttonSprite.color = ((this.eSelectButtonNum == i) ? Color.white : Color.gray);
            }
        }
        // The arrow is moved under the selected button so it follows it, at local position (0, 0,
        // 10).
        this.goArrow.transform.parent = this.goButton[this.eSelectButtonNum].transform;
        this.goArrow.transform.localPosition = new Vector3(0f, 0f, 10f);
    }

    /// <summary>
    /// Selects the hovered button and plays the tap sound; objects that are not menu buttons are
    /// ignored.
    /// </summary>
    private void OnMouseOverBtn(GameObject go)
    {
        if (this.goButton == null)
        {
            return;
        }
        bool isButtonFound = false;
        for (int i = 0; i < this.goButton.Length; i++)
        {
            if (go == this.goButton[i])
            {
                isButtonFound = true;
                this.eSelectButtonNum = i;
                break;
            }
        }
        if (isButtonFound)
        {
            this.TapButton();
        }
    }

    /// <summary>
    /// No wrapping: at the first or last button the move is dropped and no sound plays.
    /// </summary>
    private void ArrowUp()
    {
        if (this.eSelectButtonNum - 1 < 0)
        {
            return;
        }
        this.eSelectButtonNum--;
        this.TapButton();
    }

    private void ArrowDown()
    {
        if (this.eSelectButtonNum + 1 >= this.goButton.Length)
        {
            return;
        }
        this.eSelectButtonNum++;
        this.TapButton();
    }

    /// <summary>
    /// Refreshes the highlight, then plays the tap sound.
    /// </summary>
    private void TapButton()
    {
        this.ResetButton();
        AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.TAP);
    }

    /// <summary>
    /// Returns NONE when the array is missing or the index is past its end; EnterEvent and
    /// BackEvent treat NONE as no action.
    /// </summary>
    private PauseUiManager.E_PauseButton GetEnumPauseButton()
    {
        if (this.eSelectButtonArray == null)
        {
            return PauseUiManager.E_PauseButton.NONE;
        }
        if (this.eSelectButtonNum < 0 || this.eSelectButtonNum >= this.eSelectButtonArray.Length)
        {
            return PauseUiManager.E_PauseButton.NONE;
        }
        return this.eSelectButtonArray[this.eSelectButtonNum];
    }

    private void EnterEvent()
    {
        if (this.goPauseUi == null)
        {
            return;
        }
        // Each child case stores the new screen, registers a callback that shows the pause panel
        // again when the child ends, and hides the panel. If the child cannot be opened, nothing
        // changes.
        switch (GetEnumPauseButton())
        {
            case E_PauseButton.CONTINUE:
                // Continue closes this menu through the UI manager.
                UiManager.Instance.CurrentUiHide();
                return;
            case E_PauseButton.LOAD:
                this.currentChildUiBase = UiManager.Instance.LoadOn();
                if (this.currentChildUiBase == null)
                {
                    return;
                }
                ((SaveUiManager)this.currentChildUiBase).SetEndEvent(delegate
                {
                    this.goPauseUi.SetActive(true);
                });
                this.goPauseUi.SetActive(false);
                return;
            case E_PauseButton.TUTORIAL:
                this.currentChildUiBase = UiManager.Instance.TutorialOn();
                if (this.currentChildUiBase == null)
                {
                    return;
                }
                ((TutorialManager)this.currentChildUiBase).SetEndEvent(delegate
                {
                    this.goPauseUi.SetActive(true);
                });
                this.goPauseUi.SetActive(false);
                return;
            case E_PauseButton.OPTIONS:
                this.currentChildUiBase = UiManager.Instance.OptionUiOn();
                if (this.currentChildUiBase == null)
                {
                    return;
                }
                ((OptionUiManager)this.currentChildUiBase).SetEndEvent(delegate
                {
                    this.goPauseUi.SetActive(true);
                });
                this.goPauseUi.SetActive(false);
                return;
            case E_PauseButton.EXIT:
                // Exit closes the menu first, then moves to the main scene.
                UiManager.Instance.CurrentUiHide();
                SceneManagerComa.Instance.MoveScene(SceneManagerComa.E_SCENE_LEVEL.MAIN, null, SceneManagerComa.E_TARGET_POSITION.POS_0, 1f);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Resets the localized sprites on every button, including inactive children, so their images
    /// follow a language chosen in the options.
    /// </summary>
    private void ResetButtonSprite()
    {
        if (this.goButton == null)
        {
            return;
        }
        for (int i = 0; i < this.goButton.Length; i++)
        {
            LocalizationSpriteAtlas[] spriteAtlases = this.goButton[i].GetComponentsInChildren<LocalizationSpriteAtlas>(true);
            if (spriteAtlases != null)
            {
                for (int j = 0; j < spriteAtlases.Length; j++)
                {
                    spriteAtlases[j].Reset();
                }
            }
        }
    }

    /// <summary>
    /// Clears the child reference so KeyUpdate resumes menu navigation; only load, tutorial and
    /// options have a child to clear.
    /// </summary>
    private void BackEvent()
    {
        if (this.goPauseUi == null)
        {
            return;
        }
        PauseUiManager.E_PauseButton enumPauseButton = this.GetEnumPauseButton();
        if (enumPauseButton != PauseUiManager.E_PauseButton.LOAD && enumPauseButton != PauseUiManager.E_PauseButton.TUTORIAL && enumPauseButton != PauseUiManager.E_PauseButton.OPTIONS)
        {
            return;
        }
        // While the options screen shows its control screen, the child is kept so the back key
        // belongs to that screen.
        if (this.GetEnumPauseButton() == PauseUiManager.E_PauseButton.OPTIONS && ((OptionUiManager)this.currentChildUiBase).IsOpenControlBg())
        {
            return;
        }
        if (this.currentChildUiBase != null)
        {
            this.currentChildUiBase = null;
        }
        if (this.GetEnumPauseButton() == PauseUiManager.E_PauseButton.OPTIONS)
        {
            this.ResetButtonSprite();
        }
    }

    /// <summary>
    /// With a child open only the back key is checked; otherwise up, down and interaction are each
    /// checked in turn.
    /// </summary>
    private void KeyUpdate()
    {
        if (this.currentChildUiBase != null)
        {
            if (SettingManager.PlayerInstance().OnEventBackKey(true))
            {
                this.BackEvent();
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
            this.EnterEvent();
        }
    }
}
