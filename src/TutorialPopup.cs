using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Popup for newly obtained tutorial items (view Prefab/UI/Tutorial_Popup): shows their tutorial
/// pages one after another. The interaction key or a click goes on; after the last one it closes
/// through UiManager, which tracks it as the current screen.
/// </summary>
public class TutorialPopup : UiBase
{
	[SerializeField]
	private UITexture tutorialTexture;

	[SerializeField]
	private UILabel labelTitle;

	[SerializeField]
	private UILabel labelText;

	/// <summary>
	/// Area whose click goes on, usually the popup's background.
	/// </summary>
	[SerializeField]
	private GameObject goClickArea;

	/// <summary>
	/// Folder of the pictures, the same as the tutorial screen's.
	/// </summary>
	private const string texturePath = "Coma/Texture/Tutorial/";

	private List<Item> popupItemList = new List<Item>();

	private int popupNum;

	private bool isPlayerStateSaved;

	/// <summary>
	/// The player's state before the popup, given back on close unless it was MOVE, which
	/// PlayerUIShowMode(false) restores.
	/// </summary>
	private MoveChar.ESTATE_MODE prevPlayerState = MoveChar.ESTATE_MODE.MOVE;

	public override void Show()
	{
		MoveChar player = MoveChar.FindPlayer();
		if (player != null)
		{
			this.prevPlayerState = player.GetState();
			this.isPlayerStateSaved = true;
		}
		UiManager.Instance.PlayerUIShowMode(true);

		if (this.goClickArea != null)
		{
			Utility.SetButtonMessage(this.goClickArea, base.gameObject, "NextPopup", UIButtonMessage.Trigger.OnClick);
		}
		// The coroutine is started by name so Hide can stop it by the same name.
		this.StartCoroutine("KeyInputCoroutine");
	}

	public override void Hide()
	{
		this.StopCoroutine("KeyInputCoroutine");

		MoveChar player = MoveChar.FindPlayer();
		if (this.isPlayerStateSaved && player != null && this.prevPlayerState != MoveChar.ESTATE_MODE.MOVE)
		{
			player.SetStateMode(this.prevPlayerState);
		}
		else
		{
			UiManager.Instance.PlayerUIShowMode(false);
		}
		Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Shows the first of the given tutorial items; an empty list shows nothing and closes on the
	/// next input.
	/// </summary>
	public void Popup(List<Item> tutorItems)
	{
		this.popupItemList.Clear();
		if (tutorItems != null)
		{
			this.popupItemList.AddRange(tutorItems);
		}
		this.SetPopup(0);
	}

	/// <summary>
	/// The item's TutorialData row gives picture, title and text; without a row the item's own
	/// name and description are shown.
	/// </summary>
	private void SetPopup(int popupIndex)
	{
		this.popupNum = popupIndex;
		if (popupIndex < 0 || popupIndex >= this.popupItemList.Count)
		{
			this.tutorialTexture.mainTexture = null;
			this.tutorialTexture.gameObject.SetActive(false);
			this.labelTitle.text = string.Empty;
			this.labelText.text = string.Empty;
			return;
		}

		Item item = this.popupItemList[popupIndex];
		Google2u.TutorialDataRow row = this.FindTutorialRow(item.id);

		Texture2D tex = null;
		if (row != null && !string.IsNullOrEmpty(row.TextureName))
		{
			tex = Resources.Load(texturePath + row.TextureName, typeof(Texture2D)) as Texture2D;
			if (tex == null)
			{
				Utility.LogError("Not Found Tutorial Texture : " + texturePath + row.TextureName);
			}
		}
		this.tutorialTexture.mainTexture = tex;
		this.tutorialTexture.gameObject.SetActive(tex != null);

		if (row != null)
		{
			this.labelTitle.text = string.IsNullOrEmpty(row.Title_ID) ? string.Empty : DBRoader.Instance.GetText(row.Title_ID);
			this.labelText.text = string.IsNullOrEmpty(row.Text_ID) ? string.Empty : DBRoader.Instance.GetText(row.Text_ID);
		}
		else
		{
			Utility.LogWarning("Not Found Tutorial Row : " + item.id);
			this.labelTitle.text = ItemManager.Instance.GetItemName(item.id);
			this.labelText.text = ItemManager.Instance.GetItemDes1(item.id);
		}
	}

	private Google2u.TutorialDataRow FindTutorialRow(string itemId)
	{
		Google2u.TutorialData tutorialDB = DBRoader.Instance.GetTutorialDB();
		if (tutorialDB == null || string.IsNullOrEmpty(itemId))
		{
			return null;
		}
		for (int i = 0; i < tutorialDB.Rows.Count; i++)
		{
			if (itemId.Equals(tutorialDB.Rows[i].Item_ID))
			{
				return tutorialDB.Rows[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Goes on to the next item, or closes after the last one.
	/// </summary>
	private void NextPopup()
	{
		if (this.popupNum + 1 < this.popupItemList.Count)
		{
			AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.TAP);
			this.SetPopup(this.popupNum + 1);
			return;
		}
		// UiManager tracks the popup while it is the screen it opened last; if another screen was
		// opened over it, only the popup itself closes.
		if (UiManager.Instance.isPopupUiON())
		{
			UiManager.Instance.CurrentUiHide();
		}
		else
		{
			this.Hide();
		}
	}

	private IEnumerator KeyInputCoroutine()
	{
		while (true)
		{
			// Waits one frame first: the popup often opens on the very press that got the item.
			yield return null;

			if (SettingManager.PlayerInstance().OnInteractionKey(true))
			{
				this.NextPopup();
			}
		}
	}
}
