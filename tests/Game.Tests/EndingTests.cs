/*
 * Checks the end of a play and the cheat tools. Reaching the ending counts a clear in the kept
 * record, flags the highest cleared ending's background once, and returns to a title that shows
 * it. The cheat panel's buttons are tested on the clear count, level and marker moves, life,
 * stamina, the error view and the player's view light. Tests turn the panel on with forceCheatOn,
 * press its buttons as GUI clicks by label, and read the gui lines of the screen dump.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EndingTests : GameTest
{
	[Fact]
	public void TheEndingCountsAClearSetsItsBackgroundAndReturnsToTheTitleThatShowsIt()
	{
		BootToMenu();
		// A_22 goes with ending 2 here: its clear makes the ending flag ending 2 and set
		// background 22.
		AchievementManager.Instance.AddClear("A_22");

		ReachTheEnding();
		Assert.Equal(1, ApplicationManager.gameClearCount);
		Assert.Equal(1, DataManager.Instance.GetLoadOutGameData().clearGameCount);
		Assert.Equal(1, DataManager.Instance.GetClearBgEnding(2));
		Assert.Equal("22", DataManager.Instance.GetMainPageBgName());
		// The ending level holds no player.
		Assert.Null(GameObject.FindWithTag("Player"));

		// At 60 steps a second, 190 frames fall short of the 4 s (240 frame) wait, so the ending
		// still shows. 130 more frames pass the wait and leave time for the title to load.
		GameHost.Frames(190);
		Assert.Equal("ENDING", Application.loadedLevelName);
		GameHost.Frames(130);
		string title = GameHost.Screen();
		Assert.Contains("level: MAIN", title);
		Assert.Contains("Background: texture 22", title);
		Assert.Equal(1, PlayerPrefs.GetInt("BgChageFirst", 0));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void OnlyTheHighestClearedEndingIsFlaggedAndItsBackgroundIsSetOnce()
	{
		BootToMenu();
		AchievementManager.Instance.AddClear("A_21");
		AchievementManager.Instance.AddClear("A_24");

		ReachTheEnding();
		// With A_21 and A_24 cleared, only ending 4, the higher, is flagged and sets background
		// 24; ending 1 stays 0.
		Assert.Equal((1, 0), (DataManager.Instance.GetClearBgEnding(4), DataManager.Instance.GetClearBgEnding(1)));
		Assert.Equal("24", DataManager.Instance.GetMainPageBgName());
		// Lets this ending return to the title before the second play.
		GameHost.Frames(320);

		// With the title background reset to MainPage, a second ending counts a second clear but
		// sets no background again.
		DataManager.Instance.ResetSaveMainPageBgName();
		ReachTheEnding();
		Assert.Equal(2, DataManager.Instance.GetLoadOutGameData().clearGameCount);
		Assert.Equal("MainPage", DataManager.Instance.GetMainPageBgName());
		Assert.Equal(0, DataManager.Instance.GetClearBgEnding(1));
	}

	[Fact]
	public void TheFirstTitleAfterAClearTakesTheBackgroundOfARecordThatLacksSomeIds()
	{
		GameHost.Boot();
		// The record holds a clear count and only A_19, lacking every other id. The first title
		// after the clear must still show background 19 without throwing.
		DataManager.OutGameSaveData record = new DataManager.OutGameSaveData { clearGameCount = 1, AchievementList = new List<Achievement> { new Achievement { id = "A_19", clear = true } } };
		DataManager.Instance.SaveOutGameData(record);
		BootToMenu();
		Assert.Contains("Background: texture 19", GameHost.Screen());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheClearCountButtonsSwapACostumeAtItsRowsCountAndBackBelowIt()
	{
		BootToMenu();
		ApplicationManager.forceCheatOn = true;
		// A costume object as a level holds it: the row's two children under its check name.
		GameObject costume = new GameObject("Costume");
		GameObject before = new GameObject("Before");
		GameObject after = new GameObject("After");
		before.transform.parent = costume.transform;
		after.transform.parent = costume.transform;
		costume.AddComponent<ActiveCostumeForOutGameData>();
		// Before is on and After is off while the clear count is below the row's count.
		Assert.Equal((true, false), (before.activeSelf, after.activeSelf));

		// Show opens the cheat panel, and SHOW_EDIT then DataEdit reach the data buttons; one
		// ClearCount+ reaches the row's count and swaps the children.
		Run("click Show", "click SHOW_EDIT", "click DataEdit", "click ClearCount+");
		Assert.Equal((false, true), (before.activeSelf, after.activeSelf));
		Run("click ClearCount-");
		Assert.Equal((true, false), (before.activeSelf, after.activeSelf));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheCheatPanelMovesToTheLevelAndMarkerOfTheButton()
	{
		BootToMenu();
		ApplicationManager.forceCheatOn = true;
		// The marker for POS_1 stands at (20, 5). DontDestroyOnLoad keeps it through the level
		// load, so the new level finds it.
		GameObject marker = new GameObject("MoveScenePos_POS_1");
		marker.AddComponent<MoveScenePos>()._pos = SceneManagerComa.E_TARGET_POSITION.POS_1;
		marker.transform.position = new Vector3(20f, 5f, 0f);
		UnityEngine.Object.DontDestroyOnLoad(marker);

		Assert.Contains("gui: [Show]", Run("wait 1", "screen"));
		string panel = Run("click Show", "wait 1", "screen");
		Assert.Contains("gui: [Hide]", panel);
		Assert.Contains("gui: WEST_BUILDING", panel);
		// "1#3" is the third button labelled 1, which moves to WEST_BUILDING at POS_1. The player
		// then stands at the marker's x and y, with z -50.
		string level = Run("click 1#3", "wait 150", "screen");
		Assert.Contains("level: WEST_BUILDING", level);
		Assert.Contains("gui: CurScene : WEST_BUILDING", level);
		Assert.Contains("gui: [Show]", level);
		Assert.Equal(new Vector3(20f, 5f, -50f), GameObject.FindWithTag("Player").transform.position);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheCheatPanelStartsAGameAndChangesLifeAndStamina()
	{
		BootToMenu();
		ApplicationManager.forceCheatOn = true;
		// GameStart, then X to skip the cut scene as in a new game; the player starts with 5
		// hearts.
		Assert.Contains("level: OPENING", Run("click Show", "click GameStart", "wait 60", "press X", "wait 150", "screen"));
		Assert.Equal(5, Hearts());

		// DELETE 1 LIFE takes a heart and -Stamina empties part of the bar. FULL Stamina fills the
		// bar again, but the heart stays lost.
		Run("click SHOW_EDIT", "click StatusEdit", "click DELETE 1 LIFE", "click -Stamina");
		Assert.True(StaminaBar().fillAmount < 1f);
		Run("click FULL Stamina", "wait 60");
		Assert.Equal(1f, StaminaBar().fillAmount);
		Assert.Equal(4, Hearts());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheErrorViewKeepsTheLastHundredErrorsAndThePanelShowsThemOnlyInThatMode()
	{
		BootToMenu();
		// Outside error view mode a logged error is not kept.
		Utility.LogError("kept out");
		Assert.DoesNotContain("kept out", Utility.viewText);

		ApplicationManager.forceCheatOn = true;
		ApplicationManager.forceErrorViewMode = true;
		// 101 errors are logged, numbered 0 to 100. Only the last hundred stay, so error 0 is
		// dropped and the lines run from error 1 to error 100.
		for (int i = 0; i <= 100; i++)
		{
			Utility.LogError("error " + i);
		}
		string[] lines = Utility.viewText.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(Enumerable.Range(1, 100).Select(i => "error " + i), lines);
		Assert.Contains("gui: error 1" + Environment.NewLine + "error 2", Run("wait 1", "screen"));

		ApplicationManager.forceErrorViewMode = false;
		// With the mode off, the panel no longer prints the view text.
		Assert.DoesNotContain("error 100", Run("wait 1", "screen"));
	}

	[Fact]
	public void TheDebugViewCornerButtonTurnsThePlayersViewLightOnAndOff()
	{
		BootToMenu();
		SceneManagerComa.Instance.MoveScene(SceneManagerComa.E_SCENE_LEVEL.WEST_BUILDING, null, SceneManagerComa.E_TARGET_POSITION.POS_0, 1f);
		GameHost.Frames(150);
		Transform view = GameObject.FindWithTag("Player").transform.Find("ViewGroup");
		GameObject flash = view.Find("ViewFlash").gameObject;
		GameObject flashX = view.Find("ViewFlash_X").gameObject;
		// ViewFlash starts off and ViewFlash_X on, so turning the light back on must choose
		// ViewFlash rather than restore that state.
		flash.SetActive(false);
		flashX.SetActive(true);
		new GameObject("EditModeManager").AddComponent<EditModeManager>();

		Assert.Contains("gui: [ViewTiltOff]", Run("wait 1", "screen"));
		Assert.Contains("gui: [ViewTiltOn]", Run("click ViewTiltOff", "wait 1", "screen"));
		// ViewTiltOff hides both view lights.
		Assert.False(flash.activeSelf || flashX.activeSelf);
		Assert.Contains("gui: [ViewTiltOff]", Run("click ViewTiltOn", "wait 1", "screen"));
		Assert.True(flash.activeSelf);
		Assert.False(flashX.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	// The ending level as it holds its manager (inspector waitTime 4 s), reached the way a play ends.
	private static void ReachTheEnding()
	{
		// The move to ENDING gets 120 frames to load before the manager is added, and one more
		// frame lets the manager start.
		SceneManagerComa.Instance.MoveScene(SceneManagerComa.E_SCENE_LEVEL.ENDING, null, SceneManagerComa.E_TARGET_POSITION.POS_0, 1f);
		GameHost.Frames(120);
		new GameObject("EndingUiManager").AddComponent<EndingUiManager>();
		GameHost.Frames(1);
	}

	private static int Hearts()
	{
		// Counts the screen lines for heart sprites, one per remaining life.
		return GameHost.Screen().Split(Environment.NewLine).Count(line => line.StartsWith("Heart: sprite"));
	}

	private static UISprite StaminaBar()
	{
		// The stamina bar is the UISprite named StaminaBar, full at fillAmount 1.
		return UnityEngine.Object.FindObjectsOfType<UISprite>().First(sprite => sprite.spriteName == "StaminaBar");
	}
}
