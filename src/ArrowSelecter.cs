/*
 * Runs the title screen. On the first view it fades two intro pages in and out, waits on a
 * press-to-start page, and then shows the main menu; on later views it goes straight to the menu.
 * The current menu choice is held by which of the five arrow objects is active, and keyboard input
 * (ArrowUp, ArrowDown, ArrowSelect) and pointer input (ArrowHover) both read or rewrite that
 * choice through setActive and getActiveObject. isControlPossible stays false until the menu is
 * shown, and it is cleared again while a Load, Album or Option window is open; that window's end
 * event sets it back.
 */
using UnityEngine;
using System.Collections;

public class ArrowSelecter : MonoBehaviour
{
    /// <summary>
    /// Alpha step applied every 0.05 s in OpenCoroutine. With 0.02, a fade from 0.1 to 1.0 takes
    /// about 45 steps, roughly 2.25 s.
    /// </summary>
    [SerializeField] private float siFadeAddValue = 0.02f;

    public GameObject New_Arrow;
    public GameObject Load_Arrow;
    public GameObject Ach_Arrow;
    public GameObject Option_Arrow;
    public GameObject Exit_Arrow;

    [SerializeField]
    GameObject goButtonRoot;
    /// <summary>
    /// setActive indexes goButtons by EArrow value, so the entries must be in the order New, Load,
    /// Ach, Option, Exit, and there must be at least five of them.
    /// </summary>
    [SerializeField]
    GameObject[] goButtons;
    [SerializeField]
    GameObject goSelectedRoot;

    [SerializeField] GameObject goMainUi;
    [SerializeField] GameObject goSiPageUi;
    [SerializeField] GameObject goSi2PageUi;
    [SerializeField] GameObject goEnterUi;
    [SerializeField] UITexture uiTextureBG;

    [SerializeField] AudioClip siPageSound;
    [SerializeField] UILabel versionLabel;
    [SerializeField] UILabel pressToStartLabel;

    BoxCollider[] boxColliderArray;

    AnimatedAlpha animatedAlphaSiPage;
    AnimatedAlpha animatedAlphaSi2Page;

    enum E_WindosState
    {
        SI_PAGE = 0,
        ENTER_PAGE,
        MAIN_PAGE,
    }

    /// <summary>
    /// Values 0 to 4 double as indices into goButtons and are the range ArrowUp and ArrowDown wrap
    /// within; eNone (-1) means no arrow is shown.
    /// </summary>
    enum EArrow
    {
        eNone = -1,
        eNewArrow = 0,
        eLoadArrow,
        eAchArrow,
        eOptionArrow,
        eExitArrow
    };

    void Start()
    {
        // Colliders start disabled so the buttons cannot be clicked during the intro;
        // ActiveButtonBoxCollider turns them on after the menu appears.
        boxColliderArray = new BoxCollider[goButtons.Length];

        for (int i = 0; i < goButtons.Length; i++)
        {
            boxColliderArray[i] = goButtons[i].GetComponentInChildren<BoxCollider>();

            if (boxColliderArray[i] != null)
            {
                boxColliderArray[i].enabled = false;
            }
        }

        goMainUi.SetActive(false);
        goEnterUi.SetActive(false);    
        goSiPageUi.SetActive(false);

        DataManager.Instance.SettingFirstChangeBg();
        SetUiTextureBg(DataManager.Instance.GetMainPageBgName());

        isControlPossible = false;

        // The static flag is cleared before the intro starts, so later loads of this screen skip
        // straight to MainPageOn.
        if (ApplicationManager.isFirstViewSiPage == true)
        {
            ApplicationManager.isFirstViewSiPage = false;

            StartCoroutine(OpenCoroutine());
        }
        else
        {
            MainPageOn();
        }

        versionLabel.gameObject.SetActive(true);
        versionLabel.text = "Ver " + GameObject.FindObjectOfType<ApplicationManager>().versionString;

        InputManager.Instance.OnInputChange += OnInputChange;

        if(InputManager.Instance.isPad())
            pressToStartLabel.text = "Press 'A' Key to Start";
        else
            pressToStartLabel.text = "Press 'E' Key to Start";
    }

