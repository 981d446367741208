/*
 * Drives five main game menu buttons: note, bag, map, vision and tutorial. Init fills btnArray,
 * indexed by the enum values, and adds a press-scale tween to each button. AllActiveButton tints
 * every button, then darkens and disables each one whose unlocking quest QuestManager reports as
 * not cleared. ActiveButton uses it to gray all buttons and whiten one. The OnClick handlers
 * forward presses to UiManager.
 */
using System;
using UnityEngine;

public class MainGameUIButtonHandler : MonoBehaviour
{
    #region variable

    /// <summary>
    /// Values 0 to 4 index btnArray. E_SELECTED_NONE means no button is highlighted.
    /// </summary>
    public enum ENUM_SelectedButton
    {
        E_SELECTED_NONE = -1,
        E_SELECTED_NOTE = 0,
        E_SELECTED_BAG,
        E_SELECTED_MAP,
        E_SELECTED_VISION,
        E_SELECTED_TUTORIAL,
    }

    private const float m_fOrginScale = 1.0f;
    private const float m_fChangeScale = 1.3f;
    /// <summary>
    /// Tint for locked buttons, darker than the gray used for buttons that are only inactive.
    /// </summary>
    private Color darkGray = new Color(36.0f / 255.0f, 36.0f / 255.0f, 36.0f / 255.0f);
    [SerializeField]
    private GameObject NoteObject;
    [SerializeField]
    private GameObject BagObject;
    [SerializeField]
    private GameObject MapObject;
    [SerializeField]
    private GameObject VisionObject;
    [SerializeField]
    private GameObject TutorialObject;

    /// <summary>
    /// Built lazily. The public methods call Init first if Start has not run yet.
    /// </summary>
    private GameObject[] btnArray = null;

    #endregion

    #region Func.Default

    private void Start()
    {
        if (btnArray == null)
        {
            Init();
        }
    }

    #endregion

    #region Btn

    private void Init()
    {
        // The length 5 matches enum values 0 to 4.
        btnArray = new GameObject[5];
        btnArray[(int)ENUM_SelectedButton.E_SELECTED_NOTE] = NoteObject;
        btnArray[(int)ENUM_SelectedButton.E_SELECTED_BAG] = BagObject;
        btnArray[(int)ENUM_SelectedButton.E_SELECTED_MAP] = MapObject;
        btnArray[(int)ENUM_SelectedButton.E_SELECTED_VISION] = VisionObject;
        btnArray[(int)ENUM_SelectedButton.E_SELECTED_TUTORIAL] = TutorialObject;

        for (int i = 0; i < btnArray.Length; i++)
        {
            if (btnArray[i] == null)
            {
                Utility.LogError("Btn Array Error : " + i);
                continue;
            }

            // A missing button is logged and skipped. The others get a tween that scales them to
            // 1.3 while pressed.
            UIButtonScale scale = btnArray[i].AddComponent<UIButtonScale>();
            {
                scale.tweenTarget = btnArray[i].transform;
                scale.pressed = new Vector3(m_fChangeScale, m_fChangeScale, m_fChangeScale);
            }
        }
    }

    public void AllActiveButton(bool isActive)
    {
        if (btnArray == null)
        {
            Init();
        }

        UISprite sprite = null;
        // Each button that has a sprite gets its click message re-enabled first, so the quest
        // checks below decide which buttons stay locked.
        for (int i = 0; i < btnArray.Length; i++)
        {
            sprite = btnArray[i].GetComponentInChildren<UISprite>();
            if (sprite != null)
            {
                sprite.color = isActive ? Color.white : Color.gray;
                btnArray[i].GetComponent<UIButtonMessage>().enabled = true;
            }
        }

        // Note, tutorial, map and bag each stay dark gray and unclickable until their quest is
        // cleared; vision has no such check.
        if (!QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetNoteNFlash))
        {
            sprite = btnArray[(int)ENUM_SelectedButton.E_SELECTED_NOTE].GetComponentInChildren<UISprite>();
            if (sprite != null)
            {
                sprite.color = darkGray;
            }

            btnArray[(int)ENUM_SelectedButton.E_SELECTED_NOTE].GetComponent<UIButtonMessage>().enabled = false;
        }

        if (!QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetTutorial))
        {
            sprite = btnArray[(int)ENUM_SelectedButton.E_SELECTED_TUTORIAL].GetComponentInChildren<UISprite>();
            if (sprite != null)
            {
                sprite.color = darkGray;
            }

            btnArray[(int)ENUM_SelectedButton.E_SELECTED_TUTORIAL].GetComponent<UIButtonMessage>().enabled = false;
        }

        if (!QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetMap))
        {
            sprite = btnArray[(int)ENUM_SelectedButton.E_SELECTED_MAP].GetComponentInChildren<UISprite>();
            if (sprite != null)
            {
                sprite.color = darkGray;
            }

            btnArray[(int)ENUM_SelectedButton.E_SELECTED_MAP].GetComponent<UIButtonMessage>().enabled = false;
        }

        if (!QuestManager.Instance.IsClearQuest(SettingManager.QuestDefineInstance.GetBag))
        {
            sprite = btnArray[(int)ENUM_SelectedButton.E_SELECTED_BAG].GetComponentInChildren<UISprite>();
            if (sprite != null)
            {
                sprite.color = darkGray;
            }

            btnArray[(int)ENUM_SelectedButton.E_SELECTED_BAG].GetComponent<UIButtonMessage>().enabled = false;
        }
    }

    public void ActiveButton(ENUM_SelectedButton eSelectedBtn)
    {
        if (btnArray == null)
        {
            Init();
        }

        // Grays every button first, so only the selected one ends up white. A locked selection
        // turns white, but its click message stays disabled.
        AllActiveButton(false);

        UISprite sprite = null;
        if (eSelectedBtn == ENUM_SelectedButton.E_SELECTED_NONE)
        {
            return;
        }

        sprite = btnArray[(int)eSelectedBtn].GetComponentInChildren<UISprite>();
        if (sprite != null)
        {
            sprite.color = Color.white;
        }
    }

    #endregion

    #region OnClick

    /// <summary>
    /// Each click handler logs an error and stops when UiManager has no instance.
    /// </summary>
    private void OnClickNote()
    {
        if (UiManager.Instance == null)
        {
            Utility.LogError("OnClickNote fail / UiManager.Instance == null");
            return;
        }

        UiManager.Instance.ClickNote();
    }

    private void OnClickTutorial()
    {
        if (UiManager.Instance == null)
        {
            Utility.LogError("OnClickNote fail / UiManager.Instance == null");
            return;
        }

        UiManager.Instance.ClickTutorial();
    }

    private void OnClickBag()
    {
        if (UiManager.Instance == null)
        {
            Utility.LogError("OnClickBag fail / UiManager.Instance == null");
            return;
        }

        UiManager.Instance.ClickBag();
    }

    private void OnClickMap()
    {
        if (UiManager.Instance == null)
        {
            Utility.LogError("OnClickMap fail / UiManager.Instance == null");
            return;
        }

        UiManager.Instance.ClickMap();
    }

    private void OnClickVision()
    {
        if (UiManager.Instance == null)
        {
            Utility.LogError("OnClickVision fail / UiManager.Instance == null");
            return;
        }

        UiManager.Instance.ClickVision();
    }

    #endregion
}
