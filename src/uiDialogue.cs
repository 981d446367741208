using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The dialogue window (view Prefab/UI/DialogueUi). DialogueManager drives it: an event shows
/// DialogueText rows one per input, typed out by DialogueManager; a message shows one plain text,
/// optionally with a yes/no choice.
/// </summary>
public class uiDialogue : MonoBehaviour
{
	/// <summary>
	/// Speaker name; hidden when the row has no Name_ID. DialogueManager scales it per language.
	/// </summary>
	public UILabel nameLabel;

	/// <summary>
	/// Text of a row spoken by a named speaker, under the name.
	/// </summary>
	public UILabel text1Label;

	/// <summary>
	/// Text without a speaker: messages, yes/no questions and rows with an empty Name_ID.
	/// </summary>
	public UILabel text2Label;

	[SerializeField]
	private UITexture leftTexture;

	[SerializeField]
	private UITexture rightTexture;

	/// <summary>
	/// Parent of the choice labels; shown only while a choice is open.
	/// </summary>
	[SerializeField]
	private GameObject goSelectGroup;

	/// <summary>
	/// One label a choice, top to bottom; a row can offer at most this many choices.
	/// </summary>
	[SerializeField]
	private UILabel[] selectLabels;

	/// <summary>
	/// Marker put beside the chosen label; it is reparented to that label.
	/// </summary>
	[SerializeField]
	private Transform tmSelectArrow;

	[SerializeField]
	private Vector3 selectArrowLocalPos = new Vector3(-30f, 0f, 0f);

	/// <summary>
	/// Seconds after a row or message appears during which input is not taken, so the press that
	/// opened it does not also close it.
	/// </summary>
	[SerializeField]
	private float inputWaitTime = 0.3f;

	private Color activeColor = Color.white;

	private Color dimColor = Color.gray;

	/// <summary>
	/// Folder of the left and right pictures; a row's TextureType names the subfolder.
	/// </summary>
	private const string texturePath = "Coma/Texture/Dialogue/";

	/// <summary>
	/// Text ids of the yes and no choices, as in SaveDataUi.
	/// </summary>
	private const string yesId = "S_S_17";

	private const string noId = "S_S_18";

	/// <summary>
	/// Rows still to come in this event, first one next; conditions are checked when a row comes up,
	/// so a quest cleared by an earlier row counts.
	/// </summary>
	private List<string> rowIdList = new List<string>();

	private Google2u.DialogueTextRow curRow;

	private bool isEventEnd;

	/// <summary>
	/// True when a shown row changed quests or items and the player's event zones have not been
	/// refreshed yet.
	/// </summary>
	private bool isNaviEventDirty;

	private bool isSelectMode;

	private int selectNum;

	private int selectCount;

	/// <summary>
	/// Row ids the choices of a dialogue row go on with, index-aligned with the choice labels.
	/// </summary>
	private string[] selectEventIds;

	/// <summary>
	/// Actions of a yes/no message, index-aligned with the choice labels.
	/// </summary>
	private MoveChar.NavigatorFunc[] selectFuncs;

	private float waitInputEndTime;

	public void Show()
	{
		base.gameObject.SetActive(true);
		this.ResetView();
	}

