/*
 * Drives the dialogue system inside the running game. It covers zone events typed row by row with
 * speakers, gifts, choices and quest clears, ending with the zone hidden, and it covers
 * cancelling. It also covers the typewriter's speed and colour tags, plain and yes/no messages,
 * and zones shown or hidden by quest and item state. Tests build DIALOGUE zones by hand in the
 * opening level and walk the player into them by holding D. They read the host's screen dump,
 * whose lines such as Text1, Name, Select2 and Arrow name the dialogue widgets.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DialogueTests : GameTest
{
	// New game, then the opening level with the player standing and the HUD.
	private static MoveChar NewGame()
	{
		BootToMenu();
		return NewGameFromMenu().GetComponent<MoveChar>();
	}

	// A DIALOGUE zone as a level holds it, at x on the player's way; the level load then lists it.
	private static EventNavigator Zone(float x, string activeEventId, params string[] rowIds)
	{
		GameObject go = new GameObject("Zone_" + activeEventId);
		// The object stays inactive while its collider and event fields are filled, and is
		// switched on only once they are all set.
		go.SetActive(false);
		go.transform.position = new Vector3(x, 0f, 0f);
		// The scale sets the trigger box's size. Tests place a zone at x 30 and hold D for 30
		// frames to walk into it, or at x -200 to keep the player out.
		go.transform.localScale = new Vector3(15f, 40f, 1f);
		go.AddComponent<BoxCollider>().isTrigger = true;
		EventNavigator zone = go.AddComponent<EventNavigator>();
		zone.eventNaviType = EventNavigator.eEventNaviType.DIALOGUE;
		zone.useKeyType = EventNavigator.eUseKeyType.E;
		zone.activeEventId = activeEventId;
		zone.dialogueTextIds = rowIds;
		go.SetActive(true);
		// Zones are listed when a level loads, so a zone made afterwards must be listed again here
		// before E can reach it.
		MoveChar.FindPlayer().InitNaviEvent();
		return zone;
	}

	// One E press, then time for the row to type out.
	private static string Next()
	{
		return Run("press E", "wait 100", "screen");
	}

	[Fact]
	public void AZoneEventTypesItsRowsGivesWhatTheyGiveAndLetsThePlayerMoveAfterTheLast()
	{
		MoveChar player = NewGame();
		EventNavigator zone = Zone(30f, "Active_1", "E_0", "E_1", "E_2");
		// After the walk the player stands in the zone, and the next E starts its first row, E_0.
		Run("hold D 30");

		string typing = Run("press E", "wait 5", "screen");
		Assert.Contains("Left: texture Yh_1", typing);
		Assert.Contains("Name: \"Yh\"", typing);
		Assert.Contains("Text1: \"Who\"", typing);
		Assert.Equal(MoveChar.ESTATE_MODE.DIALOGUE, player.GetState());
		// Q leaves the row as it is, since the row cannot be cancelled; E completes the typing.
		string done = Run("press Q", "press E", "wait 5", "screen");
		Assert.Contains("Text1: \"Who is [FF0000]there[-]?\"", done);

		// Each Next moves on one row; the bandage row adds one I_4 to the bag as it is shown.
		string gift = Next();
		Assert.Contains("Right: texture Seho_1", gift);
		Assert.Contains("Name: \"Seho\"", gift);
		Assert.Contains("Text1: \"Take this bandage.\"", gift);
		Assert.Equal(1, ItemManager.Instance.GetItemCount("I_4"));

		string choice = Next();
		Assert.Contains("Text1: \"Will you help me find the key?\"", choice);
		// The Arrow line follows the Select line it points at, so matching the pair checks where
		// the arrow stands.
		Assert.Contains("Select1: \"Not now.\"" + System.Environment.NewLine + "Arrow: sprite Arrow", choice);
		string moved = Run("press S", "screen");
		Assert.Contains("Select2: \"I will help.\"" + System.Environment.NewLine + "Arrow: sprite Arrow", moved);

		string thanks = Next();
		Assert.Contains("Text1: \"Thank you!\"", thanks);
		Assert.DoesNotContain("Select", thanks);
		Assert.True(QuestManager.Instance.IsClearQuest("Q_1"));
		PlayerPrefs.Reload();
		Assert.Contains(DataManager.Instance.GetLoadOutGameData().AchievementList, a => a.id == "A_3" && a.clear);

		// The chosen row goes on with the next row of its Key, a line without a speaker.
		string last = Next();
		Assert.Contains("Text2: \"You promised to help.\"", last);
		Assert.DoesNotContain("Name:", last);

		string after = Next();
		Assert.DoesNotContain("Text2", after);
		Assert.Equal(MoveChar.ESTATE_MODE.MOVE, player.GetState());
		// Its ActiveEvent row hides the zone once the quest is cleared.
		Assert.False(zone.gameObject.activeSelf);
		// Back in MOVE state, 20 frames of held D carry the player more than 10 units.
		float x = player.transform.position.x;
		Run("hold D 20");
		Assert.True(player.transform.position.x > x + 10f);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void QEndsACancellableEventAndTheNextEStartsItAgain()
	{
		MoveChar player = NewGame();
		Zone(30f, "Active_5", "E_6", "E_7");
		Run("hold D 30");

		// Active_5's rows can be cancelled, unlike Active_1's. Q ends the event at once, and the
		// next E starts again from E_6 rather than going on to E_7.
		Assert.Contains("Text1: \"You can leave with Q.\"", Next());
		string cancelled = Run("press Q", "wait 2", "screen");
		Assert.DoesNotContain("Text1", cancelled);
		Assert.Equal(MoveChar.ESTATE_MODE.MOVE, player.GetState());

		Assert.Contains("Text1: \"You can leave with Q.\"", Next());
		Assert.Contains("Text1: \"You stayed to listen.\"", Next());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ASpeakerIdWithNoNameRowShowsTheLineWithoutAName()
	{
		NewGame();
		// This changes the loaded row in place. A speaker id with no name row puts the line in
		// Text2 with no Name, like the speakerless line in the first test.
		DBRoader.Instance.GetDialogueText("E_6").Name_ID = "nobody";
		Zone(30f, "Active_5", "E_6");
		Run("hold D 30");

		string line = Next();
		Assert.Contains("Text2: \"You can leave with Q.\"", line);
		Assert.DoesNotContain("Name:", line);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheTypewriterHidesSpeedTagsKeepsColourTagsWholeAndESkipsToTheText()
	{
		NewGame();
		DialogueManager dialogue = DialogueManager.Instance;
		UILabel label = dialogue._uiDialogue.text1Label;
		// E_8 is started straight on the manager with no zone, so its typing is timed from the
		// next frame on.
		dialogue.EventProcess(new[] { "E_8" }, false);

		// Each step of the label, with the frames it stayed.
		List<string> steps = new List<string>();
		List<int> frames = new List<int>();
		// 100 frames are enough for the whole of E_8 to type out.
		for (int i = 0; i < 100; i++)
		{
			GameHost.Frames(1);
			if (steps.Count == 0 || steps[steps.Count - 1] != label.text)
			{
				steps.Add(label.text);
				frames.Add(0);
			}
			frames[frames.Count - 1]++;
		}
		// [00FF00] and [-] each appear in a single step, never cut part way, and the speed tags
		// never reach the label.
		Assert.Equal(new[] { "", "S", "Sl", "Slo", "Slow", "Slow ", "Slow [00FF00]", "Slow [00FF00]g", "Slow [00FF00]go", "Slow [00FF00]go[-]" }, steps);
		// [s0.1] slows the letters before [s-], which goes back to the default speed.
		Assert.Equal(5, frames[1]);
		// Letters typed at the slowed speed stay longer: S stays 5 frames, while Slo stays 3.
		Assert.Equal(3, frames[3]);

		// After a restart and 4 frames the typing is still under way. SkipAutoType then returns
		// false, and the label ends up holding the whole text. Once nothing is left to type it
		// returns true.
		dialogue.EventEnd();
		dialogue.EventProcess(new[] { "E_8" }, false);
		GameHost.Frames(4);
		Assert.False(dialogue.SkipAutoType());
		GameHost.Frames(10);
		Assert.Equal("Sl" + "ow [00FF00]go[-]", label.text);
		Assert.True(dialogue.SkipAutoType());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void SpeedTagsAreReadTheSameWhereTheDecimalMarkIsAComma()
	{
		NewGame();
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		// ru-RU writes 0.1 as 0,1, yet the tag's 0.1 must still be read as a tenth. The culture is
		// put back in finally, so the following tests, which run one at a time, see the old one.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
		try
		{
			DialogueManager.Instance.EventProcess(new[] { "E_8" }, false);
			// After 8 frames only S is shown, as under the default culture, and 60 more frames
			// type out the rest.
			GameHost.Frames(8);
			Assert.Equal("S", DialogueManager.Instance._uiDialogue.text1Label.text);
			GameHost.Frames(60);
			Assert.Equal("Slow [00FF00]go[-]", DialogueManager.Instance._uiDialogue.text1Label.text);
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void AMessageWaitsForEOrAClickAndTheYesNoArrowsChooseTheAnswer()
	{
		NewGame();
		List<string> calls = new List<string>();
		DialogueManager.Instance.ShowMessage("The bag is full.", () => calls.Add("start"), () => calls.Add("end"));
		Assert.Contains("Text2: \"The bag is full.\"", Run("wait 20", "screen"));
		// While the message is up no other UI may open. One mouse click closes it, and by then
		// start and end have both run, in that order.
		Assert.False(UiManager.Instance.IsUiOpenPossible());
		Run("press Mouse0");
		Assert.Equal(new[] { "start", "end" }, calls);
		Assert.DoesNotContain("Text2", GameHost.Screen());

		calls.Clear();
		DialogueManager.Instance.ShowYesNoMessage("Open the door?", null, () => calls.Add("end"), () => calls.Add("yes"), () => calls.Add("no"));
		// The press right after it opens is not taken.
		string question = Run("press E", "screen");
		Assert.Contains("Text2: \"Open the door?\"", question);
		Assert.Contains("Select1: \"Yes\"" + System.Environment.NewLine + "Arrow: sprite Arrow", question);
		Assert.Contains("Select2: \"No\"" + System.Environment.NewLine + "Arrow: sprite Arrow", Run("wait 20", "press DownArrow", "screen"));
		// From No, UpArrow goes to Yes and DownArrow back to No. A second DownArrow stays on No
		// rather than wrapping, so E picks no, followed by end.
		Run("press UpArrow", "press DownArrow", "press DownArrow", "press E");
		Assert.Equal(new[] { "no", "end" }, calls);
		Assert.DoesNotContain("Open the door?", GameHost.Screen());
		// Once the question is closed, UI may open again.
		Assert.True(UiManager.Instance.IsUiOpenPossible());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ActiveEventRowsShowAndHideTheZonesByQuestsAndItemsTheLastMatchingPairWinning()
	{
		MoveChar player = NewGame();
		// Four zones at x -200 are out of the player's reach, so only their ActiveEvent rows
		// decide which of them are shown.
		EventNavigator[] zones = new[] { "Active_1", "Active_2", "Active_3", "Active_4" }.Select(id => Zone(-200f, id)).ToArray();
		System.Func<bool[]> shown = () => zones.Select(z => z.gameObject.activeSelf).ToArray();

		// With no quest cleared and no I_4 in the bag, Active_1 and Active_3 show.
		player.UpdateActiveNaviEvent(false);
		Assert.Equal(new[] { true, false, true, false }, shown());

		Assert.True(QuestManager.Instance.ClearQuest("Q_1"));
		ItemManager.Instance.AddItem("I_4", 1);
		player.UpdateActiveNaviEvent(false);
		// Clearing Q_1 and holding one I_4 turns each of the four to the opposite state.
		Assert.Equal(new[] { false, true, false, true }, shown());

		QuestManager.Instance.ClearQuest("Q_2");
		player.UpdateActiveNaviEvent(false);
		// Clearing Q_2 then hides Active_4 alone.
		Assert.Equal(new[] { false, true, false, false }, shown());

		// An unknown quest id is neither cleared nor sounded: ClearQuest returns false, and
		// CLEAR_QUEST played twice across all AudioSources, once for Q_1 and once for Q_2.
		Assert.False(QuestManager.Instance.ClearQuest("Q_9999"));
		Assert.False(QuestManager.Instance.IsClearQuest("Q_9999"));
		Assert.Equal(2, AudioManager.Instance.GetComponents<AudioSource>().Sum(s => s.oneShots.Count(c => c.name == "CLEAR_QUEST")));
	}
}
