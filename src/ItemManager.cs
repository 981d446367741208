/*
 * Keeps the player's inventory as a list of Item entries, each tied to its ItemData row, whose bag
 * tab ("B" inner bag, "A" outer bag, "C" notes) decides which list view and which capacity limit
 * apply. Init must run first: it sets the static instance and sizes viewItemCount from the item
 * table. AddItem handles every gain, and every loss through negative counts. viewItemCount is a
 * per-row snapshot of held counts that SetItemForViewList applies back through AddItem, then takes
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
	public enum E_ItemInvenType
	{
		INNER_BAG,
		OUTER_BAG,
		NOTE
	}

	[SerializeField]
	private List<Item> itemList;

	/// <summary>
	/// Indexed like ItemData.rowNames; entry i is the count the view layer holds for row i.
	/// </summary>
	public int[] viewItemCount;

	/// <summary>
	/// Capacity counts entries of a tab, not their summed counts.
	/// </summary>
	private int maxInnerBagItemCount = 24;

	private int maxOuterBagItemCount = 6;

	private const string innerBagTag = "B";

	private const string outBagTag = "A";

	private const string noteTag = "C";

	public string lastGetNoteId = string.Empty;

	public string lastGetInBagItemId = string.Empty;

	private static ItemManager instance_;

	public string GetInnerBagTag()
	{
		return innerBagTag;
	}

	public string GetOutterBagTag()
	{
		return outBagTag;
	}

	/// <summary>
	/// Instance stays null until some Init call has run this.
	/// </summary>
	private static void Load(GameObject go)
	{
		ItemManager.instance_ = go.GetComponent<ItemManager>();
	}

	public static ItemManager Instance
	{
		get
		{
			return ItemManager.instance_;
		}
	}

	public void Init()
	{
		ItemManager.Load(base.gameObject);
		// An existing list is cleared in place, so anyone holding it from GetList sees it empty.
		if (this.itemList == null)
		{
			this.itemList = new List<Item>();
		}
		else
		{
			this.itemList.Clear();
		}
		Google2u.ItemData itemDB = DBRoader.Instance.GetItemDB();
		this.viewItemCount = new int[itemDB.rowNames.Length];
		for (int i = 0; i < itemDB.rowNames.Length; i++)
		{
			this.viewItemCount[i] = 0;
		}
		this.lastGetNoteId = string.Empty;
		this.lastGetInBagItemId = string.Empty;
	}

	public List<Item> GetList()
	{
		return this.itemList;
	}

	public void SetList(List<Item> _itemList)
	{
		Google2u.ItemData itemDB = DBRoader.Instance.GetItemDB();
		// Init empties the old list before the given list takes its place; the given list itself
		// is kept, not copied.
		this.Init();
		this.itemList = _itemList;
		for (int i = 0; i < this.itemList.Count; i++)
		{
			if (this.itemList[i] != null)
			{
				// Each entry's row is looked up again by id; null entries are skipped.
				this.itemList[i].itemRow = DBRoader.Instance.GetItemDB().GetRow(this.itemList[i].id);
			}
		}
		// Resets the view snapshot to match the loaded items.
		this.ResetItemViewInfo();
	}

	public bool IsNullItem()
	{
		return this.itemList == null;
	}

	public int GetMaxBagItemCount()
	{
		return this.maxInnerBagItemCount;
	}

	/// <summary>
	/// Sums count over every entry with this id; AddItem stores each unit as its own entry of count
	/// 1, so three units of one id give 3.
	/// </summary>
	public int GetItemCount(string itemId)
	{
		if (string.IsNullOrEmpty(itemId))
		{
			return 0;
		}
		int totalCount = 0;
		for (int i = 0; i < this.itemList.Count; i++)
		{
			if (this.itemList[i].id.Equals(itemId))
			{
				totalCount += this.itemList[i].count;
			}
		}
		return totalCount;
	}

	/// <summary>
	/// Returns -1 for a row number outside the table, apart from 0 for an item not held.
	/// </summary>
	public int GetItemCountForRowNum(int rowNum)
	{
		if (rowNum < 0)
		{
			return -1;
		}
		if (DBRoader.Instance.GetItemDB().rowNames.Length <= rowNum)
		{
			return -1;
		}
		string itemId = DBRoader.Instance.GetItemDB().rowNames[rowNum];
		return this.GetItemCount(itemId);
	}

	public bool AddItemAndEffectSound(string itemId, int count)
	{
		bool isAdded = this.AddItem(itemId, count);
		if (isAdded)
		{
			AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.ITEM_GET);
		}
		return isAdded;
	}

	public bool IsFullItem(string itemId, int addCount)
	{
		if (string.IsNullOrEmpty(itemId))
		{
			return false;
		}
		// A throwaway entry, built only so its row's bag tab can be checked; nothing is added.
		Item item = new Item();
		item.id = itemId;
		item.itemRow = DBRoader.Instance.GetItemDB().GetRow(itemId);
		item.count = 1;
		return this.IsFullItem(item, addCount);
	}

	/// <summary>
	/// Only the inner and outer tabs can be full; any other tab returns false. With 23 inner
	/// entries and addCount 1, 24 is not above 24, so the item fits; at 24 entries it does not.
	/// </summary>
	public bool IsFullItem(Item item, int addCount)
	{
		if (item == null)
		{
			return false;
		}
		string bagtab = item.itemRow.Bagtab;
		int sameTabCount = 0;
		for (int i = 0; i < this.itemList.Count; i++)
		{
			if (this.itemList[i].itemRow.Bagtab.Equals(bagtab))
			{
				sameTabCount++;
			}
		}
		bool result = false;
		switch (bagtab)
		{
		case innerBagTag:
			if (sameTabCount + addCount > this.maxInnerBagItemCount)
			{
				result = true;
			}
			break;
		case outBagTag:
			if (sameTabCount + addCount > this.maxOuterBagItemCount)
			{
				result = true;
			}
			break;
		}
		return result;
	}

	public List<Item> GetItemList(ItemManager.E_ItemInvenType eItemInvenType)
	{
		if (this.itemList == null)
		{
			return null;
		}
		string invenTag = string.Empty;
		if (eItemInvenType != ItemManager.E_ItemInvenType.INNER_BAG)
		{
			if (eItemInvenType != ItemManager.E_ItemInvenType.OUTER_BAG)
			{
				if (eItemInvenType == ItemManager.E_ItemInvenType.NOTE)
				{
					invenTag = noteTag;
				}
			}
			else
			{
				invenTag = outBagTag;
			}
		}
		else
		{
			invenTag = innerBagTag;
		}
		// Builds a new list, but its entries are the same Item objects the inventory holds.
		return (from t in this.itemList
		where t.itemRow.Bagtab.Equals(invenTag)
		select t).ToList<Item>();
	}

	public bool RemoveItem(string itemId, int removeCount)
	{
		return this.AddItem(itemId, -removeCount);
	}

	public bool AddItem(string itemId, int addCount)
	{
		List<Item> tutorialItems = new List<Item>();
		// itemId may hold several ids separated by commas; each gets the same addCount. On a
		// failure, ids and units already applied stay applied.
		string[] itemIds = itemId.Split(new char[]
		{
			','
		});
		for (int i = 0; i < itemIds.Length; i++)
		{
			string sitemId = itemIds[i];
			if (string.IsNullOrEmpty(sitemId) || !DBRoader.Instance.GetItemDB().rowNames.Contains(sitemId))
			{
				Utility.LogError("Not Found Item Id :" + sitemId);
				return false;
			}
			if (addCount == 0)
			{
				Utility.LogError("Add Count 0 , Not Add Item :" + sitemId);
				return false;
			}
			if (addCount > 0)
			{
				for (int j = 0; j < addCount; j++)
				{
					Item item = new Item();
					item.id = sitemId;
					item.itemRow = DBRoader.Instance.GetItemDB().GetRow(sitemId);
					item.count = 1;
					// Checked one unit at a time, so a full bag stops partway and returns false
					// after adding what fitted.
					if (this.IsFullItem(item, 1))
					{
						Utility.LogWarning("Full Item Inven");
						return false;
					}
					// A type containing "Note_" sets the last note; tutorial items are gathered
					// for one popup; any other item sets the last bag item.
					if (item.itemRow.Type.Contains("Note_"))
					{
						this.lastGetNoteId = item.id;
					}
					else if (item.itemRow.Type.Contains(Item.E_ItemType.tutorial.ToString()))
					{
						tutorialItems.Add(item);
					}
					else
					{
						this.lastGetInBagItemId = item.id;
					}
					this.itemList.Add(item);
				}
			}
			else
			{
				for (int k = 0; k < -addCount; k++)
				{
					// Each unit removed takes the first entry with this id and drops it once its
					// count reaches 0. A unit with no held entry is skipped, and the call still
					// returns true.
					Item heldItem = this.itemList.FirstOrDefault((Item t) => t.id.Equals(sitemId));
					if (heldItem != null)
					{
						if (heldItem.count >= 1)
						{
							heldItem.count--;
						}
						if (!heldItem.itemRow.Type.Contains("Note_"))
						{
							if (heldItem.id.Equals(this.lastGetInBagItemId))
							{
								this.lastGetInBagItemId = string.Empty;
							}
						}
						if (heldItem.count <= 0)
						{
							this.itemList.Remove(heldItem);
						}
					}
				}
			}
			Utility.Log(string.Format("GetNewItem : {0} count :{1}", sitemId, addCount));
		}
		// The popup opens once, for all tutorial items, and only when every id succeeded.
		if (tutorialItems.Count > 0)
		{
			UiManager.Instance.TutorialPopup(tutorialItems);
		}
		return true;
	}

	public void ResetItemViewInfo()
	{
		for (int i = 0; i < this.viewItemCount.Length; i++)
		{
			this.viewItemCount[i] = this.GetItemCountForRowNum(i);
		}
	}

	public void SetItemForViewList()
	{
		Utility.Log("updateItem");
		string itemId = string.Empty;
		int itemCount = 0;
		int countDiff = 0;
		for (int i = 0; i < this.viewItemCount.Length; i++)
		{
			itemId = DBRoader.Instance.GetItemDB().rowNames[i];
			itemCount = this.GetItemCount(itemId);
			// Snapshot minus held: a view count of 3 against 1 held gives AddItem(id, 2); a
			// negative difference removes.
			countDiff = this.viewItemCount[i] - itemCount;
			if (countDiff != 0)
			{
				this.AddItem(itemId, countDiff);
			}
		}
		// Snapshots again, so a count that failed to apply, as on a full bag, is replaced by the
		// actual held count.
		this.ResetItemViewInfo();
	}

	public bool GetItemType(string itemID, Item.E_ItemType eItemType)
	{
		if (string.IsNullOrEmpty(itemID))
		{
			Utility.LogError("Item Id Empty");
			return false;
		}
		if (DBRoader.Instance == null)
		{
			Utility.LogError("Not Found DB");
			return false;
		}
		// Matches when the row's Type contains the enum name as a substring.
		if (DBRoader.Instance.GetItemDB().GetRow(itemID).Type.Contains(eItemType.ToString()))
		{
			return true;
		}
		return false;
	}

	public string GetItemName(string itemId)
	{
		return this.GetItemText(itemId, Item.E_ItemTextType.TITLE);
	}

	public string GetItemDes1(string itemId)
	{
		return this.GetItemText(itemId, Item.E_ItemTextType.DES_1);
	}

	public string GetItemDes2(string itemId)
	{
		return this.GetItemText(itemId, Item.E_ItemTextType.DES_2);
	}

	private string GetItemText(string itemId, Item.E_ItemTextType eItemTextType)
	{
		string result = string.Empty;
		if (string.IsNullOrEmpty(itemId))
		{
			return string.Empty;
		}
		try
		{
			string txtId = string.Empty;
			switch (eItemTextType)
			{
			case Item.E_ItemTextType.TITLE:
				txtId = DBRoader.Instance.GetItemDB().GetRow(itemId).ItemName_ID;
				break;
			case Item.E_ItemTextType.DES_1:
				txtId = DBRoader.Instance.GetItemDB().GetRow(itemId).DescriptionText1;
				break;
			case Item.E_ItemTextType.DES_2:
				txtId = DBRoader.Instance.GetItemDB().GetRow(itemId).DescriptionText2;
				break;
			// Any other text type falls back to the item's name id.
			default:
				txtId = DBRoader.Instance.GetItemDB().GetRow(itemId).ItemName_ID;
				break;
			}
			result = DBRoader.Instance.GetText(txtId);
		}
		catch (UnityException ex)
		{
			Utility.LogError(ex.ToString());
		}
		return result;
	}
}
