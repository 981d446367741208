using UnityEngine;
using Xunit;

/// <summary>
/// These tests drive the game through key and mouse input, read the printed screen, and assert that
/// no exception reached Engine.exceptions.
/// </summary>
public class SaveLoadTests : GameTest
{
	[Fact]
	public void AGameSavedAtASavePointComesBackFromTheTitleAfterARestart()
	{
		StartNewGame();
		SavePoint("S_1B", -20f);
		QuestManager.Instance.ClearQuest("Q_4");
		ItemManager.Instance.AddItem("I_4", 1);
		StatusManager.Instance.AddPlayerLife(-2);
		StatusManager.Instance.AddPlayerStamina(-40);
		AudioManager.Instance.Play2dBGM("BGM3");
		Run("hold A 20", "wait 5");
		Vector3 saved = GameObject.FindWithTag("Player").transform.position;
		int life = StatusManager.Instance.GetPlayerCurLife();

		// E opens the save list, DownArrow moves to another slot, and E saves there.
		string save = Run("press E", "wait 2", "press DownArrow", "press E", "wait 2", "screen");
		// The slot title puts the save point's name over two lines.
		Assert.Contains("Title: \"Save point" + System.Environment.NewLine + "1B\"", save);
		Run("press Q", "wait 2");
		Assert.Null(Object.FindObjectOfType<SaveUiManager>());

		// Prefs are read back from the file, so the title's load list sees only what was written,
		// as after a restart.
		PlayerPrefs.Reload();
		BootToMenu();
		string slots = Run("press S", "press E", "wait 2", "screen");
		DataManager.InGameSaveData data = DataManager.Instance.GetLoadData(2);
		// Day, month and year are unpadded but the time is two-digit, so a save at 9:04:07 shows
		// "09:04:07".
		Assert.Contains(string.Format("Time: \"{0}.{1}.{2} {3:00}:{4:00}:{5:00}\"", data.saveDateTime.Day, data.saveDateTime.Month, data.saveDateTime.Year, data.saveDateTime.Hour, data.saveDateTime.Minute, data.saveDateTime.Second), slots);
		Assert.Contains("Title: \"Save point" + System.Environment.NewLine + "1B\"", slots);

		string loaded = Run("press DownArrow", "press E", "wait 150", "screen");
		Assert.Contains("level: OPENING", loaded);
		// The last walk before saving went left, so the player must come back facing left.
		Assert.Contains(string.Format("player: ({0:0.0}, {1:0.0}) facing left", saved.x, saved.y), loaded);
		Assert.Equal(life, StatusManager.Instance.GetPlayerCurLife());
		// Stamina comes back as saved and then recovers as it does in play.
		Assert.InRange(data.status.nCurStamina, 60, 70);
		// The upper bound of 99 fails a load that refills stamina to full.
		Assert.InRange(StatusManager.Instance.GetPlayerCurStamina(), data.status.nCurStamina, 99);
		Assert.True(QuestManager.Instance.IsClearQuest("Q_4"));
		Assert.Equal(1, ItemManager.Instance.GetItemCount("I_4"));
		Assert.Equal("BGM3", AudioManager.Instance.Get2dBGM_Name());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void OverwritingAFilledSlotAsksFirstAndNoKeepsTheOldSave()
	{
		StartNewGame();
		SavePoint("S_1A", -20f);
		SavePoint("S_2A", 20f);
		// The first save takes slot 0, so the later save at S_2A meets a filled slot.
		Run("hold A 20", "press E", "wait 2", "press E", "wait 2", "press Q", "wait 2");
		Assert.Equal("S_1A", DataManager.Instance.GetLoadData(0).saveEventId);

		// Walking 40 units right from S_1A at -20 reaches S_2A at +20.
		string asked = Run("hold D 40", "press E", "wait 2", "press E", "wait 2", "screen");
		Assert.Contains("Top: \"Save over this slot?\"", asked);
		Assert.Contains("Yes: \"Yes\"", asked);
		Assert.Contains("No: \"No\"", asked);
		// Hovering both buttons first runs their hover handling without choosing either.
		Run("hover Yes", "hover No", "click No", "wait 2");
		Assert.Equal("S_1A", DataManager.Instance.GetLoadData(0).saveEventId);
		// After No, the list stays open with the old save's title.
		Assert.Contains("Title: \"Save point" + System.Environment.NewLine + "1A\"", GameHost.Screen());

		// No sits to the right of Yes, so LeftArrow selects Yes.
		Run("press E", "wait 2", "press LeftArrow", "press E", "wait 2");
		Assert.Equal("S_2A", DataManager.Instance.GetLoadData(0).saveEventId);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void NothingIsSavedAtLifeZero()
	{
		StartNewGame();
		SavePoint("S_1A", -20f);
		Run("hold A 20", "press E", "wait 2");
		// Life drops to zero while the save list is already open.
		StatusManager.Instance.SetZeroPlayerLife();
		string screen = Run("press E", "wait 2", "screen");
		Assert.True(DataManager.Instance.GetLoadData(0).isEmptyData);
		Assert.Contains("Empty: \"Empty slot\"", screen);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheCheatPanelLoadsNothingBeforeAnythingIsSaved()
	{
		StartNewGame();
		ApplicationManager.forceCheatOn = true;
		// With no save in slot 0, the load must leave the player in place rather than fail.
		Run("click SHOW_EDIT", "click DataEdit", "click DataLoad 0", "wait 150");
		Assert.NotNull(GameObject.FindWithTag("Player"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheCheatPanelSavesSlotZeroAndThePauseMenuLoadsIt()
	{
		StartNewGame();
		ApplicationManager.forceCheatOn = true;
		Run("hold D 20", "click SHOW_EDIT", "click DataEdit", "click DataSave 0");
		Vector3 saved = GameObject.FindWithTag("Player").transform.position;
		ApplicationManager.forceCheatOn = false;

		// Walking 40 units away makes the load visibly move the player back.
		string slots = Run("hold A 40", "press Escape", "wait 2", "press DownArrow", "press E", "wait 2", "screen");
		// A cheat-panel save is titled with the level name, not a save point name.
		Assert.Contains("Title: \"OPENING\"", slots);
		// The pause menu is hidden while the slot list shows, and Q brings it back.
		Assert.DoesNotContain("Continue", slots);
		Assert.Contains("Continue", Run("press Q", "wait 2", "screen"));

		string loaded = Run("press E", "wait 2", "press E", "wait 150", "screen");
		Assert.Contains(string.Format("player: ({0:0.0}, {1:0.0}) facing right", saved.x, saved.y), loaded);
		Assert.Null(Object.FindObjectOfType<PauseUiManager>());
		// Loading from the pause menu must leave time running at normal speed.
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ASaveFromOlderTablesLoadsEachQuestAndAchievementByItsId()
	{
		StartNewGame();
		QuestManager.Instance.ClearQuest("Q_4");
		AchievementManager.Instance.AddClear("A_4");
		// As the tables stood before: one row more, in front, that they no longer hold.
		QuestManager.Instance.GetList().Insert(0, new Quest { questID = "Q_OLD" });
		AchievementManager.Instance.GetList().Insert(0, new Achievement { id = "A_OLD" });
		ApplicationManager.forceCheatOn = true;
		Run("click SHOW_EDIT", "click DataEdit", "click DataSave 0");
		ApplicationManager.forceCheatOn = false;

		Run("press Escape", "wait 2", "press DownArrow", "press E", "wait 2", "press E", "wait 2", "press E", "wait 150");
		// The saved lists hold one extra row in front, so matching by position would put Q_4's
		// clear on its neighbour.
		Assert.True(QuestManager.Instance.IsClearQuest("Q_4"));
		// The load rebuilds the list from the tables, so the inserted row is gone.
		Assert.Null(QuestManager.Instance.GetQuest("Q_OLD"));
		Assert.True(AchievementManager.Instance.CheckClear("A_4"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AnEditedSaveFileStartsWithEmptySlots()
	{
		StartNewGame();
		SavePoint("S_1A", -20f);
		Run("hold A 20", "press E", "wait 2", "press E", "wait 2", "press Q", "wait 2");
		string prefs = System.IO.File.ReadAllText(PlayerPrefs.FilePath);
		// Every quoted value of 1000 or more characters, which holds the save data, is swapped for
		// a short word.
		System.IO.File.WriteAllText(PlayerPrefs.FilePath, System.Text.RegularExpressions.Regex.Replace(prefs, "\"[^\"]{1000,}\"", "\"edited\""));

		PlayerPrefs.Reload();
		BootToMenu();
		// A save that no longer reads shows as an empty slot, not an exception.
		Assert.Contains("Slot1: sprite Saveslot_empty", Run("press S", "press E", "wait 2", "screen"));
		Assert.Empty(Engine.exceptions);
	}

	// A save point as a level holds it: an inactive object given its inspector values, then woken.
	private static void SavePoint(string saveEventId, float offsetX)
	{
		GameObject point = new GameObject("SavePoint");
		// Kept inactive so the navigator wakes with its fields already set.
		point.SetActive(false);
		point.transform.position = GameObject.FindWithTag("Player").transform.position + new Vector3(offsetX, 0f, 0f);
		point.transform.localScale = new Vector3(15f, 7.5f, 1f);
		EventNavigator navi = point.AddComponent<EventNavigator>();
		navi.eventNaviType = EventNavigator.eEventNaviType.SWITCH_SAVE;
		navi.clearQuestID = saveEventId;
		navi.useKeyType = EventNavigator.eUseKeyType.E;
		point.SetActive(true);
	}
}