    void OnDestroy()
    {
        InputManager.Instance.OnInputChange -= OnInputChange;
    }

    /// <summary>
    /// The passed input value is not used; the label text is chosen again from InputManager.isPad.
    /// </summary>
    void OnInputChange(InputManager.T_INPUT input)
    {
        if (InputManager.Instance.isPad())
            pressToStartLabel.text = "Press 'A' Key to Start";
        else
            pressToStartLabel.text = "Press 'E' Key to Start";
    }

    /// <summary>
    /// Each fade loop adds or subtracts siFadeAddValue every 0.05 s and ends once alpha crosses 1.0
    /// or 0. Both page alphas are preset to 0.1, so the second page fades in from 0.1 after the
    /// first has faded out.
    /// </summary>
    IEnumerator OpenCoroutine()
    {
        goSiPageUi.SetActive(true);

        animatedAlphaSiPage = goSiPageUi.GetComponentInChildren<AnimatedAlpha>();
        animatedAlphaSi2Page = goSi2PageUi.GetComponentInChildren<AnimatedAlpha>();

        if (siPageSound != null)
            AudioManager.Instance.Play2dEffect(siPageSound);

        //start
        animatedAlphaSiPage.alpha = 0.1f;
        animatedAlphaSi2Page.alpha = 0.1f;

        bool isExit = false;
        while (isExit == false)
        {
            yield return new WaitForSeconds(0.05f);
            animatedAlphaSiPage.alpha += siFadeAddValue;

            if (animatedAlphaSiPage.alpha >= 1.0f)
            {
                isExit = true;
            }
        }

        yield return new WaitForSeconds(1.0f);

        isExit = false;
        while (isExit == false)
        {
            yield return new WaitForSeconds(0.05f);
            animatedAlphaSiPage.alpha -= siFadeAddValue;

            // Once alpha drops below 0.03, the next page is swapped in while this loop keeps
            // running down to zero; the repeated SetActive calls on later ticks change nothing.
            if (animatedAlphaSiPage.alpha < 0.03f)
            {
                goSi2PageUi.SetActive(true);
                goSiPageUi.SetActive(false);
            }

            if (animatedAlphaSiPage.alpha <= 0)
            {
                isExit = true;
            }
        }

        isExit = false;
        while (isExit == false)
        {
            yield return new WaitForSeconds(0.05f);
            animatedAlphaSi2Page.alpha += siFadeAddValue;

            if (animatedAlphaSi2Page.alpha >= 1.0f)
            {
                isExit = true;
            }
        }

        isExit = false;
        while (isExit == false)
        {
            yield return new WaitForSeconds(0.05f);
            animatedAlphaSi2Page.alpha -= siFadeAddValue;

            if (animatedAlphaSi2Page.alpha < 0.03f)
            {
                goEnterUi.SetActive(true);
                goSi2PageUi.SetActive(false);
            }

            if (animatedAlphaSi2Page.alpha <= 0)
            {
                isExit = true;
            }
        }

        isExit = false;

        AudioManager.Instance.Play2dBGM("BGM1", 0);

        // Polls every 0.01 s until the interaction key or the left mouse button is pressed; there
        // is no timeout.
        while (isExit == false)
        {      
            yield return new WaitForSeconds(0.01f);

            if (SettingManager.PlayerInstance().OnInteractionKey(true) == true
                || Input.GetMouseButtonDown(0) == true)
            {              
                isExit = true;
            }
        }

        yield return new WaitForSeconds(0.01f);

        goEnterUi.SetActive(false);
        MainPageOn();
    }

