/*
 * Checks the player's life, stamina and debuffs, the hearts and icons the HUD draws for them, the
 * game over screen and the pause menu. Each test starts a game, changes state through
 * StatusManager, items, an event zone or key presses, and then steps frames so that timed effects
 * can run. At 50 frames a second, a wait of 1000 frames is 20 seconds, and the worked times below
 * use that rate. Hearts reads the screen dump, so heart counts come from what the HUD draws rather
 * than from the stored life.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Life, damage and debuffs, the game over screen and the pause menu (50 frames a second).
public class LifeTests : GameTest
{
	// An event zone as a level holds it, on the player, so that it fires on entry.
	private static void Zone(EventNavigator.eEventNaviType type, Debuff.E_Debuff debuff, int lifeAddValue)
	{
		GameObject go = new GameObject("Zone");
		EventNavigator zone = go.AddComponent<EventNavigator>();
		zone.eventNaviType = type;
		zone.debuffType = debuff;
		zone.lifeAddValue = lifeAddValue;
		zone.noneKeyEnter = true;
		// The zone is placed on the player and scaled 20 by 20, so the player is inside it on the
		// first frame.
		go.transform.position = GameObject.FindWithTag("Player").transform.position;
		go.transform.localScale = new Vector3(20f, 20f, 1f);
		GameHost.Frames(2);
		// The zone is removed once it has fired, so only its entry counts and later steps run
		// without it.
		Object.Destroy(go);
		GameHost.Frames(1);
	}

	private static bool Use(string itemId)
	{
		// The item is added first so that Use acts on a real inventory entry, the first one with
		// that id.
		ItemManager.Instance.AddItem(itemId, 1);
		return ItemManager.Instance.GetList().First(i => i.id == itemId).Use();
	}

	private static int Life()
	{
		return StatusManager.Instance.GetPlayerCurLife();
	}

	private static int Stamina()
	{
		return StatusManager.Instance.GetPlayerCurStamina();
	}

	private static int Hearts(string screen, string sprite)
	{
		// This is a prefix match, so "HP" also counts the HP3 and HP4 hearts that bleeding and
		// blight show.
		return screen.Split('\n').Count(l => l.StartsWith("Heart: sprite " + sprite));
	}

	[Fact]
	public void DamageToZeroShowsTheGameOverScreenWhoseExitGoesToTheTitle()
	{
		StartNewGame();
		// A -9 zone takes all five lives, and life stops at zero.
		Zone(EventNavigator.eEventNaviType.LIFE_ADD, Debuff.E_Debuff.None, -9);
		Assert.Equal(0, Life());
		// Thirty frames in, the hearts and the note icon are hidden and the death mark shows, but
		// the game over screen is not up yet.
		string dying = Run("wait 30", "screen");
		Assert.Equal(0, Hearts(dying, "HP"));
		Assert.DoesNotContain("Note: sprite Note", dying);
		Assert.Contains("dead_x", dying);
		Assert.DoesNotContain("Game Over", dying);

		// After 70 frames in all, the game over screen is up and its sound has been played on the
		// second AudioSource.
		string over = Run("wait 40", "screen");
		Assert.Contains("Picture: texture GameOver_Bad", over);
		Assert.Contains("Title: \"Game Over\"", over);
		Assert.Contains("Load: sprite Load", over);
		Assert.Contains("Exit: sprite Exit", over);
		Assert.Contains(AudioManager.Instance.GetComponents<AudioSource>()[1].oneShots, c => c.name == "GAME_OVER");
		Assert.True(UiManager.Instance.IsGameOverUiOn());

		// Down moves from Load to Exit, and Exit leads to the title, whose menu shows New, with
		// time running at the normal rate again.
		Assert.Contains("New: sprite New", Run("press DownArrow", "press E", "wait 150", "screen"));
		Assert.Equal(1f, Time.timeScale);
		// A new game after it has the whole HUD again.
		string again = Run("press E", "wait 40", "press E", "wait 40", "press X", "wait 140", "screen");
		Assert.Equal(5, Hearts(again, "HP"));
		Assert.Contains("Note: sprite Note", again);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheGameOverPictureFollowsTheLatestPlaythroughQuestCleared()
	{
		StartNewGame();
		// With Q_56 cleared after Q_25, the game over picture is GameOver_Clear2.
		QuestManager.Instance.ClearQuest("Q_25");
		QuestManager.Instance.ClearQuest("Q_56");
		// Losing all five lives brings up the game over screen within 70 frames.
		StatusManager.Instance.AddPlayerLife(-5);
		Assert.Contains("Picture: texture GameOver_Clear2", Run("wait 70", "screen"));
	}

	// A hit plays the parts effect, a child of the player as a level holds it, at a HUD anchor:
	// each of its three steps shows in turn, one at a time, and the last goes after its time.
	[Fact]
	public void EachStepOfTheDamagePartsEffectShowsInTurnAndTheLastGoes()
	{
		BootToMenu();
		GameObject player = NewGameFromMenu();
		GameObject parts = new GameObject("Parts");
		parts.transform.parent = player.transform;
		// Six inactive parts are the children the effect works on.
		for (int i = 0; i < 6; i++)
		{
			GameObject part = new GameObject("Part" + i);
			part.transform.parent = parts.transform;
			part.SetActive(false);
		}
		DamagedEffectParts effect = parts.AddComponent<DamagedEffectParts>();
		effect.ScaleValue = 2f;
		effect.ScaleingTime = effect.OpacityTime = 0.2f;
		effect.StopTime = 0.1f;
		// One frame lets the component start before the effect is triggered.
		GameHost.Frames(1);

		effect.StartDamagedEffect();
		Transform[] anchors = GameObject.FindGameObjectsWithTag("UIAnchor").Select(a => a.transform).ToArray();
		System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();
		// For 40 frames, 0.8 seconds, the children of every UIAnchor are gathered each frame: no
		// more than one may show at a time, and each new name is recorded.
		for (int i = 0; i < 40; i++)
		{
			string[] now = anchors.SelectMany(a => Enumerable.Range(0, a.childCount).Select(c => a.GetChild(c).name)).ToArray();
			Assert.True(now.Length <= 1);
			if (now.Length == 1 && !shown.Contains(now[0]))
			{
				shown.Add(now[0]);
			}
			GameHost.Frames(1);
		}
		Assert.Equal(3, shown.Count);
		Assert.DoesNotContain(anchors, a => a.childCount > 0);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void LifeStaysWithinZeroAndMaxAndNotDeadModeKeepsThePlayerAlive()
	{
		StartNewGame();
		// Adding life at full leaves it at five.
		StatusManager.Instance.AddPlayerLife(2);
		Assert.Equal(5, Life());
		StatusManager.Instance.AddPlayerLife(-3);
		// The HUD draws one heart per life, so 5 - 3 = 2 hearts.
		Assert.Equal(2, Hearts(Run("wait 30", "screen"), "HP"));
		StatusManager.Instance.AddPlayerLife(7);
		Assert.Equal(5, Life());
		Assert.Equal(5, Hearts(Run("wait 30", "screen"), "HP"));

		// In not-dead mode life can reach zero, yet no game over follows even after 100 frames,
		// although one normally shows within 70.
		ApplicationManager.isNotDeadMode = true;
		StatusManager.Instance.AddPlayerLife(-8);
		Assert.Equal(0, Life());
		Assert.DoesNotContain("Game Over", Run("wait 100", "screen"));
		Assert.False(UiManager.Instance.IsGameOverUiOn());
	}

	[Fact]
	public void ADebuffZoneShowsItsIconAndTakesLifeByCountUntilItEnds()
	{
		StartNewGame();
		// A bleeding zone shows its icon and marks one heart as HP3.
		Zone(EventNavigator.eEventNaviType.DEBUFF, Debuff.E_Debuff.Bleeding, 0);
		string bleeding = Run("wait 30", "screen");
		Assert.Contains("Icon: sprite Bleeding", bleeding);
		Assert.Equal(1, Hearts(bleeding, "HP3"));
		// Hovering the icon shows its description.
		Assert.Contains("Text: \"You are bleeding", Run("hover DebuffIcon_Bleeding", "screen"));

		// Bleeding takes a life about every 20 seconds. At 1000 frames after the zone life is 4,
		// at 2000 it is 3, and at 3030 it is 2, with the debuff over, its icon gone and the hearts
		// plain again.
		Run("wait 970");
		Assert.Equal(4, Life());
		Run("wait 1000");
		Assert.Equal(3, Life());
		Assert.Contains(Debuff.E_Debuff.Bleeding, StatusManager.Instance.GetPlayerDebuffEnumList());
		string ended = Run("wait 1030", "screen");
		Assert.Equal(2, Life());
		Assert.Empty(StatusManager.Instance.GetPlayerDebuffEnumList());
		Assert.DoesNotContain("Icon: sprite Bleeding", ended);
		Assert.Equal(0, Hearts(ended, "HP3"));
		Assert.Equal(2, Hearts(ended, "HP"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TimedDebuffsSetTheirFlagForTheirTimeAndTickOnceAtTheEnd()
	{
		StartNewGame();
		// I_6 gives a timed debuff during which stamina does not drop, so the -30 leaves 100.
		Assert.True(Use("I_6"));
		StatusManager.Instance.AddPlayerStamina(-30);
		Assert.Equal(100, Stamina());
		// After 1510 frames, about 30 seconds, the debuff is over and stamina drops again: 100 -
		// 30 = 70.
		Run("wait 1510");
		Assert.Empty(StatusManager.Instance.GetPlayerDebuffEnumList());
		StatusManager.Instance.AddPlayerStamina(-30);
		Assert.Equal(70, Stamina());

		StatusManager.Instance.SetFullPlayerStamina();
		// Dehydrated stops running and costs a life only when it ends. Life is five at 2990 frames
		// and four at 3010, about 60 seconds.
		StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Dehydrated);
		Assert.False(StatusManager.Instance.IsPlayerRunPossible());
		Assert.Contains("Icon: sprite Dehydrated", Run("wait 2990", "screen"));
		Assert.Equal(5, Life());
		Run("wait 20");
		Assert.Equal(4, Life());
		Assert.True(StatusManager.Instance.IsPlayerRunPossible());
		Assert.Empty(StatusManager.Instance.GetPlayerDebuffEnumList());
	}

	[Fact]
	public void BlightedTakesAHeartUntilCuredAndKillsAtTheLastOne()
	{
		StartNewGame();
		StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Blighted);
		// After 3000 frames, 60 seconds, blight has taken one heart and marks one heart as HP4.
		string blighted = Run("wait 3000", "screen");
		Assert.Equal(4, Life());
		Assert.Contains("Icon: sprite Blighted", blighted);
		Assert.Equal(1, Hearts(blighted, "HP4"));

		// I_9 does not cure blight. I_10 does, and it gives the heart back.
		Assert.False(Use("I_9"));
		Assert.True(Use("I_10"));
		Assert.Equal(5, Life());
		// The icon fades over the next frames and is removed within 50.
		Assert.Contains("Icon: sprite Blighted (alpha", Run("wait 10", "screen"));
		string cured = Run("wait 40", "screen");
		Assert.DoesNotContain("Icon: sprite Blighted", cured);
		Assert.Equal(0, Hearts(cured, "HP4"));

		// At one life a new blight kills at once, and the game over shows within 70 frames.
		StatusManager.Instance.AddPlayerLife(-4);
		Assert.True(StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Blighted));
		Assert.Contains("Game Over", Run("wait 70", "screen"));
	}

	[Fact]
	public void AFullHealKeepsTheHeartMarksInStepWithTheHearts()
	{
		StartNewGame();
		StatusManager.Instance.AddPlayerLife(-3);
		// I_5 fills life to five, and then life drops to two again. Bleeding must still mark
		// exactly one heart among the two.
		Assert.True(Use("I_5"));
		StatusManager.Instance.AddPlayerLife(-3);
		StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Bleeding);
		Assert.Equal(1, Hearts(Run("wait 30", "screen"), "HP3"));
	}

	[Fact]
	public void OnlyADebuffWhoseRowAllowsOverlapStartsAgain()
	{
		StartNewGame();
		Assert.True(StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Bleeding));
		// Bleeding does not allow overlap: a second one is refused and the list keeps one entry.
		Assert.False(StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Bleeding));
		Assert.Single(StatusManager.Instance.GetPlayerDebuffEnumList());

		// Focused allows overlap. The second I_6, 1000 frames after the first, restarts it, so at
		// 2000 frames, past the first one's 30 seconds, it is still on with one icon. It ends by
		// 2510 frames, about 30 seconds after the restart.
		Assert.True(Use("I_6"));
		Run("wait 1000");
		Assert.True(Use("I_6"));
		string screen = Run("wait 1000", "screen");
		Assert.Contains(Debuff.E_Debuff.Focused, StatusManager.Instance.GetPlayerDebuffEnumList());
		Assert.Single(screen.Split('\n'), l => l.StartsWith("Icon: sprite Focused"));
		Run("wait 510");
		Assert.DoesNotContain(Debuff.E_Debuff.Focused, StatusManager.Instance.GetPlayerDebuffEnumList());
	}

	[Fact]
	public void DebuffsAreStoppedAndStartedAgainAroundAMoveAndComeBackWithALoad()
	{
		StartNewGame();
		StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Bleeding);
		StatusManager.Instance.SetPlayerAddDebuff(Debuff.E_Debuff.Focused);
		// Stopping debuffs takes every one off the list and the HUD. Starting them again brings
		// them back in the order they were added.
		StatusManager.Instance.PlayerDebuffStop();
		Assert.Empty(StatusManager.Instance.GetPlayerDebuffEnumList());
		Assert.DoesNotContain("Icon:", Run("wait 50", "screen"));
		StatusManager.Instance.PlayerDebuffStart();
		Assert.Equal(new[] { Debuff.E_Debuff.Bleeding, Debuff.E_Debuff.Focused }, StatusManager.Instance.GetPlayerDebuffEnumList());

		Run("wait 50");
		// The save in slot 0 holds both debuffs, so removing Focused and then loading brings it
		// back.
		DataManager.Instance.Save(0, "Save_1");
		StatusManager.Instance.SetPlayerRemoveDebuff(Debuff.E_Debuff.Focused);
		DataManager.Instance.Load(0);
		// After the load, one bleeding icon and one marked heart show, not two.
		string loaded = Run("wait 150", "screen");
		Assert.Equal(new[] { Debuff.E_Debuff.Bleeding, Debuff.E_Debuff.Focused }, StatusManager.Instance.GetPlayerDebuffEnumList());
		Assert.Single(loaded.Split('\n'), l => l.StartsWith("Icon: sprite Bleeding"));
		Assert.Equal(1, Hearts(loaded, "HP3"));
	}

	[Fact]
	public void EscapeOpensThePauseMenuThatStopsTimeUntilContinue()
	{
		StartNewGame();
		StatusManager.Instance.AddPlayerStamina(-20);
		// While paused, time stands still, so the stamina lost stays lost through 100 frames.
		string paused = Run("press Escape", "wait 100", "screen");
		Assert.Contains("Title: sprite Pause", paused);
		Assert.Contains("Continue: sprite Continue", paused);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ApplicationManager.isStop);
		Assert.Equal(80, Stamina());
		// A second Escape does not open another one, and the player does not move.
		float x = GameObject.FindWithTag("Player").transform.position.x;
		Run("press Escape", "hold D 20");
		Assert.Single(Object.FindObjectsOfType<PauseUiManager>());
		Assert.Equal(x, GameObject.FindWithTag("Player").transform.position.x);

		// Continue closes the menu, time runs again and stamina recovers above 80.
		string going = Run("hover Continue", "click Continue", "wait 50", "screen");
		Assert.DoesNotContain("Title: sprite Pause", going);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ApplicationManager.isStop);
		Assert.True(Stamina() > 80);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ThePauseArrowStopsAtTheEndsTutorialWaitsForItsQuestAndExitGoesToTheTitle()
	{
		StartNewGame();
		// Up at the top keeps the arrow on Continue, so E closes the menu.
		Run("press Escape", "press UpArrow", "press E");
		Assert.Null(Object.FindObjectOfType<PauseUiManager>());

		// Two downs reach Tutorial, which does nothing without its quest and leaves the menu open.
		string tutorial = Run("press Escape", "press DownArrow", "press DownArrow", "press E", "screen");
		Assert.Contains("Continue: sprite Continue", tutorial);
		Assert.NotNull(Object.FindObjectOfType<PauseUiManager>());

		// Three more downs land on Exit, which goes to the title with time at its normal rate.
		Assert.Contains("New: sprite New", Run("press DownArrow", "press DownArrow", "press DownArrow", "press E", "wait 150", "screen"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ThePauseMenusOptionsAndTheGameOverLoadOpenTheirScreensOverThem()
	{
		StartNewGame();
		// Three downs reach Options. Its screen hides the pause menu until Q brings it back with
		// the arrow still on Options.
		string options = Run("press Escape", "press DownArrow", "press DownArrow", "press DownArrow", "press E", "wait 5", "screen");
		Assert.Contains("Title: \"Options\"", options);
		Assert.DoesNotContain("Continue: sprite Continue", options);
		string back = Run("press Q", "wait 5", "screen");
		Assert.DoesNotContain("Title: \"Options\"", back);
		Assert.Contains("Continue: sprite Continue", back);
		Run("press UpArrow", "wait 5");
		Assert.Equal("Tutorial", GameObject.Find("Arrow").transform.parent.name);
		// The player stays in the system-text state while the menu is up.
		Assert.Equal(MoveChar.ESTATE_MODE.SHOW_SYSTEM_TEXT, MoveChar.FindPlayer().GetState());
		// Up twice more reaches Continue, and E closes the menu before the zone kills the player.
		Run("press UpArrow", "press UpArrow", "press E", "wait 5");

		Zone(EventNavigator.eEventNaviType.LIFE_ADD, Debuff.E_Debuff.None, -9);
		// E on the game over screen's first choice, Load, opens the load screen with slot one
		// empty.
		string load = Run("wait 70", "press E", "wait 5", "screen");
		Assert.Contains("Slot1: sprite Saveslot_empty", load);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void LosingTheFocusInALevelOpensThePauseMenuAsTheSettingSays()
	{
		BootToMenu();
		// Losing focus on the title menu opens no pause menu.
		Run("focus off");
		Assert.Null(Object.FindObjectOfType<PauseUiManager>());

		Run("press E", "wait 40", "press E", "wait 40", "press X", "wait 140");
		// In a level, forceFocusGameStopOn decides: when it is off, losing focus opens no menu;
		// when it is on, the pause menu opens and time stops.
		ApplicationManager.forceFocusGameStopOn = false;
		Run("focus off", "focus on");
		Assert.Null(Object.FindObjectOfType<PauseUiManager>());

		ApplicationManager.forceFocusGameStopOn = true;
		Assert.Contains("Title: sprite Pause", Run("focus off", "screen"));
		Assert.Equal(0f, Time.timeScale);
	}
}
