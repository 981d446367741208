using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Vending machine screen (view Prefab/UI/VendingMachineUi): the items of machine A or B from the
/// VendingMachineList table with their prices; an item is bought with coins (item I_1) after a yes
/// or no question.
/// </summary>
public class VendingMachineUIManager : UiBase
{
	/// <summary>
	/// The names are the VendingType cells of the table.
	/// </summary>
	public enum E_VendingType
	{
		A,
		B
	}

	/// <summary>
	/// One slot an item for sale, in table order; slots past the machine's items are hidden.
	/// Hovering a slot selects it and a click buys.
	/// </summary>
	[SerializeField]
	private GameObject[] goItemSlots;

	/// <summary>
	/// Index-aligned with goItemSlots.
	/// </summary>
	[SerializeField]
	private UILabel[] labelItemNames;

	[SerializeField]
	private UILabel[] labelItemPrices;

	[SerializeField]
	private UITexture[] textureItems;

	/// <summary>
	/// Description of the selected item.
	/// </summary>
	[SerializeField]
	private UILabel labelItemDes;

	/// <summary>
	/// The player's money, in the format of the coin display.
	/// </summary>
	[SerializeField]
	private UILabel labelMyMoney;

	/// <summary>
	/// Marker put on the selected slot; it is reparented to that slot.
	/// </summary>
	[SerializeField]
	private Transform tmSelectArrow;

	[SerializeField]
	private Vector3 selectArrowLocalPos = new Vector3(-60f, 0f, 0f);

	/// <summary>
	/// A click on it closes the machine, as the back key does.
	/// </summary>
	[SerializeField]
	private GameObject goCloseBtn;

	private Color activeColor = Color.white;

	private Color dimColor = Color.gray;

	private const string coinId = "I_1";

	/// <summary>
	/// Text ids: "{0} for {1}?" asks before buying, and the other says the money is short.
	/// </summary>
	private const string buyCheckTextId = "S_S_20";

	private const string notEnoughMoneyTextId = "S_S_21";

	private E_VendingType eVendingType = E_VendingType.A;

	/// <summary>
	/// The items for sale, one Item each with its price.
	/// </summary>
	private List<Item> saleItemList = new List<Item>();

	private int selectNum;

	/// <summary>
	/// True while a message or question of the machine is open; the machine takes no keys then.
	/// </summary>
	private bool isMessageOpen;

	/// <summary>
	/// The frame a message closed on; the key that closed it is not read again by the machine.
	/// </summary>
	private int messageCloseFrame = -1;

	public void SetType(E_VendingType eType)
	{
		this.eVendingType = eType;
	}

	public override void Show()
	{
		UiManager.Instance.PlayerUIShowMode(true);
		this.Init();
		this.StartCoroutine("KeyInputCoroutine");
	}

	public override void Hide()
	{
		this.StopCoroutine("KeyInputCoroutine");
		if (this.isMessageOpen)
		{
			this.isMessageOpen = false;
			DialogueManager.Instance.HideMessage();
		}
		UiManager.Instance.PlayerUIShowMode(false);
		Object.Destroy(base.gameObject);
	}

	private void Init()
	{
		this.saleItemList.Clear();
		this.isMessageOpen = false;

		Google2u.VendingMachineList vendingDB = DBRoader.Instance.GetVendingMachineListDB();
		if (vendingDB == null)
		{
			Utility.LogError("Not Found VendingMachineList DB");
		}
		else
		{
			string typeName = this.eVendingType.ToString();
			for (int i = 0; i < vendingDB.Rows.Count; i++)
			{
				Google2u.VendingMachineListRow row = vendingDB.Rows[i];
				if (!typeName.Equals(row.VendingType))
				{
					continue;
				}
				Google2u.ItemDataRow itemRow = DBRoader.Instance.GetItemDB().GetRow(row.Item_ID);
				if (itemRow == null)
				{
					Utility.LogError("Not Found Vending Item : " + row.Item_ID);
					continue;
				}
				Item item = new Item();
				item.id = row.Item_ID;
				item.itemRow = itemRow;
				item.count = 1;
				item.price = row.Price;
				this.saleItemList.Add(item);
			}
		}

		if (this.saleItemList.Count > this.goItemSlots.Length)
		{
			Utility.LogError("Vending Slot Count Over : " + this.saleItemList.Count);
		}

		for (int i = 0; i < this.goItemSlots.Length; i++)
		{
			bool isUse = i < this.saleItemList.Count;
			this.goItemSlots[i].SetActive(isUse);
			if (!isUse)
			{
				continue;
			}
			Item item = this.saleItemList[i];
			this.labelItemNames[i].text = ItemManager.Instance.GetItemName(item.id);
			this.labelItemPrices[i].text = this.GetMoneyText(item.price);
			if (this.textureItems != null && i < this.textureItems.Length && this.textureItems[i] != null)
			{
				// The same pictures as the bag.
				this.textureItems[i].mainTexture = Resources.Load("Coma/Texture/Inventory/Item/Items/" + item.id, typeof(Texture2D)) as Texture2D;
			}
			Utility.SetButtonMessage(this.goItemSlots[i], base.gameObject, "OnMouseOverSlot", UIButtonMessage.Trigger.OnMouseOver);
			Utility.SetButtonMessage(this.goItemSlots[i], base.gameObject, "OnClickSlot", UIButtonMessage.Trigger.OnClick);
		}

		if (this.goCloseBtn != null)
		{
			Utility.SetButtonMessage(this.goCloseBtn, base.gameObject, "CloseEvent", UIButtonMessage.Trigger.OnClick);
		}

		this.ResetMyMoney();
		this.SetSelect(0);
	}

