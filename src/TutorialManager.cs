using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Tutorial screen (view Prefab/UI/Tutorial): pages of tutorial pictures with their title and text
/// from the TutorialData table. A page is open when it needs no item or the player holds its
/// tutorial item. Left and right turn the page; the back key closes and calls the end event.
/// </summary>
public class TutorialManager : UiBase
{
	[SerializeField]
	private UITexture tutorialTexture;

	[SerializeField]
	private UILabel labelTitle;

	[SerializeField]
	private UILabel labelText;

	/// <summary>
	/// Shows "page / pages", e.g. "2 / 5".
	/// </summary>
	[SerializeField]
	private UILabel labelPage;

	/// <summary>
	/// Shown when there is a page that way; a click turns the page.
	/// </summary>
	[SerializeField]
	private GameObject goLeftArrow;

	[SerializeField]
	private GameObject goRightArrow;

	/// <summary>
	/// A click on it closes the screen, as the back key does.
	/// </summary>
	[SerializeField]
	private GameObject goCloseBtn;

	/// <summary>
	/// Folder of the pictures, as NoteManager loads them; a row's TextureName is the file name.
	/// </summary>
	private const string texturePath = "Coma/Texture/Tutorial/";

	private List<Google2u.TutorialDataRow> pageList = new List<Google2u.TutorialDataRow>();

	private int pageNum;

	private Utility.EventFunc eventFunc;

	public void SetEndEvent(Utility.EventFunc eventFunc)
	{
		this.eventFunc = eventFunc;
	}

	public override void Show()
	{
		this.Init();
		UiManager.Instance.PlayerUIShowMode(true);
		// The coroutine is started by name so Hide can stop it by the same name.
		this.StartCoroutine("KeyInputCoroutine");
	}

	public override void Hide()
	{
		UiManager.Instance.PlayerUIShowMode(false);
		this.StopCoroutine("KeyInputCoroutine");
		this.eventFunc = null;
		// The screen is destroyed on close; Show must be called again on a new instance.
		Object.Destroy(base.gameObject);
	}

	private void Init()
	{
		this.pageList.Clear();
		Google2u.TutorialData tutorialDB = DBRoader.Instance.GetTutorialDB();
		if (tutorialDB == null)
		{
			Utility.LogError("Not Found TutorialData DB");
		}
		else
		{
			for (int i = 0; i < tutorialDB.Rows.Count; i++)
			{
				if (this.IsOpenPage(tutorialDB.Rows[i]))
				{
					this.pageList.Add(tutorialDB.Rows[i]);
				}
			}
		}

		if (this.goLeftArrow != null)
		{
			Utility.SetButtonMessage(this.goLeftArrow, base.gameObject, "LeftPage", UIButtonMessage.Trigger.OnClick);
		}
		if (this.goRightArrow != null)
		{
			Utility.SetButtonMessage(this.goRightArrow, base.gameObject, "RightPage", UIButtonMessage.Trigger.OnClick);
		}
		if (this.goCloseBtn != null)
		{
			Utility.SetButtonMessage(this.goCloseBtn, base.gameObject, "BackEvent", UIButtonMessage.Trigger.OnClick);
		}

		this.SetPage(0);
	}

	/// <summary>
	/// A page with no Item_ID is always open; otherwise the player must hold that tutorial item.
	/// </summary>
	private bool IsOpenPage(Google2u.TutorialDataRow row)
	{
		if (string.IsNullOrEmpty(row.Item_ID))
		{
			return true;
		}
		return ItemManager.Instance.GetItemCount(row.Item_ID) > 0;
	}

	private void SetPage(int pageIndex)
	{
		if (this.pageList.Count == 0)
		{
			this.pageNum = 0;
			this.tutorialTexture.mainTexture = null;
			this.tutorialTexture.gameObject.SetActive(false);
			this.labelTitle.text = string.Empty;
			this.labelText.text = string.Empty;
			if (this.labelPage != null)
			{
				this.labelPage.text = string.Empty;
			}
			this.SetArrowActive();
			return;
		}

		this.pageNum = Mathf.Clamp(pageIndex, 0, this.pageList.Count - 1);
		Google2u.TutorialDataRow row = this.pageList[this.pageNum];

		Texture2D tex = null;
		if (!string.IsNullOrEmpty(row.TextureName))
		{
			tex = Resources.Load(texturePath + row.TextureName, typeof(Texture2D)) as Texture2D;
			if (tex == null)
			{
				Utility.LogError("Not Found Tutorial Texture : " + texturePath + row.TextureName);
			}
		}
		this.tutorialTexture.mainTexture = tex;
		this.tutorialTexture.gameObject.SetActive(tex != null);

		this.labelTitle.text = string.IsNullOrEmpty(row.Title_ID) ? string.Empty : DBRoader.Instance.GetText(row.Title_ID);
		this.labelText.text = string.IsNullOrEmpty(row.Text_ID) ? string.Empty : DBRoader.Instance.GetText(row.Text_ID);
		if (this.labelPage != null)
		{
			this.labelPage.text = string.Format("{0} / {1}", this.pageNum + 1, this.pageList.Count);
		}
		this.SetArrowActive();
	}

	private void SetArrowActive()
	{
		if (this.goLeftArrow != null)
		{
			this.goLeftArrow.SetActive(this.pageNum > 0);
		}
		if (this.goRightArrow != null)
		{
			this.goRightArrow.SetActive(this.pageNum < this.pageList.Count - 1);
		}
	}

	/// <summary>
	/// The first and last pages stay where they are; the page sound plays only on a turn.
	/// </summary>
	private void LeftPage()
	{
		if (this.pageNum <= 0)
		{
			return;
		}
		AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.MAP);
		this.SetPage(this.pageNum - 1);
	}

	private void RightPage()
	{
		if (this.pageNum >= this.pageList.Count - 1)
		{
			return;
		}
		AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.MAP);
		this.SetPage(this.pageNum + 1);
	}

	/// <summary>
	/// Opened by the pause menu, the end event runs; opened from the HUD, the screen manager closes
	/// it, so it stops tracking it.
	/// </summary>
	private void BackEvent()
	{
		if (this.eventFunc == null)
		{
			UiManager.Instance.CurrentUiHide();
			return;
		}
		this.eventFunc();
		this.Hide();
	}

	private IEnumerator KeyInputCoroutine()
	{
		while (true)
		{
			// Waits one frame first, so the key that opened the screen is not read again. Frames
			// still pass while the pause menu has stopped time.
			yield return null;

			if (SettingManager.PlayerInstance().OnLeftKeyMenu(true))
			{
				this.LeftPage();
			}
			if (SettingManager.PlayerInstance().OnRightKeyMenu(true))
			{
				this.RightPage();
			}
			if (SettingManager.PlayerInstance().OnEventBackKey(true))
			{
				this.BackEvent();
				yield break;
			}
		}
	}
}
