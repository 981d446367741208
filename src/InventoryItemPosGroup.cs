/*
 * Builds and serves the grid of inventory slots, cloned from one template object. Init lays out
 * maxCount clones in rows of nextLineCount, and Inventory then toggles them, sets their sprites
 * and reads their positions for its cursor.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class InventoryItemPosGroup : MonoBehaviour
{
    [SerializeField] private GameObject goItemStartPos;
    [SerializeField] private int maxCount;
    [SerializeField] private int nextLineCount;
    [SerializeField] private float width;
    [SerializeField] private float height;

    List<GameObject> ItemObjectList = new List<GameObject>();

    public void Init()
    {
        if (goItemStartPos == null)
        {
            return;
        }

        // A zero in the inspector takes the bag size from ItemManager.
        if (maxCount == 0)
        {
            maxCount = ItemManager.Instance.GetMaxBagItemCount();
        }

        goItemStartPos.SetActive(false); 

        int x = 0;
        int y = 0;

        if (ItemObjectList == null)
        {
            ItemObjectList = new List<GameObject>();
        }
        else if(ItemObjectList.Count >= maxCount)
        {
            return; 
        }

        // Columns step right by width and rows step by -height. With nextLineCount 4, slot 5 sits
        // at x=1, y=-1 relative to the template.
        for (int i = 0; i < maxCount; i++)
        {
            Vector3 pos = new Vector3(goItemStartPos.transform.position.x + (x * width), goItemStartPos.transform.position.y + (y * height), goItemStartPos.transform.position.z);
            GameObject go = GameObject.Instantiate(goItemStartPos);

            go.transform.parent = this.transform;
            go.transform.position = pos;
            go.name = "item_" + i;

            ItemObjectList.Add(go);

            go.SetActive(false);

            x++;
            if (x >= nextLineCount)
            {
                x = 0;
                y--;
            }
        }
            
    }

    public void SetHideItem()
    {
        for (int i = 0; i < ItemObjectList.Count; i++)
        {
            ItemObjectList[i].SetActive(false);
        }
    }

    public void SetItemActive(int slotIndex, bool isActive)
    {
        try
        {
            ItemObjectList[slotIndex].SetActive(isActive);
        }
        catch (UnityException ue)
        {
            Utility.LogError(ue.ToString());
        }
    }
    
    public void SetSpriteName(int slotIndex, string spriteName)
    {
        try
        {
            // Takes the first UISprite among the slot's children, inactive ones included.
            UISprite uiSprite = ItemObjectList[slotIndex].GetComponentsInChildren<UISprite>(true)[0];
            uiSprite.spriteName = spriteName;
            uiSprite.MakePixelPerfect();
        }
        catch (UnityException ue)
        {
            Utility.LogError(ue.ToString());
        }
    }

    public Vector3 GetItemPos(int slotIndex)
    {
        // An index beyond the clones gives Vector3.zero instead of throwing.
        if (slotIndex >= ItemObjectList.Count)
            return Vector3.zero;

        return ItemObjectList[slotIndex].transform.position;
    }

    public int GetMaxCount()
    {
        return maxCount;
    }
    public int GetNextLineCount()
    {
        return nextLineCount;
    }
}
