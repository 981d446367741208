/*
 * Checks the album opened from the title menu. The tests cover which entries a record of cleared
 * achievements unlocks, and what an entry shows when it is locked, opened and enlarged. They also
 * cover how an enlarged picture becomes a title background that survives later runs, and how the
 * record is rebuilt from save slots. Most tests clear achievements in one boot and then call
 * PlayerPrefs.Reload before booting again. The album therefore reads only what reached the
 * preferences file, as a new run would.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AlbumTests : GameTest
{
	/// <summary>
	/// Two S presses move the title menu's arrow down two places and E opens the album; the screen
	/// dump is taken five frames later.
	/// </summary>
	private static string OpenAlbum()
	{
		return Run("press S", "press S", "press E", "wait 5", "screen");
	}

	[Fact]
	public void ClearedEntriesOpenEnlargeAndSetTheTitleBackgroundThatRKeepsToTheDefault()
	{
		// A run before clears two achievements; the next run opens the album from the title.
		GameHost.Boot();
		AchievementManager.Instance.AddClear("A_2");
		AchievementManager.Instance.AddClear("A_7");
		PlayerPrefs.Reload();
		BootToMenu();

		string album = OpenAlbum();
		Assert.Contains("item_1: sprite AlbumIcon_2", album);
		Assert.Contains("item_6: sprite AlbumIcon_7", album);
		Assert.DoesNotContain("item_0", album);
		Assert.Contains("Des: \"Clue to how album picture 1 is unlocked.\"", album);
		Assert.DoesNotContain("Picture", album);

		// E again on an entry that is no background keeps it enlarged and saves nothing.
		string[] s = Run("press D", "screen", "press E", "press E", "screen", "press Q", "press A", "press S",
			"press E", "screen", "press E", "press Q", "wait 5", "screen").Split("--");
		// The output is cut at "--", so s[0] to s[3] are the four screens in order. D moves from
		// entry 1 to entry 2. After A goes back, S lands on entry 7 (item_6), so a row holds six
		// entries.
		Assert.Contains("Des: \"Description of album picture 2.\"", s[0]);
		Assert.Contains("Picture: texture 2", s[0]);
		Assert.Contains("Big: texture 2", s[1]);
		Assert.DoesNotContain("UseBtn", s[1]);
		Assert.Contains("Big: texture 7", s[2]);
		Assert.Contains("UseBtn: sprite UseBg", s[2]);
		// E on the enlarged entry 7 sets it as the background, and Q leaves the album for the
		// title, where no album items are drawn.
		Assert.Contains("Background: texture 7", s[3]);
		Assert.Contains("Ach_Arrow: sprite Arrow", s[3]);
		Assert.DoesNotContain("item_", s[3]);
		Assert.Empty(Engine.exceptions);

		// In a new run the title keeps background 7; R in the album restores the default and
		// stores MainPage under OptionBgName.
		PlayerPrefs.Reload();
		BootToMenu();
		Assert.Contains("Background: texture 7", GameHost.Screen());
		OpenAlbum();
		Assert.Contains("Background: texture MainPage", Run("press R", "screen"));
		Assert.Equal("MainPage", PlayerPrefs.GetString("OptionBgName"));
	}

	[Fact]
	public void AnEntryMissingFromTheRecordOpensWithNoDescription()
	{
		GameHost.Boot();
		DataManager.OutGameSaveData kept = DataManager.Instance.GetLoadOutGameData();
		// With no A_1 row left in the kept record, the first entry has no clue text, so its
		// description is empty while entry 2 still reads its own.
		kept.AchievementList.RemoveAll(t => t.id == "A_1");
		DataManager.Instance.SaveOutGameData(kept);
		PlayerPrefs.Reload();
		BootToMenu();

		Assert.Contains("Des: \"\"", OpenAlbum());
		Assert.Contains("Des: \"Clue to how album picture 2 is unlocked.\"", Run("press D", "screen"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AllAlbumOnOpensEveryEntry()
	{
		GameHost.Boot();
		// The flag is set after Boot but before the title loads, so the splash wait and E press of
		// BootToMenu are done by hand here.
		ApplicationManager.forceAllAlbumOn = true;
		GameHost.Frames(700);
		Run("press E", "wait 60");

		string album = OpenAlbum();
		ApplicationManager.forceAllAlbumOn = false;
		Assert.Contains("item_0: sprite AlbumIcon_1", album);
		Assert.Contains("item_23: sprite AlbumIcon_24", album);
		Assert.Contains("Picture: texture 1", album);
		Assert.Contains("Des: \"Description of album picture 1.\"", album);
	}

	[Fact]
	public void TheRecordMergesTheSlotsThatFitAndAddClearSavesIt()
	{
		StartNewGame();
		AchievementManager achievements = AchievementManager.Instance;
		DataManager data = DataManager.Instance;

		// Slots 0 and 2 cleared A_5 and A_9; slot 3 holds one entry too many, so its A_1 is not merged.
		foreach ((int slot, string cleared) in new[] { (0, "A_5"), (2, "A_9"), (3, "A_1") })
		{
			achievements.AddClear(cleared);
			if (slot == 3)
			{
				achievements.GetList().Add(achievements.GetList()[1]);
			}
			data.Save(slot, string.Empty);
			achievements.SetList(null);
		}
		// A record kept from before it held a list, so the next read merges the slots.
		DataManager.OutGameSaveData kept = data.GetLoadOutGameData();
		kept.AchievementList = null;
		data.SaveOutGameData(kept);

		// A_3 is cleared after the record lost its list, so the next read merges slots 0 and 2
		// with it. That gives exactly A_3, A_5 and A_9: slot 1 was never saved, and slot 3's list
		// does not fit.
		achievements.AddClear("A_3");
		PlayerPrefs.Reload();

		List<Achievement> record = data.GetLoadOutGameData().AchievementList;
		Assert.Equal(new[] { "A_3", "A_5", "A_9" }, record.Where(t => t.clear).Select(t => t.id));
		Assert.True(achievements.CheckClear("A_3"));
	}
}
