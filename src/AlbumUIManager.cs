/*
 * Shows an album grid whose cells reflect the achievement clear flags in the out-game save. Show
 * runs Init, which loads the album rows and achievements and then calls ResetAlbum to fill the
 * grid and the description panel for the selected cell. Each frame, Update reads menu keys to move
 * the selection, open a large inspect view, change or reset the saved main page background, or
 * leave. Album row i maps to grid cell i, and selectedItemNum is the one index shared by
 * navigation, the description panel and the inspect view. Hide destroys the object, so each
 * instance is opened once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class AlbumUIManager : UiBase
{
    [SerializeField]
    InventoryItemPosGroup itemGroupPosScript;

    /// <summary>
    /// Index of the selected grid cell, kept between 0 and GetMaxCount() - 1 by MoveSelected; it
    /// can point past the last album row, so ResetItemDes checks it against Rows.Count before
    /// indexing.
    /// </summary>
    [SerializeField]
    int selectedItemNum;

    [SerializeField]
    GameObject goSelectedItem;

    [SerializeField]
    UILabel itemDes1;

    [SerializeField]
    UITexture uiTexture;

    [SerializeField]
    UITexture uiTextureBig;

    [SerializeField]
    GameObject goInnerWindowed;

    [SerializeField]
    GameObject goOutWindowed;

    [SerializeField]
    GameObject goOutUseBtn;

    /// <summary>
    /// Album rows loaded in Init; if Init returns early this stays null, and ResetAlbum and
    /// ResetItemDes then show nothing.
    /// </summary>
    [SerializeField]
    Google2u.AlbumList _albumList = null;

    /// <summary>
    /// Achievements from the out-game save, looked up by id for each album row.
    /// </summary>
    List<Achievement> achiList = null;

    /// <summary>
    /// True while the large inspect view is open; KeyUpdate picks its key set from this flag.
    /// </summary>
    bool isClickInspect = false;

    /// <summary>
    /// Callback run by BackEvent just before the window destroys itself.
    /// </summary>
    Utility.EventFunc eventFunc;
    public void SetEndEvent(Utility.EventFunc eventFunc)
    {
        this.eventFunc = eventFunc;
    }

    public override void Show()
    {
        UiManager.Instance.PlayerUIShowMode(true);
        Init();
    }
    

    /// <summary>
    /// Destroying the object also ends Update polling, so a hidden window is not reused.
    /// </summary>
    public override void Hide()
    {
        UiManager.Instance.PlayerUIShowMode(false);
        Destroy(gameObject);
    }

    void Init()
    {
        // Without the grid script nothing is loaded, and _albumList stays null.
        if (itemGroupPosScript == null)
        {
            Utility.LogError("itemGroupScript Null");
            return;
        }
        _albumList = DBRoader.Instance.GetAlbumListDB();

        DataManager.OutGameSaveData outGameData = DataManager.Instance.GetLoadOutGameData();
        achiList = outGameData.AchievementList;

        itemGroupPosScript.Init();

        // A freshly opened window always starts in browse mode before the grid is filled.
        isClickInspect = false;
        ResetAlbum();
    }

    /// <summary>
    /// Linear search by id; it logs an error and returns null when the list is missing or holds no
    /// such id.
    /// </summary>
    Achievement GetAchievemet(string achiId)
    {
        if (achiList == null)
        {
            Utility.LogError("achiList Null");
            return null;
        }
        Achievement achi = achiList.FirstOrDefault(t => t.id.Equals(achiId));
        if (achi == null)
        {
            Utility.LogError("Not Found AchiId : " + achiId);
            return null;
        }

        return achi;
    }

    void ResetAlbum()
    {
        if (_albumList == null)
        {
            Utility.LogError("_InventoryItemList == null");
            return;
        }



        // All cells are hidden first, so a row with no matching achievement keeps its cell hidden.
        itemGroupPosScript.SetHideItem();

        Achievement achi = null;
        for (int i = 0; i < _albumList.Rows.Count; i++)
        {
            achi = GetAchievemet(_albumList.Rows[i].Achievement_ID);
            if (achi != null)
            {
                // Cell i is visible only when its achievement is cleared or forceAllAlbumOn is
                // set; the icon is assigned either way for rows that have an achievement.
                itemGroupPosScript.SetItemActive(i, achi.clear || ApplicationManager.forceAllAlbumOn);
                itemGroupPosScript.SetSpriteName(i, _albumList.Rows[i].IconName);
            }
        }

        // Ends with the big view closed and the description matching the current selection.
        SetBigTexture(false);
        ResetItemDes();
    }

    void EnterInspect()
    {
        // An empty small texture means the entry is locked, out of range or its image did not
        // load, so the inspect view stays closed.
        if (uiTexture.mainTexture == null)
        {
            return;
        }
        isClickInspect = true;

        SetBigTexture(isClickInspect);
    }

    void OutInspect()
    {
        isClickInspect = false;
        SetBigTexture(isClickInspect);
    }

    /// <summary>
    /// True swaps the windowed frame for the outer frame and copies the small texture into the big
    /// one; false restores the windowed frame. If uiTextureBig is not assigned nothing toggles,
    /// although callers still set isClickInspect.
    /// </summary>
    void SetBigTexture(bool isActive)
    {
        if (uiTextureBig == null)
        {
            return;
        }

        if (isActive)
        {
            if (uiTexture.mainTexture == null)
            {
                return;
            }

            goInnerWindowed.gameObject.SetActive(false);
            goOutWindowed.gameObject.SetActive(true);
            uiTextureBig.gameObject.SetActive(true);

            uiTextureBig.mainTexture = uiTexture.mainTexture;
        }
        else
        {
            goInnerWindowed.gameObject.SetActive(true);
            goOutWindowed.gameObject.SetActive(false);
            uiTextureBig.gameObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// Puts the panel in one of three states for selectedItemNum: empty with no image, clue text
    /// for a locked entry, or the full description with its image.
    /// </summary>
    void ResetItemDes()
    {
        if (_albumList == null)
        {
            itemDes1.text = string.Empty;
            uiTexture.mainTexture = null;
            uiTexture.gameObject.SetActive(false);
            return;
        }

        // The selection can index a grid cell past the last album row (for example 10 rows with
        // selection 12), and a row can be missing from the save (its cell stays hidden in
        // ResetAlbum); both show an empty description.
        Achievement achi = _albumList.Rows.Count - 1 < selectedItemNum ? null : GetAchievemet(_albumList.Rows[selectedItemNum].Achievement_ID);
        if (achi == null)
        {
            itemDes1.text = string.Empty;
            uiTexture.mainTexture = null;
            uiTexture.gameObject.SetActive(false);
            return;
        }
        // Locked entry: only the clue text shows and the image is cleared, which also keeps
        // EnterInspect from opening.
        if (!achi.clear && !ApplicationManager.forceAllAlbumOn)
        {
            itemDes1.text = DBRoader.Instance.GetText(achi.row.ClueDesTextID);
            uiTexture.mainTexture = null;
            uiTexture.gameObject.SetActive(false);
        }
        else
        {
            if (goOutUseBtn != null)
            {
                // The use button appears only for rows flagged as backgrounds.
                goOutUseBtn.SetActive(_albumList.Rows[selectedItemNum].IsBackground);
            }
            itemDes1.text = DBRoader.Instance.GetText(achi.row.DesTextID);
            uiTexture.gameObject.SetActive(true);
            // Resources.Load returns null when no asset has this name, which leaves the image
            // empty and inspect unavailable.
            Texture2D tex = Resources.Load("Coma/Texture/AlbumUI/AlbumImage/" + achi.row.TextureName, typeof(Texture2D)) as Texture2D;
            uiTexture.mainTexture = tex;
        }

    }

    /// <summary>
    /// Moves the selection through a row-major grid with GetNextLineCount() cells per row and
    /// clamps at the edges instead of wrapping. For example, with 5 cells per row and 20 cells,
    /// index 3 stays put on UP (3 - 5 &lt; 0) and goes to 8 on DOWN, while RIGHT from 4 goes to 5,
    /// the start of the next row.
    /// </summary>
    void MoveSelected(Inventory.E_MovePos eMovePos)
    {
        switch (eMovePos)
        {
            case Inventory.E_MovePos.LEFT:
                {
                    if (selectedItemNum > 0)
                    {
                        selectedItemNum--;
                    }
                    break;
                }
            case Inventory.E_MovePos.RIGHT:
                {
                    if (selectedItemNum < itemGroupPosScript.GetMaxCount() - 1)
                    {
                        selectedItemNum++;
                    }
                    break;
                }
            case Inventory.E_MovePos.UP:
                {
                    if (selectedItemNum - itemGroupPosScript.GetNextLineCount() >= 0)
                    {
                        selectedItemNum -= itemGroupPosScript.GetNextLineCount();
                    }
                    break;
                }
            case Inventory.E_MovePos.DOWN:
                {
                    if (selectedItemNum + itemGroupPosScript.GetNextLineCount() < itemGroupPosScript.GetMaxCount())
                    {
                        selectedItemNum += itemGroupPosScript.GetNextLineCount();
                    }
                    break;
                }

        }

        // The cursor and the description refresh even when the index did not change.
        goSelectedItem.transform.position = itemGroupPosScript.GetItemPos(selectedItemNum);
        ResetItemDes();
    }

    /// <summary>
    /// Finds the clicked cell by exact position equality against each cell position. If none
    /// matches, selectedItemNum keeps its old value while the cursor still moves to the clicked
    /// object.
    /// </summary>
    void ClickAlbumObject(GameObject go)
    {
        for (int i = 0; i < itemGroupPosScript.GetMaxCount(); i++)
        {
            if (itemGroupPosScript.GetItemPos(i).Equals(go.transform.position))
            {
                selectedItemNum = i;
                break;
            }
        }
        goSelectedItem.transform.position = go.transform.position;
        ResetItemDes();
    }

    /// <summary>
    /// The callback runs before Hide destroys the window.
    /// </summary>
    void BackEvent()
    {
        if (eventFunc != null)
        {
            eventFunc();
        }
        Hide();
    }

    /// <summary>
    /// In browse mode all four directions are tested each frame, so two keys pressed together both
    /// apply. Back, R and interaction are exclusive, with that priority.
    /// </summary>
    void KeyUpdate()
    {
        if (!isClickInspect)
        {
            if (SettingManager.PlayerInstance().OnUpKeyMenu(true))
            {
                MoveSelected(Inventory.E_MovePos.UP);
            }
            if (SettingManager.PlayerInstance().OnRightKeyMenu(true))
            {
                MoveSelected(Inventory.E_MovePos.RIGHT);
            }
            if (SettingManager.PlayerInstance().OnLeftKeyMenu(true))
            {
                MoveSelected(Inventory.E_MovePos.LEFT);
            }
            if (SettingManager.PlayerInstance().OnDownKeyMenu(true))
            {
                MoveSelected(Inventory.E_MovePos.DOWN);
            }
            if (SettingManager.PlayerInstance().OnEventBackKey(true))
            {
                BackEvent();
            }
            else if (SettingManager.PlayerInstance().OnEventRKey(true))
            {
                OnResetMainBg();
            }
            else if (SettingManager.PlayerInstance().OnInteractionKey(true))
            {
                EnterInspect();
            }
        }
        else
        {
            // Inspect mode ignores movement keys; interaction sets the main background only for
            // rows flagged as backgrounds.
            if (SettingManager.PlayerInstance().OnEventBackKey(true))
            {
                OutInspect();
            }
            else if (_albumList.Rows[selectedItemNum].IsBackground && SettingManager.PlayerInstance().OnInteractionKey(true))
            {
                OnSetMainBg();
            }
        }

    }

    /// <summary>
    /// Saves the shown image's asset name as the main page background, applies it to any
    /// ArrowSelecter in the scene, then closes the inspect view.
    /// </summary>
    void OnSetMainBg()
    {
        DataManager.Instance.SetMainPageBgName(uiTexture.mainTexture.name);
        SetMainPageBgChange(uiTexture.mainTexture.name);
        OutInspect();
    }

    /// <summary>
    /// Stores the default background name again and applies it at once.
    /// </summary>
    void OnResetMainBg()
    {
        DataManager.Instance.ResetSaveMainPageBgName();
        SetMainPageBgChange(DataManager.Instance.GetMainPageBgName());
    }

    void SetMainPageBgChange(string bgName)
    {
        //메인화면에 있는 백그라운드 바꾸기
        ArrowSelecter arrow = FindObjectOfType<ArrowSelecter>();
        if (arrow != null)
        {
            arrow.SetUiTextureBg(bgName);
        }
    }

    void Update()
    {
        KeyUpdate();
    }
}
