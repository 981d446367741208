/*
 * Draws a debug overlay on each OnGUI pass, and only while ApplicationManager.forceCheatOn is set.
 * OnGUI can show Utility.viewText in a red box and flips the scene-jump grid with a Show/Hide
 * button, then runs SceneEdit before StatusEdit. SceneEdit jumps to scene levels 1 to 10 at one of
 * four target positions and offers quest, item and game-start shortcuts. StatusEdit opens one of
 * four button groups that change player life, stamina, debuffs, save data, clear count and the
 * state of a MonControl. Only the private toggles and the static curSceneName carry state from
 * frame to frame.
 */
using UnityEngine;
using static Debuff;


public class CheatManager : MonoBehaviour
{
	/// <summary>
	/// Static, so all instances share it; Init sets it, and so does each scene jump made from the
	/// grid.
	/// </summary>
	public static string curSceneName = string.Empty;

	/// <summary>
	/// Kept in step with sceneMoveShow, so it reads "Hide" while the grid is open.
	/// </summary>
	private string cheatTitleText = "Show";

	private bool sceneMoveShow	= false;
	private bool heartEdit		= false;
	/// <summary>
	/// Set once when the instance is built, not each frame; with a width of 1280, x is 980 and the
	/// toggle button spans 1180 to 1280.
	/// </summary>
	private int x = Screen.width - 300;
	/// <summary>
	/// Never assigned here, so the panel stays on the top row at 0.
	/// </summary>
	private int y;
	/// <summary>
	/// 0 shows the group menu, and 1 to 4 show status, debuff, data and killer-state groups; each
	/// group's HIDE button sets it back to 0.
	/// </summary>
	private int buttonGroupSelect = 0;
	public void Init()
	{
		if (!ApplicationManager.forceCheatOn) return;
		curSceneName = Application.loadedLevelName;
	}

	void OnGUI()
	{
		if (!ApplicationManager.forceCheatOn) return;

		// Shown only when error-view mode is on and there is text, as a 600 by 200 box at the
		// bottom-left.
		if (ApplicationManager.forceErrorViewMode && !string.IsNullOrEmpty(Utility.viewText))
		{
			GUI.color = Color.red;
			GUI.TextArea(new Rect(0, Screen.height - 200, 600, 200), Utility.viewText);
			GUI.color = Color.white;
		}

		if (GUI.Button(new Rect(x+200, y, 100, 20), cheatTitleText))
		{
			sceneMoveShow = !sceneMoveShow;
			if (sceneMoveShow)
				cheatTitleText = "Hide";
			else
				cheatTitleText = "Show";
		}

		// A return inside SceneEdit leaves only SceneEdit, so StatusEdit still draws that frame.
		SceneEdit();
		StatusEdit();
	}

	private void SceneEdit()
	{
		GUI.Label(new Rect(0, Screen.height - 40, 400, 20), "CurScene : " + curSceneName);

		if (!sceneMoveShow)
		{
			GUI.Label(new Rect(x+180, y + 20, 200, 20), "Scene Move Pos");
		}
		else
		{
			// Values 1 to 10 are cast to E_SCENE_LEVEL, and 0 is skipped; for each row, buttons 0
			// to 3 cast to E_TARGET_POSITION, so i=3, j=2 puts a button at x+240, y+66.
			for (int i = 1; i <= 10; i++)
			{
				string s = ((SceneManagerComa.E_SCENE_LEVEL)i).ToString();
				GUI.Label(new Rect(x + 80, y + 22 * i, 100, 20), s);
				for (int j = 0; j < 4; j++)
				{
					if (GUI.Button(new Rect(200+x + 20 * j, y + 22 * i, 20, 20), j.ToString()))
					{
						// After the move, the grid closes and the caption resets, so one click
						// means one jump.
						SceneManagerComa.Instance.MoveScene((SceneManagerComa.E_SCENE_LEVEL)i, null, (SceneManagerComa.E_TARGET_POSITION)j, 1.0f);
						sceneMoveShow = !sceneMoveShow;
						cheatTitleText = "Show";
						curSceneName = ((SceneManagerComa.E_SCENE_LEVEL)i).ToString();
					}	
				}
			}

			if (GUI.Button(new Rect(x + 60, y, 140, 20), "updateQuest&Item"))
			{
				QuestManager.Instance.SetQuestForViewList();
				ItemManager.Instance.SetItemForViewList();
			}

			if (GUI.Button(new Rect(x-20, y, 80, 20), "GameStart"))
			{
				SceneManagerComa.Instance.GameStart();
			}

			if (GUI.Button(new Rect(x - 120, y, 100, 20), "UiQuestClear"))
			{
				// A missing definition or manager logs an error and skips clearing.
				if (SettingManager.QuestDefineInstance == null)
				{
					Utility.LogError("SettingManager.QuestDefineInstance == null");
					return;
				}
				if (QuestManager.Instance == null)
				{
					Utility.LogError("QuestManager.Instance == null");
					return;
				}

				System.Collections.Generic.List<string> uiQuestList = SettingManager.QuestDefineInstance.getUiQuestList();
				for (int i = 0; i < uiQuestList.Count; i++)
				{
					QuestManager.Instance.ClearQuest(uiQuestList[i]);
					Utility.Log("QuestClear :" + uiQuestList[i]);
				}
				
			}
		}
	}

