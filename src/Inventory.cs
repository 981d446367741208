/*
 * Shows one bag's items in a grid of slots, moves a selection cursor over them and fills a detail
 * panel for the selected item. Init takes the item list and a starting index, builds the slot grid
 * through InventoryItemPosGroup, clamps the index and moves the cursor object onto that slot.
 * ResetInventory then sets the slot sprites, and ResetItemDes fills the title, descriptions,
 * picture and button tints. MoveSelected and ClickItemObject change only selectedItemNum and the
 * cursor position before refreshing the panel. UseItem and RemoveItem hand the selected item to
 * ItemManager, drop an emptied entry from the list and redraw everything.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Inventory : MonoBehaviour
{
    [SerializeField] private InventoryItemPosGroup itemGroupPosScript;
    /// <summary>
    /// Index of the cursor in both the slot grid and _InventoryItemList. It may point past the last
    /// item, because movement is bounded by the slot count, so readers check it against the list
    /// count.
    /// </summary>
    [SerializeField] private int selectedItemNum;
    [SerializeField] private GameObject goSelectedItem;
    /// <summary>
    /// Init assigns the caller's list itself, not a copy, so the removal in RemoveItem also changes
    /// the caller's list.
    /// </summary>
    [SerializeField] private List<Item> _InventoryItemList;
    [SerializeField] private UILabel bagTitle;
    [SerializeField] private UILabel itemTitle;
    [SerializeField] private UILabel itemDes1;
    [SerializeField] private UILabel itemDes2;
    [SerializeField] private UITexture uiTexture;
    [SerializeField] private InventoryManager.E_InvenType eInvenType;
    [SerializeField] private UISprite spriteRemoveBtn;
    [SerializeField] private UISprite spriteUseBtn;
    /// <summary>
    /// InitFontSize uses these as label localScale values, not as font point sizes.
    /// </summary>
    [SerializeField] private float titleFontSize = 32f;
    [SerializeField] private float des1FontSize = 28f;
    [SerializeField] private float des2FontSize = 25f;

    private Color dimColor = Color.gray;
    private Color activeColor = Color.white;

    public enum E_MovePos
    {
        LEFT,
        RIGHT,
        UP,
        DOWN
    }

    /// <summary>
    /// Redraws the detail panel for the selected item. An index past the end clears the texts,
    /// hides the picture and dims both buttons; for example, an empty list gives Count-1 = -1,
    /// which is below index 0, so the panel clears. Otherwise the texts come from DBRoader by the
    /// row's text IDs.
    /// </summary>
    private void ResetItemDes()
    {
        if (_InventoryItemList == null || _InventoryItemList.Count-1 < selectedItemNum)
        {
            itemTitle.text = string.Empty;
            itemDes1.text = string.Empty;
            itemDes2.text = string.Empty;
            uiTexture.mainTexture = null;
            uiTexture.gameObject.SetActive(false);
            spriteUseBtn.color = dimColor;
            spriteRemoveBtn.color = dimColor;
            return;
        }
        Google2u.ItemDataRow
            itemRow = _InventoryItemList[selectedItemNum].itemRow;

        itemTitle.text = DBRoader.Instance.GetText(itemRow.ItemName_ID);
        itemDes1.text = DBRoader.Instance.GetText(itemRow.DescriptionText1);
        itemDes2.text = DBRoader.Instance.GetText(itemRow.DescriptionText2);

        uiTexture.gameObject.SetActive(true);
        // The item id is both the texture name here and the slot sprite name in ResetInventory. If
        // the texture is missing, Resources.Load returns null and mainTexture stays null.
        Texture2D tex2D = Resources.Load("Coma/Texture/Inventory/Item/Items/" + _InventoryItemList[selectedItemNum].id, typeof(Texture2D)) as Texture2D;
        uiTexture.mainTexture = tex2D;

        // The button tints mirror IsUseable and IsRemovePossible, which the key handler checks
        // before it acts.
        if (itemRow.InstantUseable > 0)
        {
            spriteUseBtn.color = activeColor;
        }
        else
        {
            spriteUseBtn.color = dimColor;
        }

        if (itemRow.RemovePossible > 0)
        {
            spriteRemoveBtn.color = activeColor;
        }
        else
        {
            spriteRemoveBtn.color = dimColor;
        }
    }

    /// <summary>
    /// Uses the same range check as ResetItemDes, so an empty slot under the cursor reports false
    /// and the use key is ignored.
    /// </summary>
    public bool IsUseable()
    {
        if (_InventoryItemList == null || selectedItemNum >= _InventoryItemList.Count)
        {
            return false;
        }
        return _InventoryItemList[selectedItemNum].itemRow.InstantUseable > 0;
    }
    public bool IsRemovePossible()
    {
        if (_InventoryItemList == null || selectedItemNum >= _InventoryItemList.Count)
        {
            return false;
        }
        return _InventoryItemList[selectedItemNum].itemRow.RemovePossible > 0;
    }

    /// <summary>
    /// Korean lowers every size by 2; for example, the title scale becomes 30 instead of 32. A
    /// label is rescaled only when it has a LocalizationLabel whose CheckSettingFontSize returns
    /// false.
    /// </summary>
    private void InitFontSize()
    {
        float fDecrease = 0;
        if (ApplicationManager.forceLanguege == ApplicationManager.E_Languege.Korean)
        {
            fDecrease = fDecrease - 2;
        }

        LocalizationLabel titleLabel = itemTitle.GetComponent<LocalizationLabel>();
        LocalizationLabel des1Label = itemDes1.GetComponent<LocalizationLabel>();
        LocalizationLabel des2Label = itemDes2.GetComponent<LocalizationLabel>();
        if (titleLabel != null && !titleLabel.CheckSettingFontSize())
        {
            itemTitle.transform.localScale = new Vector3(titleFontSize + fDecrease, titleFontSize + fDecrease, 1);
        }
        if (des1Label != null && !des1Label.CheckSettingFontSize())
        {
            itemDes1.transform.localScale = new Vector3(des1FontSize + fDecrease, des1FontSize + fDecrease, 1);
        }
        if (des2Label != null && !des2Label.CheckSettingFontSize())
        {
            itemDes2.transform.localScale = new Vector3(des2FontSize + fDecrease, des2FontSize + fDecrease, 1);
        }
    }

    public void Init(List<Item> InvenItemList, int initItemSelectNum)
    {
        // Runs before the null check, so fonts are set even when no slot group is assigned and the
        // rest of Init is skipped.
        InitFontSize();
        if (itemGroupPosScript == null)
        {
            return;
        }


        bagTitle.text = string.Empty;
        // A None type leaves the bag title empty.
        if (eInvenType == InventoryManager.E_InvenType.Inner)
        {
            bagTitle.text = DBRoader.Instance.GetText(SettingManager.StringDefineInstance.InnerPocketText);
        }
        else if (eInvenType == InventoryManager.E_InvenType.Outer)
        {
            bagTitle.text = DBRoader.Instance.GetText(SettingManager.StringDefineInstance.OuterPocketText);
        }

        _InventoryItemList = InvenItemList;

        // Must run before GetItemPos below. The slots are created here, and GetItemPos returns
        // Vector3.zero for a slot that does not exist yet.
        itemGroupPosScript.Init();
        if (_InventoryItemList == null || _InventoryItemList.Count == 0)
        {
            selectedItemNum = 0;
        }
        else
        {
            selectedItemNum = initItemSelectNum;
            // An out-of-range start falls back to 0; for example, with 5 items a request for index
            // 7 selects 0.
            if (selectedItemNum < 0 || selectedItemNum >= _InventoryItemList.Count)
            {
                selectedItemNum = 0;
            }
        }
        goSelectedItem.transform.position = itemGroupPosScript.GetItemPos(selectedItemNum);

        ResetInventory();
    }
    public void ResetInventory()
    {
        if (_InventoryItemList == null)
        {
            Utility.LogError("_InventoryItemList == null");
            return;
        }
        // All slots are hidden first, so slots left over from a longer list go dark; then slot i
        // shows item i.
        itemGroupPosScript.SetHideItem();
        for (int i = 0; i < _InventoryItemList.Count; i++)
        {
            itemGroupPosScript.SetItemActive(i, true);
            itemGroupPosScript.SetSpriteName(i, _InventoryItemList[i].id);
        }

        ResetItemDes();
    }
    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    public void UseItem()
    {
        // Checks only the upper bound. RemoveItem then runs as well, so a used item is also
        // removed through ItemManager with its whole count.
        if (_InventoryItemList.Count <= selectedItemNum)
            return;

        Utility.Log("UseItem:" + selectedItemNum.ToString());
        _InventoryItemList[selectedItemNum].Use();
        RemoveItem();
    }
    public void RemoveItem()
    {
        if (_InventoryItemList.Count <= selectedItemNum)
            return;

        // A zero count is logged and skipped, so ItemManager is not asked to remove nothing.
        if (_InventoryItemList[selectedItemNum].count == 0)
        {
            Utility.LogWarning("itemNum:" + selectedItemNum + " itemId:" + _InventoryItemList[selectedItemNum].id + " itemCount:" + _InventoryItemList[selectedItemNum].count);
            return;
        }

        Utility.Log("RemoveItem:" + selectedItemNum.ToString() + " removeItemCount:"+ _InventoryItemList[selectedItemNum].count);
        ItemManager.Instance.RemoveItem(_InventoryItemList[selectedItemNum].id, _InventoryItemList[selectedItemNum].count);

        // Drops the first entry whose count is zero or less after ItemManager's removal, which
        // need not be the selected one. The selection index is left as it is.
        Item emptiedItem = _InventoryItemList.FirstOrDefault(item => item.count <= 0);
        _InventoryItemList.Remove(emptiedItem);
        emptiedItem = null;

        ItemManager.Instance.ResetItemViewInfo();
        ResetInventory();
    }

    /// <summary>
    /// Moves within the slot grid, not the item list. With 5 slots per row and 20 slots: DOWN from
    /// 3 gives 8; DOWN from 17 stays put because 22 is not below 20; UP from 3 stays put because -2
    /// is negative. The cursor is repositioned and the panel redrawn even when the index did not
    /// change.
    /// </summary>
    public void MoveSelected(E_MovePos eMovePos)
    {
        switch (eMovePos)
        {
            case E_MovePos.LEFT:
                if (selectedItemNum > 0)
                {
                    selectedItemNum--;
                }
                break;
            case E_MovePos.RIGHT:
                if (selectedItemNum < itemGroupPosScript.GetMaxCount() - 1)
                {
                    selectedItemNum++;
                }
                break;
            case E_MovePos.UP:
                if (selectedItemNum-itemGroupPosScript.GetNextLineCount() >= 0)
                {
                    selectedItemNum = selectedItemNum - itemGroupPosScript.GetNextLineCount();
                }
                break;
            case E_MovePos.DOWN:
                if (selectedItemNum + itemGroupPosScript.GetNextLineCount() < itemGroupPosScript.GetMaxCount())
                {
                    selectedItemNum = selectedItemNum + itemGroupPosScript.GetNextLineCount();
                }
                break;
        }
        goSelectedItem.transform.position = itemGroupPosScript.GetItemPos(selectedItemNum);
        ResetItemDes();
    }

    private void ClickItemObject(GameObject go)
    {
        // Finds the slot whose position equals the clicked object's position. With no match the
        // index is kept, but the cursor still jumps to the clicked object.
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
}
