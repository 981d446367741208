using UnityEngine;

/// <summary>
/// Vision screen: the player's vision icon lights up and the dialogue window shows the hint of the
/// first VisionList row whose quest is not cleared yet. UiManager.VisionOn builds it on an empty
/// GameObject, so it has no view of its own and uses the player's icon and DialogueManager.
/// </summary>
public class VisionManager : UiBase
{
	/// <summary>
	/// True while the hint message is open; it closes on input, and then this screen closes.
	/// </summary>
	private bool isMessageOpen;

	/// <summary>
	/// Set when there is no hint to show; the screen then closes on its next frame, after
	/// UiManager has finished opening it.
	/// </summary>
	private bool isCloseWait;

	public override void Show()
	{
		UiManager.Instance.PlayerUIShowMode(true);
		this.SetPlayerVisionIcon(true);

		string text = this.GetVisionText();
		if (string.IsNullOrEmpty(text))
		{
			Utility.LogWarning("Not Found Vision Text");
			this.isCloseWait = true;
			return;
		}

		this.isMessageOpen = true;
		DialogueManager.Instance.ShowMessage(text, null, delegate
		{
			this.isMessageOpen = false;
			UiManager.Instance.CurrentUiHide();
		});
	}

	/// <summary>
	/// Closes the hint message if it is still open, turns the icon off and destroys this object.
	/// </summary>
	public override void Hide()
	{
		if (this.isMessageOpen)
		{
			this.isMessageOpen = false;
			DialogueManager.Instance.HideMessage();
		}
		this.SetPlayerVisionIcon(false);
		UiManager.Instance.PlayerUIShowMode(false);
		Object.Destroy(base.gameObject);
	}

	private void Update()
	{
		if (this.isCloseWait)
		{
			this.isCloseWait = false;
			UiManager.Instance.CurrentUiHide();
			return;
		}

		// Damage after Q_15 hides the dialogue window (CharStatus); the vision closes with it.
		if (this.isMessageOpen && !this.IsDialogueShown())
		{
			UiManager.Instance.CurrentUiHide();
		}
	}

	private bool IsDialogueShown()
	{
		if (DialogueManager.Instance == null || DialogueManager.Instance._uiDialogue == null)
		{
			return false;
		}
		return DialogueManager.Instance._uiDialogue.gameObject.activeSelf;
	}

	/// <summary>
	/// Rows are in story order, so the first row whose quest is not cleared is the current goal.
	/// Returns an empty string when every listed quest is cleared.
	/// </summary>
	private string GetVisionText()
	{
		Google2u.VisionList visionDB = DBRoader.Instance.GetVisionListDB();
		if (visionDB == null)
		{
			Utility.LogError("Not Found VisionList DB");
			return string.Empty;
		}

		for (int i = 0; i < visionDB.Rows.Count; i++)
		{
			Google2u.VisionListRow row = visionDB.Rows[i];
			if (string.IsNullOrEmpty(row.Quest_ID) || string.IsNullOrEmpty(row.Text_ID))
			{
				continue;
			}
			if (QuestManager.Instance.GetQuest(row.Quest_ID) == null)
			{
				Utility.LogError("Not Found Vision Quest : " + row.Quest_ID);
				continue;
			}
			if (QuestManager.Instance.IsClearQuest(row.Quest_ID))
			{
				continue;
			}
			return DBRoader.Instance.GetText(row.Text_ID);
		}
		return string.Empty;
	}

	private void SetPlayerVisionIcon(bool isActive)
	{
		MoveChar player = MoveChar.FindPlayer();
		if (player == null)
		{
			return;
		}
		player.SetVisionIconActive(isActive);
	}
}
