/*
 * Builds a scrolling journal of notes. On Show it picks every item-table row whose type contains
 * the note item type, creates one label per note under a grid, and files the notes into five
 * category pages by the last digit of their type. Only one page is visible at a time:
 * curNoteItemList points at that page's list, and selectNoteNum, viewStartNum and viewEndNum track
 * the highlighted row and the window of rows on screen, which the grid's Y offset must match.
 * Arrow keys, mouse drags and clicks all move the selection one row at a time through ArrowUp and
 * ArrowDown, which scroll the grid, move the arrow marker and refresh the description labels. Hide
 * stops key polling and destroys the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class NoteManager : UiBase
{ 
    /// <summary>
    /// Notes of the page on screen. It is the same list object as one entry of dicNoteItemList, not
    /// a separate list.
    /// </summary>
    private List<NoteItem> curNoteItemList = new List<NoteItem>();
    /// <summary>
    /// Every note found in Show, in item-table order. A note's index here becomes part of its
    /// object's name.
    /// </summary>
    private List<NoteItem> totalNoteItemList = new List<NoteItem>();
    /// <summary>
    /// Keys 0 to categoryMax - 1 are pages. A note whose type ends in digit N goes under key N - 1.
    /// </summary>
    private Dictionary<int, List<NoteItem>> dicNoteItemList = new Dictionary<int, List<NoteItem>>();
    [SerializeField]
    private UILabel labelDesTitle;
    [SerializeField]
    private UILabel labelDes1;
    [SerializeField]
    private UILabel labelDes2;

    [SerializeField]
    private GameObject goArrow;
    [SerializeField]
    private GameObject noteItemTemp;
    [SerializeField]
    private UIGrid uiGrid;
    [SerializeField]
    private UITexture uiTexture;

    [SerializeField]
    private UIImageButton[] categoryBtnArray;

    /// <summary>
    /// Number of category pages. SetCategoryPage uses it to clamp page indexes into 0..4.
    /// </summary>
    private const int categoryMax = 5;

    /// <summary>
    /// Grid Y when the panel opened. Each page change puts the grid back here before scrolling
    /// starts again.
    /// </summary>
    private float gridStartPosY;
    /// <summary>
    /// One grid cell height. The grid moves by this much for each row scrolled.
    /// </summary>
    private float moveHeight;
         
    /// <summary>
    /// -1 means no page is shown yet, so the first SetCategoryPage call is never skipped by its
    /// same-page check.
    /// </summary>
    private int selectCategoryNum = -1;
    private int selectNoteNum = 0;

    /// <summary>
    /// First and last note indexes inside the visible window. SetCategoryPage sets them to 0 and
    /// 11, which gives twelve rows, and scrolling always shifts both together.
    /// </summary>
    private int viewStartNum = 0;
    private int viewEndNum = 0;

    /// <summary>
    /// Number of the next tutorial texture to load. It only advances after a load succeeds.
    /// </summary>
    private int tutorIndexNum = 1;

    public override void Show()
    {
        uiTexture.gameObject.SetActive(false);

        // Read before any scrolling, so that later page resets return the grid to where it was
        // when the panel opened.
        gridStartPosY = uiGrid.transform.localPosition.y;
        moveHeight = uiGrid.cellHeight;
        //현재 지안중인 노트 개수 체크 
        List<Google2u.ItemDataRow> itemDataList = DBRoader.Instance.GetItemDB().Rows; 

        //UI 생성
        noteItemTemp.SetActive(false);
        for (int i = 0; i < itemDataList.Count; i++)
        { 
            if (itemDataList[i].Type.Contains(Item.E_ItemType.Note.ToString()))
            {
                NoteItem noteItem = new NoteItem();
                // A note counts as collected when the player holds at least one of the item at
                // this row index.
                noteItem.isGet = ItemManager.Instance.GetItemCountForRowNum(i) > 0;
                noteItem.itemRow = itemDataList[i];
                // The row name serves as the note id that SearchLastGetNote compares against.
                noteItem.itemId = DBRoader.Instance.GetItemDB().rowNames[i];
                totalNoteItemList.Add(noteItem);
            }
        } 
 
        dicNoteItemList.Clear();
        for (int i = 0; i < categoryMax; i++)
        {
            dicNoteItemList.Add(i, new List<NoteItem>());
        }
        for (int i = 0; i < totalNoteItemList.Count; i++)
        {
            GameObject go = GameObject.Instantiate(noteItemTemp);
            go.name = "Note_" + i.ToString();
            go.SetActive(true);
            totalNoteItemList[i].go = go;

            UILabel label = go.GetComponent<UILabel>();
            // Uncollected notes still get a row, shown in gray with the empty-note text instead of
            // the item name.
            if (totalNoteItemList[i].isGet)
            { 
                label.color = Color.black;
                label.text = DBRoader.Instance.GetText(totalNoteItemList[i].itemRow.ItemName_ID);
            }
            else
            {
                label.color = Color.gray;
                label.text = DBRoader.Instance.GetText(SettingManager.StringDefineInstance.EmptyNoteString);
            }

            go.transform.parent = uiGrid.transform;

            //카테고리 분류
            string numStr = totalNoteItemList[i].itemRow.Type.Substring((totalNoteItemList[i].itemRow.Type.Length - 1));

            // The last character of the type is the category digit. For example, a type ending in
            // 3 lands under key 2. Digit 0 puts the note on no page, though its object stays in
            // the grid until the first SetCategoryPage hides it.
            int categoryNum = 0;
            if (int.Parse(numStr) != 0)
            {
                if (int.TryParse(numStr, out categoryNum))
                {
                    dicNoteItemList[categoryNum - 1].Add(totalNoteItemList[i]);   
                }
            } 
        }

        // Forcing -1 here makes SetCategoryPage(0) run in full, even if a page index was left over
        // from before.
        selectCategoryNum = -1;
        SetCategoryPage(0);

        // Runs after page 0 is set up, so it can replace the default selection with the last
        // collected note.
        SearchLastGetNote();

        //단축키
        //리얼타임
        UiManager.Instance.PlayerUIShowMode(true);
        // Started by name so that Hide can stop it with StopCoroutine using the same name.
        StartCoroutine("KeyInputCoroutine");

    }   
     
    //iTween->  drag로 했을 시 drag 이벤트가 바로 튀어나옴으로 코루틴으로 마우스 이벤트 구현
    private Vector3 movePrevPos =  Vector3.zero;
    /// <summary>
    /// Dragging scrolls by having MouseScrool poll the mouse while the button is pressed. OnRelease
    /// stops it.
    /// </summary>
    private void OnPress()
    {
        StartCoroutine("MouseScrool");
    }

    private void OnRelease()
    { 
        StopCoroutine("MouseScrool");
    }

    /// <summary>
    /// Every 0.1 seconds, compares mouse Y with the previous sample. Moves under 5 pixels are
    /// ignored. A downward drag steps the selection up and an upward drag steps it down, one row
    /// per sample, until OnRelease stops the loop.
    /// </summary>
    private IEnumerator MouseScrool()
    {
        Vector3 curPos = Vector3.zero;
        while (true)
        {
            movePrevPos = Input.mousePosition;
            yield return new WaitForSeconds(0.1f);

            curPos = Input.mousePosition;

            if (Mathf.Abs(curPos.y - movePrevPos.y) < 5)
            {
                continue; //떨림 보정
            }
            else
            {
                if (movePrevPos.y > curPos.y)
                {
                    ArrowUp();
                }
                else if (movePrevPos.y < curPos.y)
                {
                    ArrowDown();
                } 
            } 
        }
    }

    /// <summary>
    /// Turns a click on a note into repeated single steps, so each step's scroll check runs. For
    /// example, with row 2 selected, clicking row 5 calls ArrowDown three times. A clicked object
    /// that is not on the current page leaves moveNum at 0, so nothing happens.
    /// </summary>
    private void ClickText(GameObject go)
    {
        if (curNoteItemList == null)
        {
            return;
        }

        int moveNum = 0;
        for (int i = 0; i < curNoteItemList.Count; i++)
        {
            if (go == curNoteItemList[i].go)
            {
                moveNum = i - selectNoteNum;
                break;
            }
        }

        int absMoveNum = Mathf.Abs(moveNum);

        if (moveNum > 0)
        {
            //내림
            for (int i = 0; i < absMoveNum; i++)
            {
                ArrowDown();
            }
        }
        else if (moveNum < 0)
        {
            //올림
            for (int i = 0; i < absMoveNum; i++)
            {
                ArrowUp();
            }
        }
    }

    /// <summary>
    /// The clicked object is matched against the first child sprite of each category button, and
    /// that button's array index becomes the page index.
    /// </summary>
    private void ClickCategory(GameObject go)
    {
        UISprite categorySprite = null;
        for (int i = 0; i < categoryBtnArray.Length; i++)
        {
            categorySprite = categoryBtnArray[i].GetComponentInChildren<UISprite>();

            if (categorySprite == null)
            {
                continue;
            }

            if (go == categorySprite.gameObject)
            { 
                SetCategoryPage(i);
                return;
            }
        }
    }

    /// <summary>
    /// Opens on the category and note collected most recently. Nothing changes when no id is
    /// recorded or the note is on no page.
    /// </summary>
    private void SearchLastGetNote()
    {
        string searchId = ItemManager.Instance.lastGetNoteId;

        if (string.IsNullOrEmpty(searchId))
        {
            return;
        }

        int searchCategory = -1;
        int searchNote = -1;
        List<NoteItem> searchList = null;

        // Scans pages in key order and stops at the first match, so searchCategory holds the page
        // of the note that was found.
        for (int categoryKey = 0; categoryKey < dicNoteItemList.Count; categoryKey++)
        {
            searchList = dicNoteItemList[categoryKey];
            searchCategory = categoryKey;

            if (searchList != null)
            {
                for (int i = 0; i < searchList.Count; i++)
                {
                    if (searchList[i].itemId.Equals(searchId))
                    {
                        searchNote = i;
                        break;
                    }
                }
            }

            if (searchNote != -1)
            {
                break;
            }
        }

        if (searchNote == -1)
            return;

        // If the note is on the page already shown, this call returns early, but the selection and
        // window set below still apply.
        SetCategoryPage(searchCategory);

        selectNoteNum = searchNote;
        ShowDesText(curNoteItemList[selectNoteNum]);

        // Scrolls only downward, so that the note becomes the last visible row. With viewEndNum 11
        // and searchNote 15, the window shifts by 4 to rows 4..15 and the grid rises four cells.
        if (viewEndNum < searchNote)
        {
            int controlNum = searchNote - viewEndNum;
            viewStartNum += controlNum;
            viewEndNum += controlNum;
            uiGrid.transform.localPosition = new Vector3(uiGrid.transform.localPosition.x, uiGrid.transform.localPosition.y + moveHeight * controlNum, uiGrid.transform.localPosition.z);
        }

        ResetArrowPos();
    }
    public override void Hide()
    {
        //화살표 움직임 제어 끄기
        UiManager.Instance.PlayerUIShowMode(false);
        StopCoroutine("KeyInputCoroutine");
        // The panel is destroyed rather than hidden, so every opening goes through Show again.
        GameObject.Destroy(this.gameObject);
    }
    /// <summary>
    /// For Korean, the title scale shrinks by 5 and the description label scales by 7 in X and Y.
    /// Other languages add zero, which leaves the scales unchanged.
    /// </summary>
    private void InitFontSize()
    {   
        float titleScale = 0f;
        float scale = 0f;
        if (ApplicationManager.forceLanguege == ApplicationManager.E_Languege.Korean)
         { 
            titleScale -= 5;
            scale -= 7;
        }

        labelDesTitle.transform.localScale = labelDesTitle.transform.localScale + new Vector3(titleScale, titleScale, 0f);
        labelDes1.transform.localScale = labelDes1.transform.localScale + new Vector3(scale, scale, 0f);
        labelDes2.transform.localScale = labelDes2.transform.localScale + new Vector3(scale, scale, 0f);
    }

    private void SetCategoryPage(int categoryIndex)
    {
        // Clamping makes LeftPage on page 0, and RightPage on the last page, resolve to the
        // current page, which the check below turns into no change.
        categoryIndex = Mathf.Clamp(categoryIndex, 0, categoryMax - 1);
         
        // Picking the current category again changes nothing, so the grid, the visible window and
        // the selection stay in step.
        if (selectCategoryNum == categoryIndex)
        {
            return;
        }

        uiGrid.transform.localPosition = new Vector3(uiGrid.transform.localPosition.x, gridStartPosY, uiGrid.transform.localPosition.z);
        // Every button is disabled first, so only the chosen page's button stays enabled, marking
        // the current page.
        for (int i = 0; i < categoryBtnArray.Length; i++)
        {
            categoryBtnArray[i].isEnabled = false;
        }

        categoryBtnArray[categoryIndex].isEnabled = true;
        
        // All notes are hidden, then only this page's notes are shown again, before the grid is
        // asked to reposition.
        for (int i = 0; i < totalNoteItemList.Count; i++)
        {
            totalNoteItemList[i].go.SetActive(false);
        }

        curNoteItemList = dicNoteItemList[categoryIndex];

        for (int i = 0; i < curNoteItemList.Count; i++)
        {
            curNoteItemList[i].go.SetActive(true);
        }

        selectCategoryNum = categoryIndex;

        uiGrid.repositionNow = true;

        // The window restarts at rows 0 to 11, matching the grid position that was reset above.
        viewStartNum = 0;
        viewEndNum = 11;

        selectNoteNum = 0;
        ShowDesText(curNoteItemList[selectNoteNum]);

        ResetArrowPos();
    }

    private void LeftPage()
    {
        AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.MAP);

        SetCategoryPage(selectCategoryNum - 1);
    }
    private void RightPage()
    {
        AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.MAP);

        SetCategoryPage(selectCategoryNum + 1);
    }

    //키 입력 코루틴
    private IEnumerator KeyInputCoroutine()
    {
        // Polls the menu keys once per frame and keeps running until Hide stops it.
        bool isExit = false;
        while (!isExit)
        {
            yield return null;

            {
                if (SettingManager.PlayerInstance().OnUpKeyMenu(true))
                {
                    ArrowUp();
                }
                if (SettingManager.PlayerInstance().OnDownKeyMenu(true))
                {
                    ArrowDown();
                }

                if (SettingManager.PlayerInstance().OnLeftKeyMenu(true))
                {
                    LeftPage();
                }
                if (SettingManager.PlayerInstance().OnRightKeyMenu(true))
                {
                    RightPage();
                }
            }
        }
    }
    /// <summary>
    /// Moves the selection one row up. At row 0 it clamps and returns with no other change. When
    /// the new row lies above the window, the grid drops one cell and both bounds shift: for
    /// example, window 3..14 with the selection moving from 3 to 2 becomes 2..13.
    /// </summary>
    private void ArrowUp()
    {
        selectNoteNum--;
        if (selectNoteNum < 0)
        {
            selectNoteNum = 0;
            return;
        }

        if (viewStartNum > selectNoteNum)
        { 
            uiGrid.transform.localPosition = new Vector3(uiGrid.transform.localPosition.x, uiGrid.transform.localPosition.y - moveHeight, uiGrid.transform.localPosition.z);
            viewStartNum--;
            viewEndNum--;
        }

        ResetArrowPos();
        ShowDesText(curNoteItemList[selectNoteNum]);
    }

    /// <summary>
    /// Mirrors ArrowUp. Past the last note it clamps and returns. When the new row passes
    /// viewEndNum, the grid rises one cell so the row comes into view.
    /// </summary>
    private void ArrowDown()
    {
        selectNoteNum++;
        if (selectNoteNum >= curNoteItemList.Count)
        {
            selectNoteNum = curNoteItemList.Count - 1;
            return;
        }

        if (viewEndNum < selectNoteNum)
        {
            uiGrid.transform.localPosition = new Vector3(uiGrid.transform.localPosition.x, uiGrid.transform.localPosition.y + moveHeight, uiGrid.transform.localPosition.z);
            viewEndNum++;
            viewStartNum++;
        } 

        ResetArrowPos();
        ShowDesText(curNoteItemList[selectNoteNum]);
    }

    private void ResetArrowPos()
    {
        // Parenting the arrow to the selected label keeps it beside that row, at -1 on X, while
        // the grid scrolls.
        goArrow.transform.parent = curNoteItemList[selectNoteNum].go.transform;
        goArrow.transform.localPosition = new Vector3(-1f, 0f, 0f);
    }

    private void ShowDesText(NoteItem noteItem)
    {
        // Uncollected notes, like a null entry, clear all three description labels.
        if (noteItem == null || !noteItem.isGet)
        {
            labelDesTitle.text = string.Empty;
            labelDes1.text = string.Empty;
            labelDes2.text = string.Empty;

            return;
        }
        //노트 내용 표시
        labelDesTitle.text = DBRoader.Instance.GetText(noteItem.itemRow.ItemName_ID);
        labelDes1.text = DBRoader.Instance.GetText(noteItem.itemRow.DescriptionText1);
        labelDes2.text = DBRoader.Instance.GetText(noteItem.itemRow.DescriptionText2);
    }

    //튜토리얼 이미지 생성
    private void ShowTutorial()
    {
        //이미지 로드
        uiTexture.gameObject.SetActive(true);
        // Texture names are numbered from 1. When no texture exists for the next number, the image
        // stays active with its previous texture and the counter does not advance.
        Texture2D tutorTex = Resources.Load("Coma/Texture/Tutorial/Tutorial_" + tutorIndexNum, typeof(Texture2D)) as Texture2D;
        if (tutorTex == null)
        {
            return;
        }
        uiTexture.mainTexture = tutorTex;
        tutorIndexNum++;
    }

    /// <summary>
    /// One journal row. isGet is fixed at Show time, itemId is the table row name, and go is the
    /// label object created for the row.
    /// </summary>
    [Serializable]
    private class NoteItem
    {
        public bool isGet;
        public string itemId;
        public Google2u.ItemDataRow itemRow;

        public GameObject go;
    }
}