    /// <summary>
    /// Enables the colliders 0.5 s after MainPageOn, so the buttons respond only after that delay.
    /// </summary>
    IEnumerator ActiveButtonBoxCollider()
    {
        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < goButtons.Length; i++)
        {
            if (boxColliderArray[i] != null)
            {
                boxColliderArray[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// Shows the menu with New selected. setActiveAll hides every arrow and grays every button
    /// sprite, then setActive shows the New arrow and turns its button white.
    /// </summary>
    void MainPageOn()
    {
        goMainUi.SetActive(true);
        setActiveAll(false);
        SelectedArrow = EArrow.eNewArrow;
        setActiveAll(false);
        setActive(SelectedArrow, true);

        isControlPossible = true;

        if (ApplicationManager.isFirstViewSiPage == false)
        {
            AudioManager.Instance.Play2dBGM("BGM1", 0);
        }

        StartCoroutine(ActiveButtonBoxCollider());
    }

    public bool IsButtonControlPossible()
    {
        return isControlPossible;
    }

    bool isControlPossible= true;

    EArrow SelectedArrow;

    /// <summary>
    /// Starts from the arrow that is actually shown, not from the SelectedArrow field. Example: New
    /// (0) minus one gives -1, which wraps to Exit. With no arrow shown, eNone (-1) becomes -2 and
    /// also wraps to Exit.
    /// </summary>
    public void ArrowUp()
    {
        SelectedArrow = getActiveObject();
        SelectedArrow--;
        if ((int)SelectedArrow < 0)
        {
            SelectedArrow = EArrow.eExitArrow;
        }

        setActiveAll(false);
        setActive(SelectedArrow, true);

        AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.TAP);
    }

    /// <summary>
    /// Example: Exit (4) plus one gives 5, which wraps to New. With no arrow shown, eNone (-1)
    /// becomes 0, which is New.
    /// </summary>
    public void ArrowDown()
    {
        SelectedArrow = getActiveObject();
        SelectedArrow++;
        if ((int)SelectedArrow > (int)EArrow.eExitArrow)
        {
            SelectedArrow = EArrow.eNewArrow;
        }

        setActiveAll(false);
        setActive(SelectedArrow, true);

        AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.TAP);
    }

    /// <summary>
    /// Shows or hides the button row and the selection markers together; a null root is skipped.
    /// </summary>
    void ActiveButton(bool isActive)
    {
        if (goButtonRoot != null)
        {
            goButtonRoot.SetActive(isActive);
        }

        if (goSelectedRoot != null)
        {
            goSelectedRoot.SetActive(isActive);
        }
    }

    /// <summary>
    /// isControlPossible is not set back here, so control stays off after the scene change is
    /// requested.
    /// </summary>
    public void OnGameStart()
    {
        SceneManagerComa.Instance.GameStart();

        isControlPossible = false;

        if (goMainUi != null)
        {
            goMainUi.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the menu and locks control until the save window's end event runs. If LoadOn returns
    /// null, no callback is registered, and the menu stays hidden with control off; OnAlbumUI and
    /// OnOptionUI follow the same pattern.
    /// </summary>
    public void OnLoadUI()
    {
        ActiveButton(false);

        isControlPossible = false;

        SaveUiManager saveUiManager = UiManager.Instance.LoadOn();

        if (saveUiManager != null)
        {
            saveUiManager.SetEndEvent(delegate ()
            {
                ActiveButton(true);
                isControlPossible = true;
            });
        }
    }

    public void OnAlbumUI()
    {
        ActiveButton(false);
        isControlPossible = false;
        AlbumUIManager albumUIManager = UiManager.Instance.AlbumUiOn();

        if (albumUIManager != null)
        {
            albumUIManager.SetEndEvent(delegate ()
            {
                ActiveButton(true);
                isControlPossible = true;
            });
        }
    }

    public void OnOptionUI()
    {
        ActiveButton(false);
        isControlPossible = false;
        OptionUiManager optionUiManager = UiManager.Instance.OptionUiOn();

        if (optionUiManager != null)
        {
            optionUiManager.SetEndEvent(delegate ()
            {
                ActiveButton(true);
                isControlPossible = true;
            });
        }
    }

    public void OnGameQuit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Acts on whichever arrow object is shown. When none is shown, getActiveObject returns eNone,
    /// no case matches, and nothing happens.
    /// </summary>
    public void ArrowSelect()
    {
        SelectedArrow = getActiveObject();
        switch (SelectedArrow)
        {
            case EArrow.eNewArrow:
                OnGameStart();
                Debug.Log("eNewArrow ArrowSelect");
                break;
            case EArrow.eLoadArrow:
                OnLoadUI();
                Debug.Log("eLoadArrow ArrowSelect");
                break;
            case EArrow.eAchArrow:
                OnAlbumUI();
                Debug.Log("eAchArrow ArrowSelect");
                break;
            case EArrow.eOptionArrow:
                OnOptionUI();
                Debug.Log("eOptionArrow ArrowSelect");
                break;
            case EArrow.eExitArrow:
                OnGameQuit();
                Debug.Log("eExitArrow ArrowSelect");
                break;
        }
    }

    /// <summary>
    /// Last object passed to ArrowHover; repeated hover events for that same object return early
    /// without redrawing.
    /// </summary>
    GameObject goSelectHoverBtn;

    public void ArrowHover(GameObject hoveredObject)
    {
        if(goSelectHoverBtn == hoveredObject)
        {
            return;
        }

        goSelectHoverBtn = hoveredObject;

        // An object that matches no arrow leaves SelectedArrow unchanged, and that value is
        // redrawn. If the value is eNone, every arrow ends up hidden.
        if (hoveredObject == New_Arrow)
        {
            SelectedArrow = EArrow.eNewArrow;
        }
        else if (hoveredObject == Load_Arrow)
        {
            SelectedArrow = EArrow.eLoadArrow;
        }
        else if (hoveredObject == Ach_Arrow)
        {
            SelectedArrow = EArrow.eAchArrow;
        }
        else if (hoveredObject == Option_Arrow)
        {
            SelectedArrow = EArrow.eOptionArrow;
        }
        else if (hoveredObject == Exit_Arrow)
        {
            SelectedArrow = EArrow.eExitArrow;
        }

        setActiveAll(false);
        setActive(SelectedArrow, true);
    }

    /// <summary>
    /// Only the field changes here; the shown arrow stays visible, and getActiveObject keeps
    /// reporting it.
    /// </summary>
    public void ArrowNone()
    {
        SelectedArrow = EArrow.eNone;
    }

    GameObject getArrowObject(EArrow e_arrow) {
        switch (e_arrow)
        {
            case EArrow.eNewArrow:
                return New_Arrow;
            case EArrow.eLoadArrow:
                return Load_Arrow;
            case EArrow.eOptionArrow:
                return Option_Arrow;
            case EArrow.eAchArrow:
                return Ach_Arrow;
            case EArrow.eExitArrow:
                return Exit_Arrow;
        }
        return null;
    }

    void setActive(EArrow e_arrow, bool bIsActive)
    {
        GameObject go = getArrowObject(e_arrow);
        if (null != go)
        {
            go.SetActive(bIsActive);

            // Casting the enum to int ties each arrow to the goButtons entry at the same position;
            // the active button is drawn white and the others gray.
            UISprite sprite = goButtons[(int)e_arrow].GetComponent<UISprite>();
            if(sprite != null)
            {
                sprite.color = bIsActive ? Color.white : Color.gray;
            }
        }
    }

    void setActiveAll(bool bIsActive)
    {
        setActive(EArrow.eNewArrow, bIsActive);
        setActive(EArrow.eLoadArrow, bIsActive);
        setActive(EArrow.eAchArrow, bIsActive);
        setActive(EArrow.eOptionArrow, bIsActive);
        setActive(EArrow.eExitArrow, bIsActive);
    }

    /// <summary>
    /// Checks in New, Load, Ach, Option, Exit order and returns the first active arrow, or eNone
    /// when all are hidden.
    /// </summary>
    EArrow getActiveObject() {
        if (New_Arrow.activeSelf)
            return EArrow.eNewArrow;
        if (Load_Arrow.activeSelf)
            return EArrow.eLoadArrow;
        if (Ach_Arrow.activeSelf)
            return EArrow.eAchArrow;
        if (Option_Arrow.activeSelf)
            return EArrow.eOptionArrow;
        if (Exit_Arrow.activeSelf)
            return EArrow.eExitArrow;

        return EArrow.eNone;
    }

    /// <summary>
    /// Loads the texture by name from a fixed Resources path; if nothing is found, the current
    /// background is kept.
    /// </summary>
    public void SetUiTextureBg(string bgName)
	{
        Texture2D tex = Resources.Load("Coma/Texture/AlbumUI/AlbumImage/" + bgName, typeof(Texture2D)) as Texture2D;
        if( tex != null)
		{
			uiTextureBG.mainTexture = tex;
		}
	}
}