	private void StatusEdit()
	{
		if (StatusManager.Instance == null) return;
		// Until opened, only SHOW_EDIT is drawn.
		if (!heartEdit)
		{
			if (GUI.Button(new Rect(0, 30, 120, 30), "SHOW_EDIT"))
			{
				heartEdit = true;
			}
		}
		else
		{
			// Row counter: each cnt++ moves the next control 30 pixels down, so row n sits at y =
			// 30 + 30n.
			int cnt = 0;
			if(buttonGroupSelect == 0)
			{
				if(GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "StatusEdit"))
				{
					buttonGroupSelect = 1;
				}
				if(GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "DebuffEdit"))
				{
					buttonGroupSelect = 2;
				}
				if(GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "DataEdit"))
				{
					buttonGroupSelect = 3;
				}
				if(GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "KillerState"))
				{
					buttonGroupSelect = 4;
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "HIDE"))
				{
					heartEdit = false;
				}
			}
			else if(buttonGroupSelect == 1)
			{
				if (GUI.Button(new Rect(0, 30+30 * cnt++, 120, 30), "DELETE 1 LIFE"))
				{
					StatusManager.Instance.AddPlayerLife(-1);
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "ADD 1 LIFE"))
				{
					StatusManager.Instance.AddPlayerLife(1);
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "+Stamina"))
				{
					StatusManager.Instance.SetIncreasePlayerStamina();
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "-Stamina"))
				{
					StatusManager.Instance.SetDecreasePlayerStamina();
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "FULL Stamina"))
				{
					StatusManager.Instance.SetFullPlayerStamina();
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "HIDE"))
				{
					buttonGroupSelect = 0;
				}
			}
			else if(buttonGroupSelect == 2)
			{
				// These arrays pair by index, so the label "Poison" maps to Blighted and "RunX" to
				// CanX; the loop runs over buttonName.Length, so debuff needs at least as many
				// entries.
				string[] buttonName = new string[] { "Bleeding", "Poison", "Focused", "Stabled", "Hidden", "RunX" };
				E_Debuff[] debuff = new E_Debuff[] { E_Debuff.Bleeding, E_Debuff.Blighted, E_Debuff.Focused, E_Debuff.Stabled, E_Debuff.Hidden, E_Debuff.CanX };
				for (int i=0;i< buttonName.Length;i++)
				{
					GUI.Label(new Rect(0, 30 + 30 * cnt, 80, 30), buttonName[i]);
					// On and Off share the label's row, and cnt goes up once for each row.
					if (GUI.Button(new Rect(80, 30 + 30 * cnt, 50, 30), "On"))
					{
						StatusManager.Instance.SetPlayerAddDebuff(debuff[i]);
					}
					if (GUI.Button(new Rect(130, 30 + 30 * cnt, 50, 30), "Off"))
					{
						StatusManager.Instance.SetPlayerRemoveDebuff(debuff[i]);
					}
					cnt++;
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "HIDE"))
				{
					buttonGroupSelect = 0;
				}
				// Drawn below HIDE; it adds Blighted and then Bleeding in one click.
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "BleeadNBlighted"))
				{
					StatusManager.Instance.SetPlayerAddDebuff(E_Debuff.Blighted);
					StatusManager.Instance.SetPlayerAddDebuff(E_Debuff.Bleeding);
				}
			}else if(buttonGroupSelect==3)
			{
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "DataSave 0"))
				{
					DataManager.Instance.SaveTest();
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "DataLoad 0"))
				{
					DataManager.Instance.LoadTest();
				}

				GUI.Label(new Rect(0, 30 + 30 * cnt++, 120, 30), "GameClearCount:" + ApplicationManager.gameClearCount);
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "ClearCount+"))
				{
					// Costume objects are reset after each change to the count.
					ApplicationManager.gameClearCount++;
					ActiveCostumeForOutGameData.ResetAllCostumeObject();
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "ClearCount-"))
				{
					ApplicationManager.gameClearCount--;
					ActiveCostumeForOutGameData.ResetAllCostumeObject();
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "HIDE"))
				{
					buttonGroupSelect = 0;
				}
			}else if(buttonGroupSelect == 4)
			{
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "Patrol"))
				{
					// Acts only on whichever MonControl FindObjectOfType returns, and does nothing
					// when none is found.
					MonControl mon = FindObjectOfType<MonControl>();
					if (null != mon)
					{
						mon.OnPatrol();
					}
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "Chase"))
				{
					MonControl mon = FindObjectOfType<MonControl>();
					if (null != mon)
					{
						mon.OnChase();
					}
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "Find"))
				{
					MonControl mon = FindObjectOfType<MonControl>();
					if (null != mon)
					{
						mon.OnFind();
					}
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "Scout"))
				{
					MonControl mon = FindObjectOfType<MonControl>();
					if (null != mon)
					{
						mon.OnScout();
					}
				}
				if (GUI.Button(new Rect(0, 30 + 30 * cnt++, 120, 30), "HIDE"))
				{
					buttonGroupSelect = 0;
				}
			}
			// These stamina readouts draw at x=130 for every group while the editor is open.
			GUI.Label(new Rect(130, 0, 200, 20), string.Format("Stamina:{0}/{1}", StatusManager.Instance.GetPlayerCurStamina(), StatusManager.Instance.GetPlayerMaxStamina()));
			GUI.Label(new Rect(130, 20, 200, 20), "RunPossibleStaminaValue:" + StatusManager.Instance.GetPlayerRunPossibleStamina().ToString());
		}
	}
}
