/*
 * Runs the dialogue and cut-scene UI as a singleton: Init sets Instance, instantiates both UI
 * prefabs under the UI root and scales their labels for the current language. One-off messages,
 * plain or yes/no, run in ShowMessageCoroutine. Table-driven events advance by one EventProcess
 * call at a time from the caller, and Update lets a back key end the cancellable ones. Cut scenes
 * fade pages in and out until input or skip, then invoke a level-move callback. The eventStart
 * flag is shared by these flows, and a separate typewriter coroutine reveals label text using
 * inline speed and colour tags.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class DialogueManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector and only exposed read-only through ActiveWheel.
    /// </summary>
    [SerializeField] private ActiveWheel _activeWheel = null;
    public ActiveWheel ActiveWheel
    {
        get
        {
            return _activeWheel;
        }
    }
    //glboal
    public uiDialogue _uiDialogue = null;



    /// <summary>
    /// True only while ShowAniTextCoroutine is in DOING; READY and END both give false.
    /// </summary>
    public bool CheckWaitShowTextAni()
    {
        if (eWaitShowTextAni == E_ShowTextAniState.DOING)
        { return true; }
        return false;
    }
    /// <summary>
    /// GetComponent gives null when the object has no DialogueManager, leaving Instance null.
    /// </summary>
    static private void Load(GameObject go)
    {
        instance_ = go.GetComponent<DialogueManager>();
    }
    //=============================
    //FUNCTION
    //=============================

    public void Init()
    {
        // Registers the singleton before anything can return early, so Instance is set even if a
        // prefab step below fails.
        Load(this.gameObject);
        if (uiRoot == null)
        {
            // Only searched for by name when nothing was assigned in the Inspector.
            uiRoot = GameObject.Find("UIRoot");
        }


        goDialogueUi = Instantiate(Resources.Load<GameObject>("Prefab/UI/DialogueUi"));
        goCutSceneUi = Instantiate(Resources.Load<GameObject>("Prefab/UI/CutSceneUi"));

        if (goDialogueUi == null)
        {
            Utility.LogError("Prefab/UI/DialogueUi not Found");
            return;
        }
        if (goCutSceneUi == null)
        {
            Utility.LogError("Prefab/UI/CutSceneUi not Found");
            return;
        }


        // Renamed so the clones do not carry Unity's "(Clone)" suffix.
        goDialogueUi.name = "DialogueUi";
        goCutSceneUi.name = "CutSceneUi";


        goDialogueUi.transform.parent = uiRoot.transform;
        goCutSceneUi.transform.parent = uiRoot.transform;
        // The dialogue box sits 328 units below the root's origin and 30 units toward negative z;
        // the cut scene UI is centred.
        goDialogueUi.transform.localPosition = new Vector3(0.0f, -328.0f, -30.0f);
        goCutSceneUi.transform.localPosition = Vector3.zero;


        _uiDialogue = goDialogueUi.GetComponent<uiDialogue>();
        cutSceneScript = goCutSceneUi.GetComponent<uiCutSceneDialogue>();



        if (_uiDialogue == null)
        {
            Utility.LogError("Not Found uiDialogue");
            return;
        }
        // The box starts inactive; EventStart calls Show on it when an event begins.
        _uiDialogue.gameObject.SetActive(false);
        // Runs after both components are looked up; it needs both and logs an error otherwise.
        SettingFontSize();

        return;
    }
    /// <summary>
    /// Font size is applied as transform scale, not font size: Korean and Russian use their own
    /// title and content values and every other language uses the English pair. Each label gets the
    /// value on x and y, with z kept at 1.
    /// </summary>
    void SettingFontSize()
    {
        float nowTitleFontSize = 1.0f;
        float nowContentFontSize = 1.0f;
        if (ApplicationManager.forceLanguege == ApplicationManager.E_Languege.Korean)
        {
            nowTitleFontSize = SettingManager.FontSizeInstance.KorSizeTitleText;
            nowContentFontSize = SettingManager.FontSizeInstance.KorSizeContentText;
        }
        else if (ApplicationManager.forceLanguege == ApplicationManager.E_Languege.Russian)
        {
            nowTitleFontSize = SettingManager.FontSizeInstance.RsnSizeTitleText;
            nowContentFontSize = SettingManager.FontSizeInstance.RsnSizeContentText;
        }
        else
        {
            nowTitleFontSize = SettingManager.FontSizeInstance.EngSizeTitleText;
            nowContentFontSize = SettingManager.FontSizeInstance.EngSizeContentText;
        }

        // These checks come after the sizes are chosen, so nothing is scaled unless both UIs are
        // present.
        if (_uiDialogue == null)
        {
            Utility.LogError("Not Found uiDialogue");
            return;
        }
        if (cutSceneScript == null)
        {
            Utility.LogError("Not Found cutSceneScript");
            return;
        }
        _uiDialogue.nameLabel.transform.localScale = new Vector3(nowTitleFontSize, nowTitleFontSize, 1.0f);
        _uiDialogue.text1Label.transform.localScale = new Vector3(nowContentFontSize, nowContentFontSize, 1.0f);
        _uiDialogue.text2Label.transform.localScale = new Vector3(nowContentFontSize, nowContentFontSize, 1.0f);
        cutSceneScript.nameLabel.transform.localScale = new Vector3(nowTitleFontSize, nowTitleFontSize, 1.0f);
        cutSceneScript.textLabel.transform.localScale = new Vector3(nowContentFontSize, nowContentFontSize, 1.0f);

    }

    /// <summary>
    /// Leaves both select callbacks null, so the coroutine runs in plain mode. endNotUiOpenMode is
    /// the UI-not-open state left behind once the message closes.
    /// </summary>
    public void ShowMessage(string text, MoveChar.NavigatorFunc startFunc, MoveChar.NavigatorFunc endFunc, bool endNotUiOpenMode = false)
    {
        if (_uiDialogue == null)
        {
            Utility.LogError("Not Found uiDialogue");
            return;
        }

        ShowMessageData tempShowMessageData = new ShowMessageData();
        tempShowMessageData.text = text;
        tempShowMessageData.startFunc = startFunc;
        tempShowMessageData.endFunc = endFunc;
        tempShowMessageData.selectFunc1 = null;
        tempShowMessageData.selectFunc2 = null;
        tempShowMessageData.endNotUiOpenMode = endNotUiOpenMode;

        // Started by name so HideMessage can stop it with StopCoroutine(string).
        StartCoroutine("ShowMessageCoroutine", tempShowMessageData);
    }
    /// <summary>
    /// Select mode needs both callbacks; if either is null the message is shown as a plain one.
    /// </summary>
    public void ShowYesNoMessage(string text, MoveChar.NavigatorFunc startFunc, MoveChar.NavigatorFunc endFunc, MoveChar.NavigatorFunc selectFunc1, MoveChar.NavigatorFunc selectFunc2, bool endNotUiOpenMode = false)
    {
        if (_uiDialogue == null)
        {
            Utility.LogError("Not Found uiDialogue");
            return;
        }

        ShowMessageData tempShowMessageData = new ShowMessageData();
        tempShowMessageData.text = text;
        tempShowMessageData.startFunc = startFunc;
        tempShowMessageData.endFunc = endFunc;
        tempShowMessageData.selectFunc1 = selectFunc1;
        tempShowMessageData.selectFunc2 = selectFunc2;
        tempShowMessageData.endNotUiOpenMode = endNotUiOpenMode;

        StartCoroutine("ShowMessageCoroutine", tempShowMessageData);
    }
    /// <summary>
    /// Stopping the coroutine skips its end section, so endFunc is not called. UI-not-open mode is
    /// always reset to false, whatever endNotUiOpenMode was.
    /// </summary>
    public void HideMessage()
    {
        StopCoroutine("ShowMessageCoroutine");
        Hide();

        eventStart = false;
        UiManager.Instance.SetUiNotOpenMode(false);
    }

    /// <summary>
    /// Sets eventStart, so Update can close the message with the back key if the dialogue allows
    /// cancelling, and blocks other UI. It then calls startFunc before the text appears.
    /// </summary>
    IEnumerator ShowMessageCoroutine(ShowMessageData showMessageData)
    {
        string text = showMessageData.text;
        MoveChar.NavigatorFunc startFunc = showMessageData.startFunc;
        MoveChar.NavigatorFunc endFunc = showMessageData.endFunc;
        eventStart = true;
        UiManager.Instance.SetUiNotOpenMode(true);
        bool isExit = false;

        // For example, selectFunc1 set and selectFunc2 null gives false, and both callbacks are
        // ignored.
        bool isSelectMode = (showMessageData.selectFunc1 != null) && (showMessageData.selectFunc2 != null);

        // Before Event

        if (startFunc != null)
        {
            startFunc();
        }

        if (isSelectMode)
        {
            _uiDialogue.ShowSelectYesNoMessage(text, showMessageData.selectFunc1, showMessageData.selectFunc2);
        }
        else
        {
            _uiDialogue.ShowMessage(text);
        }

        // Polls once per frame. Input is ignored while the dialogue reports its wait time. Confirm
        // is the interaction key or a left click, and in select mode up and down are handled in
        // the same frame as a confirm.
        while (!isExit)
        {
            if (!_uiDialogue.IsWaitInputTime())
            {
                if (SettingManager.PlayerInstance().OnInteractionKey(true) || Input.GetMouseButtonDown(0))
                {
                    isExit = true;
                }

                if (isSelectMode)
                {
                    if (SettingManager.PlayerInstance().OnUpKeyMenu(true))
                    {
                        _uiDialogue.ArrowUp();
                    }
                    if (SettingManager.PlayerInstance().OnDownKeyMenu(true))
                    {
                        _uiDialogue.ArrowDown();
                    }
                }
            }
            yield return null;
        }


        // EventSelect runs before endFunc, so whatever the selection triggers happens before the
        // end callback.
        if (isSelectMode)
        {
            _uiDialogue.EventSelect();
        }


        // After Event

        if (endFunc != null)
        {
            endFunc();
        }


        eventStart = false;
        _uiDialogue.Hide();
        // Passing true keeps other UI blocked after the message closes.
        UiManager.Instance.SetUiNotOpenMode(showMessageData.endNotUiOpenMode);
    }
    /// <summary>
    /// Seconds waited between revealed characters; a "[s-]" tag returns to this value.
    /// </summary>
    [SerializeField]
    private float defaultTextSpeed = 0.05f;

    /// <summary>
    /// READY before and after a reveal, DOING while ShowAniTextCoroutine runs.
    /// </summary>
    enum E_ShowTextAniState
    {
        READY,
        DOING,
        END,

    }
    E_ShowTextAniState eWaitShowTextAni = E_ShowTextAniState.READY;
    /// <summary>
    /// Resets the state only; a running reveal is not stopped.
    /// </summary>
    public void ShowAniTextInit()
    {
        eWaitShowTextAni = E_ShowTextAniState.READY;
    }
    /// <summary>
    /// Clears any skip request and restarts the reveal on this label. Stopping by name first keeps
    /// only one reveal running, and a label left mid-reveal keeps its partial text.
    /// </summary>
    public void ShowAniTextProcess(UILabel uLabel)
    {
        controlAniText = false;

        StopCoroutine("ShowAniTextCoroutine");
        StartCoroutine("ShowAniTextCoroutine", uLabel);
    }

    /// <summary>
    /// Returns false when it caught a reveal in progress and asked it to finish; returns true when
    /// nothing was typing. The state becomes READY at once, so a second call returns true even
    /// before the coroutine completes the text on its next step.
    /// </summary>
    public bool SkipAutoType()
    {
        if (CheckWaitShowTextAni())
        {
            controlAniText = true;
            eWaitShowTextAni = E_ShowTextAniState.READY;

            return false;
        }

        return true;
    }
    /// <summary>
    /// Read by the coroutine once per step.
    /// </summary>
    bool controlAniText = false;
    /// <summary>
    /// Only its length, eight, is used, as the width of a colour tag.
    /// </summary>
    const string colorFormat = "[FFFFFF]";
    const string speedFormat = "[s";
    /// <summary>
    /// Takes the label's current text as source and clears the label. Each step then appends one
    /// unit and waits defTextSpeed seconds. A unit is one character, a whole colour tag, or nothing
    /// for a speed tag, so markup never appears half-written.
    /// </summary>
    IEnumerator ShowAniTextCoroutine(UILabel showLabel)
    {
        float defTextSpeed = defaultTextSpeed;
        string defaultString = showLabel.text;
        // defaultString is kept for the skip path; textTemp is walked by the loop.
        textTemp = defaultString;
        showLabel.text = string.Empty;
        eWaitShowTextAni = E_ShowTextAniState.DOING;

        string textPlay = string.Empty;
        bool isColorCode = false;
        for (int i = 0; i < textTemp.Length; i++)
        {
            textPlay = textTemp[i].ToString();

            isColorCode = false;
            if (textPlay.Equals("[")) //string color 구별
            {
                // Speed Check
                if (i + 1 < textTemp.Length)
                {
                    // Speed tag: count is the distance from '[' to the first ']' after it. For
                    // "[s0.1]" at i = 0, count = 5 and "0.1" is parsed with invariant culture. i
                    // moves by 5, so the loop's increment lands just past ']'.
                    if (textTemp[i + 1].Equals('s'))
                    {
                        int count = 0;
                        for (int j = i + 1; j < textTemp.Length; j++)
                        {
                            if (textTemp[j].Equals(']'))
                            {
                                count = j - i;
                                break;
                            }
                        }

                        // With no ']' later in the text, count stays 0 and the '[' falls through
                        // to the colour check.
                        if (count != 0)
                        {
                            // "[s-]" returns to the default speed; i + 3 lands on its ']'.
                            if (textTemp.Substring(i, count + 1).Contains("[s-]"))
                            {
                                defTextSpeed = defaultTextSpeed;
                                Utility.Log("textSpeedChane defaultTextSpeed : " + defaultTextSpeed);
                                i = i + 3;
                            }
                            else
                            {

                                string checkSpeedFormat = textTemp.Substring(i + 2, count - 2);
                                float speedValue = 0.0f;
                                // If parsing fails, i is not moved but the '[' is still dropped,
                                // so for "[sx]" the characters "sx]" are revealed one by one
                                // afterward.
                                if (float.TryParse(checkSpeedFormat, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out speedValue))
                                {
                                    defTextSpeed = speedValue;
                                    Utility.Log("textSpeedChane TextSpeed : " + speedValue);
                                    i = i + count;
                                }
                            }
                            textPlay = string.Empty;
                            isColorCode = true;
                        }
                    }

                }


                // isColorCode is true here only when a speed tag was handled, which skips the
                // colour check.
                if (isColorCode == false)
                {
                    // A colour tag is taken as eight characters like "[FFFFFF]", or as the
                    // characters left where fewer remain, so a closing "[-]" near the end is whole.
                    int colorIndex = Mathf.Min(i + colorFormat.Length, textTemp.Length) - 1;
                    string checkColorFormat = string.Empty;
                    if (colorIndex < textTemp.Length)
                    {
                        // For "[FF0000]abc" at i = 0, colorIndex is 7 and the window is
                        // "[FF0000]". Near the end the window shrinks to what remains, for example
                        // "[-]".
                        checkColorFormat = textTemp.Substring(i, colorIndex - i + 1);
                        // "[-]" closes a colour. Only three characters are consumed, even though
                        // up to eight were inspected.
                        if (checkColorFormat.Contains("-]"))
                        {
                            textPlay = "[-]";
                            i += 2;
                        }
                        else if (checkColorFormat.Contains("]"))
                        {
                            // The window is appended as is and seven characters are skipped, so
                            // for "[b]text" all eight characters appear in one step.
                            textPlay = checkColorFormat;
                            i += (colorFormat.Length - 1);
                        }
                    }
                }
            }

            // Set by SkipAutoType. The full text, without its speed tags, is shown at once and the
            // coroutine stops before the next wait.
            if (controlAniText)
            {
                showLabel.text = string.Empty;
                // Removes "[s-]" and tags of the form "[s" followed by digits and dots; colour
                // tags stay. For example, "[s0.2]Hi" becomes "Hi".
                showLabel.text = System.Text.RegularExpressions.Regex.Replace(defaultString, @"\[s(-|[0-9.]+)\]", string.Empty);
                StopCoroutine("ShowAniTextCoroutine");
            }
            else
            {
                showLabel.text = showLabel.text + textPlay;
            }

            // Uses the speed current after this step, so a speed tag sets the wait that follows
            // it, even though that step appended nothing.
            yield return new WaitForSeconds(defTextSpeed);
        }

        // Reached after the last character when no skip stopped the coroutine.
        eWaitShowTextAni = E_ShowTextAniState.READY;
    }
    /// <summary>
    /// Null until Init runs Load.
    /// </summary>
    static DialogueManager instance_ = null;
    public static DialogueManager Instance { get { return instance_; } }
    string textTemp = "";

    #region 이벤트 실행

    /// <summary>
    /// eventStart is true while an event or message is open and is shared by every flow above.
    /// eventDoing holds ShowDialogue's last result, meaning lines remain.
    /// </summary>
    bool eventStart = false;
    bool eventDoing = false;
    #region 대화창
    /// <summary>
    /// 이벤트를 실행합니다.
    ///
    /// 종료될경우 false 리턴
    /// </summary>
    public bool EventProcess(string[] rowIds_, bool isFadeEvent)
    {
        // Meant to be called repeatedly: the first call starts the event, and each later call
        // outside the wait time forwards input and advances. It returns true while running, and
        // false when the event ends or the arguments or UI are missing.
        if (rowIds_ == null)
        {
            Utility.LogError("rowIds NUll");
            return false;
        }

        // Gives false without starting anything, the same as an ended event.
        if (_uiDialogue == null)
        {
            return false;
        }

        if (!eventStart)
        {
            // 이벤트 시작

            EventStart(rowIds_);
        }

        // Returning true keeps the caller calling until input is accepted again.
        if (_uiDialogue.IsWaitInputTime())
        {
            // 입력을 처리할수 없다면
            return true;
        }

        // Called on every call that gets past the wait check, before the event state is decided.
        _uiDialogue.InputEvent(isFadeEvent);

        // On the last line ShowDialogue returns false and this call still returns true. The next
        // accepted call takes the else branch, ends the event and returns false.
        if (eventDoing)
        {
            // 이벤트 진행중이면

            eventDoing = _uiDialogue.ShowDialogue();
            return true;
        }
        else
        {
            // 이벤트 끝

            if (eventStart && !eventDoing)
            {
                EventEnd();
            }
            // 이벤트가 끝났다

            return false;
        }
    }

    /// <summary>
    /// 이벤트 시작.
    /// </summary>
    private void EventStart(string[] rowIds)
    {
        // A no-op when an event is open. Show runs before SetInit receives the row ids.
        if (!eventStart)
        {
            eventStart = true;
            eventDoing = true;

            _uiDialogue.Show();
            _uiDialogue.SetInit(rowIds);
        }
    }

    /// <summary>
    /// 이벤트 종료.
    /// </summary>
    public void EventEnd()
    {
        // Only eventStart is reset; eventDoing keeps its value until the next EventStart sets it.
        if (!eventStart)
        { return; }


        Hide();
        eventStart = false;
    }
    /// <summary>
    /// 대화창을 감춥니다.
    /// </summary>
    private void Hide()
    {
        Utility.Log("Hide Dialogue!!");

        // 대화창을 감춥니다.
        _uiDialogue.Hide();
    }



    /// <summary>
    /// Only acts when an event or message is open: it ends it and returns the player to MOVE state.
    /// </summary>
    public void ForceHide()
    {
        if (eventStart == true)
        {
            if (_uiDialogue == null)
            {
                return;
            }
            EventEnd();

            MoveChar player = MoveChar.FindPlayer();
            if (player != null)
            {
                player.SetStateMode(MoveChar.ESTATE_MODE.MOVE);
            }
        }
    }
    #endregion

    #endregion
    //=============================
    //UNITY EVENT
    //=============================
    void Update()
    {
        // Back-key cancel for open events. It is skipped while the vending machine UI is open or
        // the dialogue reports it cannot be cancelled, and it has the same effect as ForceHide.
        if (eventStart)
        {
            if (_uiDialogue == null)
            {
                return;
            }
            if (UiManager.Instance.isOpenVendingMachine())
            {
                return;
            }

            if (_uiDialogue.CheckCancelPossible() == false)
            {
                // 취소 불가능 타입의 대화창
                return;
            }
            if (SettingManager.PlayerInstance().OnEventBackKey(true))
            {
                EventEnd();
                MoveChar player = MoveChar.FindPlayer();
                if (player != null)
                {
                    player.SetStateMode(MoveChar.ESTATE_MODE.MOVE);
                }
            }
        }
    }

    /// <summary>
    /// Forwards straight to the dialogue's selection arrow with no null or state check.
    /// </summary>
    public void DiaLogueSelectUp()
    {
        _uiDialogue.ArrowUp();
    }
    public void DiaLogueSelectDown()
    {
        _uiDialogue.ArrowDown();
    }


    /// <summary>
    /// Bundles the coroutine's arguments, since StartCoroutine(string, object) passes only one
    /// value.
    /// </summary>
    private class ShowMessageData
    {
        public string text;
        public KeyCode keyCode;
        public MoveChar.NavigatorFunc startFunc;
        public MoveChar.NavigatorFunc endFunc;

        //For Select Function. If null, Normal Mode. 
        public MoveChar.NavigatorFunc selectFunc1;
        public MoveChar.NavigatorFunc selectFunc2;
        public bool endNotUiOpenMode;
    }

    public delegate void CutSceneMoveLevelFunc();

    public uiCutSceneDialogue cutSceneScript;
    /// <summary>
    /// Set by each CutScene call and invoked when the cut scene ends or is skipped.
    /// </summary>
    CutSceneMoveLevelFunc moveSceneFunc_ = null;
    [SerializeField]
    private GameObject goDialogueUi = null;
    [SerializeField]
    private GameObject goCutSceneUi = null;
    [SerializeField]
    private GameObject uiRoot = null;
    /// <summary>
    /// Wait per fade-out step. The fade has 13 steps (alpha 0 to 96 by 8), so the default gives
    /// about 0.13 s plus frame timing.
    /// </summary>
    [SerializeField]
    private float defaultCutSceneFadeOutTime = 0.01f;

    /// <summary>
    /// When the cut-scene UI is missing, the callback runs at once so the level flow still
    /// continues.
    /// </summary>
    public void CutScene(string cutSceneId, CutSceneMoveLevelFunc moveSceneFunc)
    {
        moveSceneFunc_ = moveSceneFunc;

        if (cutSceneScript == null)
        {
            Utility.LogError("Not Found cutSceneScript");
            if (moveSceneFunc_ != null)
            {
                moveSceneFunc_();
            }
            return;
        }

        StartCoroutine("CutSceneCourtine", cutSceneId);
    }
    /// <summary>
    /// Stops effects and background music and turns on UI camera mode if a first action exists. It
    /// then plays pages until none remain or skip is pressed, and finally restores audio, camera
    /// and the player's listener before calling moveSceneFunc_.
    /// </summary>
    IEnumerator CutSceneCourtine(string cutSceneId)
    {
        cutSceneScript.Init(cutSceneId);
        AudioManager.Instance.StopAllEffectBgm();

        bool isExit = false;
        bool checkNexAction = cutSceneScript.CheckNextAction();

        SceneManagerComa.Instance.UiCameraModeOn(checkNexAction);
        cutSceneScript.FadeInOutAlpha(255);

        // The player's audio listener is off for the cut scene and turned back on at the end.
        MoveChar moveChar = MoveChar.FindPlayer();
        if (moveChar != null)
        {
            moveChar.SetAudioListenerEnable(false);
        }

        while (!isExit)
        {
            // Each page fades alpha from 100 to 0 in steps of 4, that is 26 steps of 0.01 s. The
            // text appears after the sixth step (100, 96, 92, 88, 84, 80), and the arrow after the
            // fade.
            if (cutSceneScript.CheckNextAction()==true)
            {
                cutSceneScript.ShowInit();
                cutSceneScript.ShowTexture();

                bool textActive = false;
                for (int i = 100; i >= 0; i -= 4)
                {
                    cutSceneScript.FadeInOutAlpha(i);
                    yield return new WaitForSeconds(0.01f);
                    if (i <= 80 && textActive == false)
                    {
                        textActive = true;
                        cutSceneScript.ShowText();
                        // Called once per page here, and in a loop by the skip branch below until
                        // CheckNextAction is false.
                        cutSceneScript.CompleteAction();
                    }
                }
                cutSceneScript.ShowArrow();
            }
            else
            {
                isExit = true;
                break;
            }

            bool nextEvent = false;
            // Polls every 0.01 s. A click or the interaction key plays the tap sound and fades out
            // before the next page. The skip button is checked in the same pass.
            while (nextEvent == false)
            {
                yield return new WaitForSeconds(0.01f);

                if (Input.GetMouseButtonDown(0)|| SettingManager.PlayerInstance().OnInteractionKey(true))
                {
                    nextEvent = true;
                    if (AudioManager.Instance != null)
                    {
                        AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.TAP);
                    }

                    for (int i = 0; i <= 100; i += 8)
                    {
                        cutSceneScript.FadeInOutAlpha(i);
                        yield return new WaitForSeconds(defaultCutSceneFadeOutTime);
                    }
                }

                // Completes every remaining action, so the outer loop ends through isExit.
                if (cutSceneScript.InputSkipBtn())
                {
                    isExit = true;
                    while (cutSceneScript.CheckNextAction())
                    {
                        cutSceneScript.CompleteAction();
                    }
                    nextEvent = true;
                }


            }

        }


        // Cut Scene 종료.
        cutSceneScript.Hide();
        // Teardown order: camera mode off, music back on, listener on, then the callback.
        SceneManagerComa.Instance.UiCameraModeOn(false);
        AudioManager.Instance.PlayAllEffectBgm();

        if (moveChar != null)
        {
            moveChar.SetAudioListenerEnable(true);
        }

        if (moveSceneFunc_ != null)
        {
            moveSceneFunc_();
        }

        yield return new WaitForSeconds(0.0f);

    }
    /// <summary>
    /// Stops the cut-scene coroutine and does the teardown directly: one CompleteAction, hide,
    /// camera mode off, music on, then the callback.
    /// </summary>
    void SkipCutSceneEvent()
    {
        if (cutSceneScript == null)
        {
            return;
        }

        StopCoroutine("CutSceneCourtine");
        cutSceneScript.CompleteAction();
        cutSceneScript.Hide();
        SceneManagerComa.Instance.UiCameraModeOn(false);
        AudioManager.Instance.PlayAllEffectBgm();


        if (moveSceneFunc_ != null)
        {
            moveSceneFunc_();
        }
    }
}