	/// <summary>
	/// Money is coins times the coin item's AddValue, as CoinManager counts it.
	/// </summary>
	private int GetCoinUnitPrice()
	{
		int unitPrice = DBRoader.Instance.GetItemDB().GetRow(coinId).AddValue;
		return (unitPrice > 0) ? unitPrice : 1;
	}

	private int GetMyMoney()
	{
		return ItemManager.Instance.GetItemCount(coinId) * this.GetCoinUnitPrice();
	}

	/// <summary>
	/// Coins taken for a price; a price between two coin values takes the larger number of coins.
	/// </summary>
	private int GetCoinCount(int price)
	{
		if (price <= 0)
		{
			return 0;
		}
		int unitPrice = this.GetCoinUnitPrice();
		return (price + unitPrice - 1) / unitPrice;
	}

	/// <summary>
	/// The coin display's format: 100 or less plain, more with grouping, e.g. "1,500 ￦".
	/// </summary>
	private string GetMoneyText(int money)
	{
		string priceFormat = "{0:0,0} {1}";
		if (money <= 100)
		{
			priceFormat = "{0}{1}";
		}
		return string.Format(priceFormat, money, "\uFFE6");
	}

	private void ResetMyMoney()
	{
		if (this.labelMyMoney == null)
		{
			return;
		}
		this.labelMyMoney.text = this.GetMoneyText(this.GetMyMoney());
	}

	private void SetSelect(int itemIndex)
	{
		if (this.saleItemList.Count == 0)
		{
			this.selectNum = 0;
			if (this.labelItemDes != null)
			{
				this.labelItemDes.text = string.Empty;
			}
			if (this.tmSelectArrow != null)
			{
				this.tmSelectArrow.gameObject.SetActive(false);
			}
			return;
		}

		this.selectNum = Mathf.Clamp(itemIndex, 0, Mathf.Min(this.saleItemList.Count, this.goItemSlots.Length) - 1);
		for (int i = 0; i < this.goItemSlots.Length && i < this.saleItemList.Count; i++)
		{
			this.labelItemNames[i].color = (i == this.selectNum) ? this.activeColor : this.dimColor;
		}
		if (this.tmSelectArrow != null)
		{
			this.tmSelectArrow.gameObject.SetActive(true);
			this.tmSelectArrow.parent = this.goItemSlots[this.selectNum].transform;
			this.tmSelectArrow.localPosition = this.selectArrowLocalPos;
		}
		if (this.labelItemDes != null)
		{
			this.labelItemDes.text = ItemManager.Instance.GetItemDes1(this.saleItemList[this.selectNum].id);
		}
	}