	/// <summary>
	/// Closes the window at once. Zone prompts are refreshed if a shown row changed quests or items
	/// and the event did not reach its end.
	/// </summary>
	public void Hide()
	{
		this.StopAniText();

		if (this.isNaviEventDirty)
		{
			this.UpdatePlayerNaviEvent(false);
		}

		this.rowIdList.Clear();
		this.curRow = null;
		this.isEventEnd = false;
		this.SetSelectMode(false);
		this.selectEventIds = null;
		this.selectFuncs = null;
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Starts an event with its row ids; the first row is shown by the first ShowDialogue.
	/// </summary>
	public void SetInit(string[] rowIds)
	{
		this.rowIdList.Clear();
		if (rowIds != null)
		{
			this.rowIdList.AddRange(rowIds);
		}
		this.curRow = null;
		this.isEventEnd = false;
		this.isNaviEventDirty = false;
		this.selectEventIds = null;
		this.selectFuncs = null;
		this.SetSelectMode(false);
		this.waitInputEndTime = 0f;
	}

	/// <summary>
	/// An input of the event: an open choice is taken, and the input that closes an ended event
	/// refreshes the player's event zones, behind a black fade when the event asks for it.
	/// </summary>
	public void InputEvent(bool isFadeEvent)
	{
		if (this.isSelectMode)
		{
			this.EventSelect();
			return;
		}

		if (this.isEventEnd)
		{
			this.UpdatePlayerNaviEvent(isFadeEvent);
		}
	}

	/// <summary>
	/// Shows the next row whose conditions hold and gives what it gives. Returns false once the
	/// last row is shown (or none was left), so the next input ends the event; a row with a choice
	/// always returns true.
	/// </summary>
	public bool ShowDialogue()
	{
		Google2u.DialogueTextRow row = this.PopNextRow();
		if (row == null)
		{
			this.isEventEnd = true;
			return false;
		}

		this.ShowRow(row);
		this.GiveRowReward(row);

		if (this.isSelectMode)
		{
			return true;
		}

		// Rewards are given before this look-ahead, so a quest cleared by this row counts.
		if (!this.HasNextRow())
		{
			this.isEventEnd = true;
			return false;
		}
		return true;
	}

	public bool IsWaitInputTime()
	{
		return Time.realtimeSinceStartup < this.waitInputEndTime;
	}

	/// <summary>
	/// Only a dialogue row marked CancelPossible can be cancelled; a message never can.
	/// </summary>
	public bool CheckCancelPossible()
	{
		if (this.curRow == null)
		{
			return false;
		}
		return this.curRow.CancelPossible;
	}

	/// <summary>
	/// Shows a plain text without a speaker; DialogueManager closes it on input.
	/// </summary>
	public void ShowMessage(string text)
	{
		this.Show();
		this.SetMessageText(text);
		this.StartWaitInput();
	}

	/// <summary>
	/// Shows a question with yes and no; EventSelect runs the chosen function.
	/// </summary>
	public void ShowSelectYesNoMessage(string text, MoveChar.NavigatorFunc yesFunc, MoveChar.NavigatorFunc noFunc)
	{
		this.Show();
		this.SetMessageText(text);

		string[] texts = new string[]
		{
			DBRoader.Instance.GetText(yesId),
			DBRoader.Instance.GetText(noId)
		};
		this.selectFuncs = new MoveChar.NavigatorFunc[] { yesFunc, noFunc };
		this.selectEventIds = null;
		this.OpenSelect(texts);
		this.StartWaitInput();
	}

	/// <summary>
	/// Moves the choice up; it stops at the top, so a held key does no harm.
	/// </summary>
	public void ArrowUp()
	{
		if (!this.isSelectMode)
		{
			return;
		}
		if (this.selectNum <= 0)
		{
			return;
		}
		this.SetSelect(this.selectNum - 1);
	}

	public void ArrowDown()
	{
		if (!this.isSelectMode)
		{
			return;
		}
		if (this.selectNum >= this.selectCount - 1)
		{
			return;
		}
		this.SetSelect(this.selectNum + 1);
	}

	/// <summary>
	/// Takes the open choice: a yes/no message runs its function; a dialogue row goes on with the
	/// chosen row id in place of the rows left.
	/// </summary>
	public void EventSelect()
	{
		if (!this.isSelectMode)
		{
			return;
		}

		int choiceIndex = this.selectNum;
		MoveChar.NavigatorFunc[] funcs = this.selectFuncs;
		string[] eventIds = this.selectEventIds;

		this.SetSelectMode(false);
		this.selectFuncs = null;
		this.selectEventIds = null;

		if (funcs != null)
		{
			if (choiceIndex < funcs.Length && funcs[choiceIndex] != null)
			{
				funcs[choiceIndex]();
			}
			return;
		}

		if (eventIds == null || choiceIndex >= eventIds.Length)
		{
			return;
		}

		string eventId = eventIds[choiceIndex].Trim();
		Utility.Log("Dialogue Select : " + choiceIndex + " / " + eventId);
		this.rowIdList.Clear();
		this.AddSelectEventRows(eventId);
	}

	/// <summary>
	/// The chosen row and the rows after it in the table that carry the same Key, so one choice can
	/// lead to several lines.
	/// </summary>
	private void AddSelectEventRows(string eventId)
	{
		if (string.IsNullOrEmpty(eventId))
		{
			return;
		}

		Google2u.DialogueTextRow firstRow = DBRoader.Instance.GetDialogueText(eventId);
		if (firstRow == null)
		{
			Utility.LogError("Not Found Select Event Id : " + eventId);
			return;
		}

		this.rowIdList.Add(eventId);
		if (string.IsNullOrEmpty(firstRow.Key))
		{
			return;
		}

		Google2u.DialogueText.rowIds firstId = (Google2u.DialogueText.rowIds)Enum.Parse(typeof(Google2u.DialogueText.rowIds), eventId);
		int rowCount = Enum.GetValues(typeof(Google2u.DialogueText.rowIds)).Length;
		for (int i = (int)firstId + 1; i < rowCount; i++)
		{
			Google2u.DialogueText.rowIds nextId = (Google2u.DialogueText.rowIds)i;
			Google2u.DialogueTextRow row = null;
			try
			{
				row = DBRoader.Instance.GetDialogueText(nextId);
			}
			catch (ArgumentOutOfRangeException)
			{
				// Past the last row loaded.
				row = null;
			}
			if (row == null || !firstRow.Key.Equals(row.Key))
			{
				break;
			}
			this.rowIdList.Add(nextId.ToString());
		}
	}

	private void ResetView()
	{
		this.StopAniText();
		this.nameLabel.text = string.Empty;
		this.text1Label.text = string.Empty;
		this.text2Label.text = string.Empty;
		this.nameLabel.gameObject.SetActive(false);
		this.text1Label.gameObject.SetActive(false);
		this.text2Label.gameObject.SetActive(false);
		this.SetTexture(this.leftTexture, string.Empty, string.Empty);
		this.SetTexture(this.rightTexture, string.Empty, string.Empty);
		this.curRow = null;
		this.SetSelectMode(false);
	}

	private void SetMessageText(string text)
	{
		this.curRow = null;
		this.text2Label.gameObject.SetActive(true);
		this.text2Label.text = text;
	}

	private void StartWaitInput()
	{
		this.waitInputEndTime = Time.realtimeSinceStartup + this.inputWaitTime;
	}

	/// <summary>
	/// Stops a running type-out, since the label it writes to is being reused or hidden.
	/// </summary>
	private void StopAniText()
	{
		if (DialogueManager.Instance == null)
		{
			return;
		}
		DialogueManager.Instance.StopCoroutine("ShowAniTextCoroutine");
		DialogueManager.Instance.ShowAniTextInit();
	}

	/// <summary>
	/// A row is shown only when its StartConditionQuest is cleared (or empty) and its
	/// EndConditionQuest is not cleared (or empty).
	/// </summary>
	private bool CheckRowCondition(Google2u.DialogueTextRow row)
	{
		if (!string.IsNullOrEmpty(row.StartConditionQuest) && !QuestManager.Instance.IsClearQuest(row.StartConditionQuest))
		{
			return false;
		}
		if (!string.IsNullOrEmpty(row.EndConditionQuest) && QuestManager.Instance.IsClearQuest(row.EndConditionQuest))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Takes row ids off the front until one names a row whose conditions hold; null when none is
	/// left.
	/// </summary>
	private Google2u.DialogueTextRow PopNextRow()
	{
		while (this.rowIdList.Count > 0)
		{
			string rowId = this.rowIdList[0];
			this.rowIdList.RemoveAt(0);

			if (string.IsNullOrEmpty(rowId))
			{
				continue;
			}
			Google2u.DialogueTextRow row = DBRoader.Instance.GetDialogueText(rowId.Trim());
			if (row == null)
			{
				Utility.LogError("Not Found Dialogue Row : " + rowId);
				continue;
			}
			if (!this.CheckRowCondition(row))
			{
				continue;
			}
			return row;
		}
		return null;
	}

	private bool HasNextRow()
	{
		for (int i = 0; i < this.rowIdList.Count; i++)
		{
			if (string.IsNullOrEmpty(this.rowIdList[i]))
			{
				continue;
			}
			Google2u.DialogueTextRow row = DBRoader.Instance.GetDialogueText(this.rowIdList[i].Trim());
			if (row != null && this.CheckRowCondition(row))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Speaker, pictures, choice and the text, which DialogueManager types out.
	/// </summary>
	private void ShowRow(Google2u.DialogueTextRow row)
	{
		this.StopAniText();
		this.curRow = row;

		string charName = DBRoader.Instance.GetCharName(row.Name_ID);
		bool hasName = !string.IsNullOrEmpty(charName);
		this.nameLabel.gameObject.SetActive(hasName);
		this.nameLabel.text = charName;

		UILabel showLabel = hasName ? this.text1Label : this.text2Label;
		UILabel otherLabel = hasName ? this.text2Label : this.text1Label;
		otherLabel.text = string.Empty;
		otherLabel.gameObject.SetActive(false);
		showLabel.gameObject.SetActive(true);
		showLabel.text = string.IsNullOrEmpty(row.Text_ID) ? string.Empty : DBRoader.Instance.GetText(row.Text_ID);

		this.SetTexture(this.leftTexture, row.LeftTextureType, row.LeftTexture);
		this.SetTexture(this.rightTexture, row.RightTextureType, row.RightTexture);

		this.selectFuncs = null;
		this.selectEventIds = null;
		if (string.IsNullOrEmpty(row.NextEventSelect_ID))
		{
			this.SetSelectMode(false);
		}
		else
		{
			this.selectEventIds = row.NextEventSelect_ID.Split(',');
			string[] textIds = string.IsNullOrEmpty(row.NextEventSelectText) ? new string[0] : row.NextEventSelectText.Split(',');
			string[] texts = new string[this.selectEventIds.Length];
			for (int i = 0; i < texts.Length; i++)
			{
				texts[i] = (i < textIds.Length && !string.IsNullOrEmpty(textIds[i].Trim())) ? DBRoader.Instance.GetText(textIds[i].Trim()) : string.Empty;
			}
			this.OpenSelect(texts);
		}

		if (DialogueManager.Instance != null && !string.IsNullOrEmpty(showLabel.text))
		{
			DialogueManager.Instance.ShowAniTextProcess(showLabel);
		}
		this.StartWaitInput();
	}

	/// <summary>
	/// Items (a negative count takes them), a cleared quest and an achievement, given once each
	/// time the row is shown.
	/// </summary>
	private void GiveRowReward(Google2u.DialogueTextRow row)
	{
		if (!string.IsNullOrEmpty(row.RewardItem_ID) && row.RewardItemNum != 0)
		{
			bool isItemChanged = false;
			if (row.RewardItemNum > 0)
			{
				isItemChanged = ItemManager.Instance.AddItemAndEffectSound(row.RewardItem_ID, row.RewardItemNum);
			}
			else
			{
				isItemChanged = ItemManager.Instance.RemoveItem(row.RewardItem_ID, -row.RewardItemNum);
			}
			if (isItemChanged)
			{
				ItemManager.Instance.ResetItemViewInfo();
				// The coin display counts coins again from the inventory.
				if (this.IsCoinItem(row.RewardItem_ID))
				{
					StatusManager.Instance.AddPlayerCoin(row.RewardItemNum);
				}
			}
			this.isNaviEventDirty = true;
		}

		if (!string.IsNullOrEmpty(row.ClearQuest))
		{
			string[] questIds = row.ClearQuest.Split(',');
			for (int i = 0; i < questIds.Length; i++)
			{
				QuestManager.Instance.ClearQuest(questIds[i].Trim());
			}
			this.isNaviEventDirty = true;
		}

		if (!string.IsNullOrEmpty(row.Achievement_ID))
		{
			AchievementManager.Instance.AddClear(row.Achievement_ID);
		}
	}

	/// <summary>
	/// itemIds may be a comma list, as ItemManager.AddItem takes it.
	/// </summary>
	private bool IsCoinItem(string itemIds)
	{
		string[] ids = itemIds.Split(',');
		for (int i = 0; i < ids.Length; i++)
		{
			if (ItemManager.Instance.GetItemType(ids[i].Trim(), Item.E_ItemType.Coin))
			{
				return true;
			}
		}
		return false;
	}

	private void UpdatePlayerNaviEvent(bool isFadeOut)
	{
		this.isNaviEventDirty = false;
		MoveChar player = MoveChar.FindPlayer();
		if (player == null)
		{
			return;
		}
		player.UpdateActiveNaviEvent(isFadeOut);
	}

	/// <summary>
	/// An empty name hides the picture; TextureType, when set, is the subfolder under
	/// Coma/Texture/Dialogue/.
	/// </summary>
	private void SetTexture(UITexture uiTexture, string textureType, string textureName)
	{
		if (uiTexture == null)
		{
			return;
		}
		if (string.IsNullOrEmpty(textureName))
		{
			uiTexture.mainTexture = null;
			uiTexture.gameObject.SetActive(false);
			return;
		}

		string path = texturePath;
		if (!string.IsNullOrEmpty(textureType))
		{
			path += textureType + "/";
		}
		Texture2D tex = Resources.Load(path + textureName, typeof(Texture2D)) as Texture2D;
		if (tex == null)
		{
			Utility.LogError("Not Found Dialogue Texture : " + path + textureName);
		}
		uiTexture.mainTexture = tex;
		uiTexture.gameObject.SetActive(tex != null);
	}

	private void OpenSelect(string[] texts)
	{
		if (this.selectLabels == null || this.selectLabels.Length == 0)
		{
			Utility.LogError("Not Found selectLabels");
			this.SetSelectMode(false);
			return;
		}
		if (texts.Length > this.selectLabels.Length)
		{
			Utility.LogError("Select Count Over : " + texts.Length);
		}

		this.selectCount = Mathf.Min(texts.Length, this.selectLabels.Length);
		for (int i = 0; i < this.selectLabels.Length; i++)
		{
			bool isUse = i < this.selectCount;
			this.selectLabels[i].gameObject.SetActive(isUse);
			this.selectLabels[i].text = isUse ? texts[i] : string.Empty;
			if (isUse)
			{
				// Hovering a choice selects it; the interaction key takes it.
				Utility.SetButtonMessage(this.selectLabels[i].gameObject, base.gameObject, "OnMouseOverSelect", UIButtonMessage.Trigger.OnMouseOver);
			}
		}

		this.SetSelectMode(this.selectCount > 0);
		if (this.isSelectMode)
		{
			this.selectNum = 0;
			this.SetSelect(0);
		}
	}

	private void SetSelectMode(bool isOn)
	{
		this.isSelectMode = isOn;
		if (!isOn)
		{
			this.selectNum = 0;
			this.selectCount = 0;
		}
		if (this.goSelectGroup != null)
		{
			this.goSelectGroup.SetActive(isOn);
		}
		if (this.tmSelectArrow != null)
		{
			this.tmSelectArrow.gameObject.SetActive(isOn);
		}
	}

	private void SetSelect(int choiceIndex)
	{
		bool isChange = this.selectNum != choiceIndex;
		this.selectNum = choiceIndex;
		for (int i = 0; i < this.selectCount; i++)
		{
			this.selectLabels[i].color = (i == choiceIndex) ? this.activeColor : this.dimColor;
		}
		if (this.tmSelectArrow != null)
		{
			this.tmSelectArrow.parent = this.selectLabels[choiceIndex].transform;
			this.tmSelectArrow.localPosition = this.selectArrowLocalPos;
		}
		if (isChange && AudioManager.Instance != null)
		{
			AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.TAP);
		}
	}

	private void OnMouseOverSelect(GameObject go)
	{
		if (!this.isSelectMode)
		{
			return;
		}
		for (int i = 0; i < this.selectCount; i++)
		{
			if (go == this.selectLabels[i].gameObject)
			{
				this.SetSelect(i);
				return;
			}
		}
	}
}
