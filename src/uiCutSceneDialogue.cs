using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The cut-scene page (view Prefab/UI/CutSceneUi). DialogueManager.CutSceneCourtine steps it
/// through CutsceneText rows: each step shows a picture under a black cover that fades away, then
/// the speaker and text, then the next arrow.
/// </summary>
public class uiCutSceneDialogue : MonoBehaviour
{
	/// <summary>
	/// Speaker name; hidden when the step has no Name_ID. DialogueManager scales it per language.
	/// </summary>
	public UILabel nameLabel;

	public UILabel textLabel;

	[SerializeField]
	private UITexture cutSceneTexture;

	/// <summary>
	/// Black full-screen widget drawn over the picture; FadeInOutAlpha sets its alpha.
	/// </summary>
	[SerializeField]
	private UISprite spriteFadeCover;

	/// <summary>
	/// Shown when a step waits for a tap or the interaction key.
	/// </summary>
	[SerializeField]
	private GameObject goNextArrow;

	/// <summary>
	/// A click on it skips the rest of the cut scene, as the skip key does.
	/// </summary>
	[SerializeField]
	private GameObject goSkipBtn;

	/// <summary>
	/// Folder of the cut-scene pictures; a row's TextureName is the file name.
	/// </summary>
	private const string texturePath = "Coma/Texture/CutScene/";

	private List<Google2u.CutsceneTextRow> stepList = new List<Google2u.CutsceneTextRow>();

	private int curStep;

	private bool isClickSkip;

	private void Awake()
	{
		// The page is made once at start and stays hidden until a cut scene plays.
		this.SetViewActive(false);
	}

	/// <summary>
	/// Collects the steps of the cut scene that starts at cutSceneId: that row and the rows after it
	/// in the table, up to the first row with neither text nor picture, which ends the cut scene.
	/// </summary>
	public void Init(string cutSceneId)
	{
		this.stepList.Clear();
		this.curStep = 0;
		this.isClickSkip = false;

		Google2u.CutsceneText cutSceneDB = DBRoader.Instance.GetCutSceneTextDB();
		if (cutSceneDB == null)
		{
			Utility.LogError("Not Found CutsceneText DB");
		}
		else
		{
			int startRowIndex = Array.IndexOf(cutSceneDB.rowNames, cutSceneId);
			if (startRowIndex < 0)
			{
				Utility.LogError("Not Found CutScene Id : " + cutSceneId);
			}
			else
			{
				for (int i = startRowIndex; i < cutSceneDB.Rows.Count; i++)
				{
					Google2u.CutsceneTextRow row = cutSceneDB.Rows[i];
					if (this.IsCutSceneEndRow(row))
					{
						break;
					}
					this.stepList.Add(row);
				}
			}
		}

		this.SetViewActive(true);
		this.ShowInit();
		this.cutSceneTexture.mainTexture = null;

		if (this.goSkipBtn != null)
		{
			Utility.SetButtonMessage(this.goSkipBtn, base.gameObject, "OnClickSkipBtn", UIButtonMessage.Trigger.OnClick);
		}
	}

	/// <summary>
	/// True while a step is left to show.
	/// </summary>
	public bool CheckNextAction()
	{
		return this.curStep < this.stepList.Count;
	}

	/// <summary>
	/// Marks the current step done; the next step becomes current.
	/// </summary>
	public void CompleteAction()
	{
		if (this.curStep < this.stepList.Count)
		{
			this.curStep++;
		}
	}

	/// <summary>
	/// Alpha of the black cover in percent: 100 (or more, 255 at the start) is fully black and 0
	/// shows the picture.
	/// </summary>
	public void FadeInOutAlpha(int alphaValue)
	{
		if (this.spriteFadeCover == null)
		{
			return;
		}
		this.spriteFadeCover.alpha = Mathf.Clamp01(alphaValue / 100f);
	}

	/// <summary>
	/// Clears the previous step's text and arrow before the next picture fades in.
	/// </summary>
	public void ShowInit()
	{
		this.nameLabel.text = string.Empty;
		this.textLabel.text = string.Empty;
		this.nameLabel.gameObject.SetActive(false);
		this.textLabel.gameObject.SetActive(false);
		if (this.goNextArrow != null)
		{
			this.goNextArrow.SetActive(false);
		}
	}

	/// <summary>
	/// Loads the current step's picture; a step with no TextureName keeps the previous picture.
	/// </summary>
	public void ShowTexture()
	{
		Google2u.CutsceneTextRow row = this.GetCurrentStep();
		if (row == null || string.IsNullOrEmpty(row.TextureName))
		{
			return;
		}

		Texture2D tex = Resources.Load(texturePath + row.TextureName, typeof(Texture2D)) as Texture2D;
		if (tex == null)
		{
			Utility.LogError("Not Found CutScene Texture : " + texturePath + row.TextureName);
			return;
		}
		this.cutSceneTexture.mainTexture = tex;
	}

	public void ShowText()
	{
		Google2u.CutsceneTextRow row = this.GetCurrentStep();
		if (row == null)
		{
			return;
		}

		string charName = DBRoader.Instance.GetCharName(row.Name_ID);
		this.nameLabel.gameObject.SetActive(!string.IsNullOrEmpty(charName));
		this.nameLabel.text = charName;

		string text = string.IsNullOrEmpty(row.Text_ID) ? string.Empty : DBRoader.Instance.GetText(row.Text_ID);
		this.textLabel.gameObject.SetActive(!string.IsNullOrEmpty(text));
		this.textLabel.text = text;
	}

	public void ShowArrow()
	{
		if (this.goNextArrow != null)
		{
			this.goNextArrow.SetActive(true);
		}
	}

	/// <summary>
	/// True once for each press of the skip key or click on the skip button.
	/// </summary>
	public bool InputSkipBtn()
	{
		bool isSkip = this.isClickSkip || SettingManager.PlayerInstance().OnSkipKey(true);
		this.isClickSkip = false;
		return isSkip;
	}

	public void Hide()
	{
		this.stepList.Clear();
		this.curStep = 0;
		this.isClickSkip = false;
		this.cutSceneTexture.mainTexture = null;
		this.SetViewActive(false);
	}

	private Google2u.CutsceneTextRow GetCurrentStep()
	{
		if (this.curStep < 0 || this.curStep >= this.stepList.Count)
		{
			return null;
		}
		return this.stepList[this.curStep];
	}

	/// <summary>
	/// A row with neither Text_ID nor TextureName separates one cut scene from the next.
	/// </summary>
	private bool IsCutSceneEndRow(Google2u.CutsceneTextRow row)
	{
		if (row == null)
		{
			return true;
		}
		return string.IsNullOrEmpty(row.Text_ID) && string.IsNullOrEmpty(row.TextureName);
	}

	private void SetViewActive(bool isActive)
	{
		if (this.cutSceneTexture != null)
		{
			this.cutSceneTexture.gameObject.SetActive(isActive);
		}
		if (this.spriteFadeCover != null)
		{
			this.spriteFadeCover.gameObject.SetActive(isActive);
		}
		if (this.goSkipBtn != null)
		{
			this.goSkipBtn.SetActive(isActive);
		}
		if (!isActive)
		{
			this.nameLabel.gameObject.SetActive(false);
			this.textLabel.gameObject.SetActive(false);
			if (this.goNextArrow != null)
			{
				this.goNextArrow.SetActive(false);
			}
		}
	}

	private void OnClickSkipBtn()
	{
		this.isClickSkip = true;
	}
}