	private void MoveSelect(int addNum)
	{
		int prevNum = this.selectNum;
		this.SetSelect(this.selectNum + addNum);
		if (prevNum != this.selectNum)
		{
			AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.TAP);
		}
	}

	/// <summary>
	/// Short money or a full bag only shows a message; otherwise a yes or no question buys on yes.
	/// </summary>
	private void EnterItem()
	{
		if (this.selectNum < 0 || this.selectNum >= this.saleItemList.Count)
		{
			return;
		}

		Item item = this.saleItemList[this.selectNum];
		string itemName = ItemManager.Instance.GetItemName(item.id);

		if (ItemManager.Instance.GetItemCount(coinId) < this.GetCoinCount(item.price))
		{
			this.OpenMessage(DBRoader.Instance.GetText(notEnoughMoneyTextId), false);
			return;
		}

		if (ItemManager.Instance.IsFullItem(item.id, 1))
		{
			this.OpenMessage(string.Format(DBRoader.Instance.GetText(SettingManager.StringDefineInstance.FullItemInven), itemName), false);
			return;
		}

		string text = string.Format(DBRoader.Instance.GetText(buyCheckTextId), itemName, this.GetMoneyText(item.price));
		this.OpenMessage(text, true);
	}

	private void OpenMessage(string text, bool isBuyCheck)
	{
		// Set here as well as in startFunc, so the machine stops taking keys at once.
		this.isMessageOpen = true;
		MoveChar.NavigatorFunc startFunc = delegate
		{
			this.isMessageOpen = true;
		};
		MoveChar.NavigatorFunc endFunc = delegate
		{
			this.isMessageOpen = false;
			this.messageCloseFrame = Time.frameCount;
		};

		if (isBuyCheck)
		{
			// Both choices need a function for the question to show yes and no.
			DialogueManager.Instance.ShowYesNoMessage(text, startFunc, endFunc, new MoveChar.NavigatorFunc(this.BuyItem), delegate
			{
			});
		}
		else
		{
			DialogueManager.Instance.ShowMessage(text, startFunc, endFunc);
		}
	}

	/// <summary>
	/// Takes the coins, then adds the item; the coins come back if the item cannot be added.
	/// </summary>
	private void BuyItem()
	{
		if (this.selectNum < 0 || this.selectNum >= this.saleItemList.Count)
		{
			return;
		}

		Item item = this.saleItemList[this.selectNum];
		int coinCount = this.GetCoinCount(item.price);
		if (ItemManager.Instance.GetItemCount(coinId) < coinCount)
		{
			return;
		}

		if (coinCount > 0)
		{
			ItemManager.Instance.RemoveItem(coinId, coinCount);
		}
		if (!ItemManager.Instance.AddItemAndEffectSound(item.id, 1))
		{
			Utility.LogError("Vending Buy Fail : " + item.id);
			if (coinCount > 0)
			{
				ItemManager.Instance.AddItem(coinId, coinCount);
			}
		}
		else
		{
			Utility.Log(string.Format("Vending Buy : {0} price :{1}", item.id, item.price));
		}

		ItemManager.Instance.ResetItemViewInfo();
		// The coin display counts coins again from the inventory.
		StatusManager.Instance.AddPlayerCoin(-coinCount);
		this.ResetMyMoney();
	}

	/// <summary>
	/// Closes through UiManager, which tracks this screen as the current one; if another screen
	/// was opened over it, only the machine itself closes.
	/// </summary>
	private void CloseEvent()
	{
		if (this.isMessageOpen)
		{
			return;
		}
		if (UiManager.Instance.isOpenVendingMachine())
		{
			UiManager.Instance.CurrentUiHide();
		}
		else
		{
			this.Hide();
		}
	}

	private void OnMouseOverSlot(GameObject go)
	{
		if (this.isMessageOpen)
		{
			return;
		}
		int slotIndex = System.Array.IndexOf(this.goItemSlots, go);
		if (slotIndex < 0 || slotIndex == this.selectNum)
		{
			return;
		}
		this.MoveSelect(slotIndex - this.selectNum);
	}

	private void OnClickSlot(GameObject go)
	{
		if (this.isMessageOpen)
		{
			return;
		}
		int slotIndex = System.Array.IndexOf(this.goItemSlots, go);
		if (slotIndex < 0)
		{
			return;
		}
		this.SetSelect(slotIndex);
		this.EnterItem();
	}

	private IEnumerator KeyInputCoroutine()
	{
		while (true)
		{
			// Waits one frame first, so the key that opened the machine is not read as a choice.
			yield return null;

			if (this.isMessageOpen || Time.frameCount == this.messageCloseFrame)
			{
				continue;
			}

			if (SettingManager.PlayerInstance().OnUpKeyMenu(true) || SettingManager.PlayerInstance().OnLeftKeyMenu(true))
			{
				this.MoveSelect(-1);
			}
			if (SettingManager.PlayerInstance().OnDownKeyMenu(true) || SettingManager.PlayerInstance().OnRightKeyMenu(true))
			{
				this.MoveSelect(1);
			}
			if (SettingManager.PlayerInstance().OnInteractionKey(true))
			{
				this.EnterItem();
				continue;
			}
			if (SettingManager.PlayerInstance().OnEventBackKey(true))
			{
				this.CloseEvent();
				yield break;
			}
		}
	}
}
