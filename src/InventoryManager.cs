/*
 * Runs the two-bag inventory screen: it shows either the inner or the outer Inventory, feeds it
 * the matching item list from ItemManager and turns menu keys into calls on it. Show picks the
 * starting bag and selection, then starts a per-frame key coroutine that acts on
 * currentShowInventory. Hide stops the coroutine and destroys the whole screen.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InventoryManager : UiBase
{
    [SerializeField] private Inventory innerInventory;
    [SerializeField] private Inventory outInventory;

    public enum E_InvenType
    {
        None=0,
        Inner=1,
        Outer=2
    }

    /// <summary>
    /// Records which bag is visible; TapInven toggles it between Inner and Outer.
    /// </summary>
    private E_InvenType eShowInven = E_InvenType.Outer;
    private Inventory currentShowInventory;

    public override void Show()
    {
        if (ItemManager.Instance == null)
        {
            Utility.LogError("ItemManager Null");
            return;
        }

        UiManager.Instance.PlayerUIShowMode(true);

        FirstShowInven();

        StartCoroutine("KeyInputCoroutine");
    }

    /// <summary>
    /// The bag being left is reset before ShowInven switches currentShowInventory to the other bag
    /// and re-inits it with selection 0.
    /// </summary>
    private void TapInven()
    {
        if (eShowInven == E_InvenType.Inner)
        {
            eShowInven = E_InvenType.Outer;
        }
        else if(eShowInven == E_InvenType.Outer)
        {
            eShowInven = E_InvenType.Inner;
        }

        currentShowInventory.ResetInventory();

        ShowInven();

    }

    /// <summary>
    /// The outer bag is preferred and opens at slot 0. If it is empty, the inner bag opens on the
    /// last item whose id matches lastGetInBagItemId, searching from the end; for example, ids A,
    /// B, A with a last id of A select index 2.
    /// </summary>
    private void FirstShowInven()
    {
        List<Item> invenItemList = null;
        int initItemSelectNum = 0;

        eShowInven = E_InvenType.Outer;
        invenItemList = ItemManager.Instance.GetItemList(ItemManager.E_ItemInvenType.OUTER_BAG);

        if (invenItemList == null || invenItemList.Count == 0)
        {
            invenItemList = ItemManager.Instance.GetItemList(ItemManager.E_ItemInvenType.INNER_BAG);
            eShowInven = E_InvenType.Inner;

            if (invenItemList != null)
            {
                for (int i = invenItemList.Count - 1; i >= 0; i--)
                {
                    if (ItemManager.Instance.lastGetInBagItemId.Equals(invenItemList[i].id))
                    {
                        initItemSelectNum = i;
                        break;
                    }
                }
            }
        }

        ShowInven(initItemSelectNum);
    }

    private void ShowInven()
    {
        ShowInven(0);
    }
    /// <summary>
    /// Shows one bag and hides the other, then passes Init the item list for the bag just shown.
    /// </summary>
    private void ShowInven(int selectedItemNum)
    {
        List<Item> invenItemList = null;
        if (eShowInven == E_InvenType.Inner)
        {
            innerInventory.Show();
            outInventory.Hide();

            currentShowInventory = innerInventory;

            invenItemList = ItemManager.Instance.GetItemList(ItemManager.E_ItemInvenType.INNER_BAG);
        }
        else if (eShowInven == E_InvenType.Outer)
        {
            innerInventory.Hide();
            outInventory.Show();

            currentShowInventory = outInventory;
            invenItemList = ItemManager.Instance.GetItemList(ItemManager.E_ItemInvenType.OUTER_BAG);
        }

        currentShowInventory.Init(invenItemList, selectedItemNum);
    }

    public override void Hide()
    {
        UiManager.Instance.PlayerUIShowMode(false);

        // Stopping by name matches the string form used in Show; Unity stops a coroutine this way
        // only if it was started by its string name.
        StopCoroutine("KeyInputCoroutine");

        Destroy(gameObject);
    }

    /// <summary>
    /// isExit is never set, so the loop ends only through StopCoroutine in Hide or when the object
    /// is destroyed. Several keys can act in one frame, in the order listed.
    /// </summary>
    private IEnumerator KeyInputCoroutine()
    {
        bool isExit = false;

        while (!isExit)
        {
            yield return null;

            if (SettingManager.PlayerInstance().OnUpKeyMenu(true))
            {
                currentShowInventory.MoveSelected(Inventory.E_MovePos.UP);
            }
            if (SettingManager.PlayerInstance().OnRightKeyMenu(true))
            {
                currentShowInventory.MoveSelected(Inventory.E_MovePos.RIGHT);
            }
            if (SettingManager.PlayerInstance().OnLeftKeyMenu(true))
            {
                currentShowInventory.MoveSelected(Inventory.E_MovePos.LEFT);
            }
            if (SettingManager.PlayerInstance().OnDownKeyMenu(true))
            {
                currentShowInventory.MoveSelected(Inventory.E_MovePos.DOWN);
            }
            if (SettingManager.PlayerInstance().OnTabKey(true))
            {
                TapInven();
            }
            // The use and remove keys are read only when the selected slot allows the action,
            // because && skips the key check otherwise.
            if (currentShowInventory.IsUseable() && SettingManager.PlayerInstance().OnInteractionKey(true))
            {
                currentShowInventory.UseItem();
            }
            if (currentShowInventory.IsRemovePossible() && SettingManager.PlayerInstance().OnBagRemoveKey(true))
            {
                currentShowInventory.RemoveItem();
            }
        }
    }
}
