/*
 * Drives the HUD screens through the game's own key presses, clicks and cheat panel, then checks
 * them in the text dump that a "screen" step returns and in the objects and managers behind it. A
 * test either starts a new game from the menu with the key sequence that LifeTests also uses, or
 * jumps to a level with InLevel and clears the quests that unlock a screen. A zero child count
 * under EtcUIRoot is taken to mean that no screen or popup is open. Most tests end by checking
 * that the engine logged no exceptions while the screens opened and closed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	[Fact]
	public void ItemsFromTheCheatPanelAreUsedAndRemovedInTheBagThatBOpensAndQCloses()
	{
		BootToMenu();
		// The cheat panel clicked below is switched on here, before the key sequence that starts a
		// new game from the menu.
		ApplicationManager.forceCheatOn = true;
		Run("press E", "wait 40", "press E", "wait 40", "press X", "wait 150");
		// With no quest cleared yet the bag stays shut, so B brings up no pocket title.
		Assert.DoesNotContain("Outer pocket", Run("press B", "wait 2", "screen"));

		// UiQuestClear clears quests through the cheat panel, and B opens the bag afterwards.
		Run("click Show", "click UiQuestClear");
		// viewItemCount is indexed by the item database row that Row finds for each id. The counts
		// reach the game through the updateQuest&Item click below.
		ItemManager.Instance.viewItemCount[Row("I_2")] = 1;
		ItemManager.Instance.viewItemCount[Row("I_4")] = 1;
		ItemManager.Instance.viewItemCount[Row("I_11")] = 1;
		ItemManager.Instance.viewItemCount[Row("I_1")] = 15;
		Run("click updateQuest&Item", "click Hide");
		// A coin pickup also counts them on the HUD.
		StatusManager.Instance.AddPlayerCoin(15);
		// Stamina starts at zero so the water's effect can be read off after it is used.
		StatusManager.Instance.SetZeroPlayerStamina();

		string bag = Run("press B", "wait 2", "screen");
		Assert.Contains("Coin: \"1,500 \uFFE6\"", bag);
		Assert.Contains("Title: \"Outer pocket\"", bag);
		// Each item sits in its own slot, and the first slot is selected on opening, so the detail
		// fields show the water's name, text and picture.
		Assert.Contains("item_0: sprite I_2", bag);
		Assert.Contains("item_1: sprite I_4", bag);
		Assert.Contains("ItemName: \"Water\"", bag);
		Assert.Contains("Des1: \"Quenches thirst: stamina up.\"", bag);
		Assert.Contains("Picture: texture I_2", bag);
		// RightArrow moves the selection to the bandage in the next slot. LeftArrow then moves it
		// back, so the E below acts on the water.
		Assert.Contains("ItemName: \"Bandage\"", Run("press RightArrow", "wait 1", "screen"));
		Run("press LeftArrow", "wait 1");

		// E uses the selected item. Water gives 30 stamina from zero, and the range up to 40
		// allows for stamina recovering in the frames since.
		Run("press E", "wait 2");
		Assert.InRange(StatusManager.Instance.GetPlayerCurStamina(), 30, 40);
		Assert.Equal(0, ItemManager.Instance.GetItemCount("I_2"));
		// The used item's slot is gone and the bandage moves up into the first slot, leaving no
		// second slot.
		bag = Run("screen");
		Assert.Contains("item_0: sprite I_4", bag);
		Assert.DoesNotContain("item_1:", bag);

		// R removes the selected bandage as well, which drops its count to zero.
		Run("press R", "wait 2");
		Assert.Equal(0, ItemManager.Instance.GetItemCount("I_4"));
		// Tab turns to the inner pocket, where I_11 is the first item.
		bag = Run("press Tab", "wait 2", "screen");
		Assert.Contains("Title: \"Inner pocket\"", bag);
		Assert.Contains("item_0: sprite I_11", bag);
		// The Use button is gray for I_11, an item whose Use returns false in the effect test
		// below.
		Assert.Equal(Color.gray, UseSprite("Inner").color);
		// Neither R nor E takes the inner pocket's item out, so its count stays at one.
		Run("press R", "press E", "wait 2");
		Assert.Equal(1, ItemManager.Instance.GetItemCount("I_11"));

		// Q closes the bag, and the next B opens it again on the inner pocket, the page last
		// shown.
		Assert.DoesNotContain("Inner pocket", Run("press Q", "wait 2", "screen"));
		Assert.Contains("Inner pocket", Run("press B", "wait 2", "screen"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void EachScreenButVisionStaysShutAndItsButtonDarkUntilItsQuestIsCleared()
	{
		InLevel(SceneManagerComa.E_SCENE_LEVEL.OPENING);
		// With no quest cleared, neither the keys nor the HUD buttons open a screen.
		Run("press B", "wait 2", "press N", "wait 2", "press M", "wait 2", "press H", "wait 2", "click Bag", "click Note", "click Map", "click Tutorial");
		Assert.Equal(0, EtcUi().childCount);
		// The dark color of a locked HUD button, 36 of 255 on each channel.
		Color locked = new Color(36.0f / 255.0f, 36.0f / 255.0f, 36.0f / 255.0f);
		foreach (string button in new[] { "Note", "Bag", "Map", "Tutorial" })
		{
			Assert.Equal(locked, GameObject.Find(button).GetComponent<UISprite>().color);
			Assert.False(GameObject.Find(button).GetComponent<UIButtonMessage>().enabled);
		}
		// Vision opens without any quest and shows a hint in its second text.
		Assert.Contains("Text2: \"Find a bag to carry things in.\"", Run("press V", "wait 2", "screen"));
		Assert.NotNull(GameObject.Find("VisionUi"));
		Run("wait 20", "press E", "wait 2");
		Assert.Null(GameObject.Find("VisionUi"));

		// Clearing Q_4 unlocks the bag alone: its button turns white and B opens it, while the map
		// button keeps the locked color.
		QuestManager.Instance.ClearQuest("Q_4");
		Run("press B", "wait 2");
		Assert.NotNull(GameObject.Find("BagUI"));
		Assert.Equal(Color.white, GameObject.Find("Bag").GetComponent<UISprite>().color);
		Assert.Equal(locked, GameObject.Find("Map").GetComponent<UISprite>().color);
		Assert.Equal(Color.gray, GameObject.Find("Vision").GetComponent<UISprite>().color);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AScreenOpenedOverAnotherLeavesNoHiddenScreenTracked()
	{
		// Q_4 unlocks the bag and Q_74 the tutorial, the two screens switched between here.
		InLevel(SceneManagerComa.E_SCENE_LEVEL.OPENING, "Q_4", "Q_74");
		// Clicking another HUD button while a screen is up replaces that screen rather than
		// stacking on it.
		Run("press B", "wait 2", "click Tutorial", "wait 2");
		Assert.Null(GameObject.Find("BagUI"));
		Assert.NotNull(GameObject.Find("TutorialUi"));

		Run("click Bag", "wait 2");
		Assert.NotNull(GameObject.Find("BagUI"));
		Assert.Null(GameObject.Find("TutorialUi"));
		// After Q closes the bag, H opens the tutorial fresh and a second H closes it. Nothing is
		// then left under EtcUIRoot, so no screen replaced earlier was kept hidden.
		Run("press Q", "press H", "wait 2");
		Assert.NotNull(GameObject.Find("TutorialUi"));
		Run("press H", "wait 2");
		Assert.Equal(0, EtcUi().childCount);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheOuterBagHoldsSixItemsOfTabATheInnerTwentyFourOfTabBAndNotesNoLimit()
	{
		// Only the menu is needed, because the items are added straight through ItemManager.
		BootToMenu();
		ItemManager items = ItemManager.Instance;
		// Six units of a tab A item fill the outer pocket, so the next one is refused.
		Assert.True(items.AddItem("I_2", 6));
		Assert.False(items.AddItem("I_3", 1));
		// A comma list adds the count for each id, here 12 + 12 = 24, which fills the inner
		// pocket.
		Assert.True(items.AddItem("I_11,I_21", 12));
		Assert.False(items.AddItem("I_12", 1));
		// Notes and tutorial items go into no pocket and take any count.
		Assert.True(items.AddItem("M_1,H_1", 30));
		Assert.False(items.AddItem("I_99", 1));

		// GetItemList holds one entry per unit, so the counts equal the pocket sizes, 6 and 24.
		Assert.Equal(new[] { 6, 24 }, new[] { items.GetItemList(ItemManager.E_ItemInvenType.OUTER_BAG).Count, items.GetItemList(ItemManager.E_ItemInvenType.INNER_BAG).Count });
		Assert.All(items.GetItemList(ItemManager.E_ItemInvenType.OUTER_BAG), item => Assert.Equal("A", item.itemRow.Bagtab));
		// The last id of a comma list is kept as the last bag item got. Notes keep their own last
		// id.
		Assert.Equal(("I_21", "M_1"), (items.lastGetInBagItemId, items.lastGetNoteId));
		// Removing two of I_21 leaves 10 and clears the last bag item id. The two freed slots then
		// take two I_12.
		Assert.True(items.RemoveItem("I_21", 2));
		Assert.Equal((10, string.Empty), (items.GetItemCount("I_21"), items.lastGetInBagItemId));
		Assert.True(items.AddItem("I_12", 2));
	}

	[Fact]
	public void UsingAnItemAppliesTheEffectOfItsTypeAndOnlyThoseWithAnEffectSaySo()
	{
		InLevel(SceneManagerComa.E_SCENE_LEVEL.OPENING);
		StatusManager status = StatusManager.Instance;
		status.SetZeroPlayerStamina();
		// Use builds an Item straight from its database row, so nothing has to be in the bag. From
		// zero stamina I_2 gives 30, and I_3 then fills stamina to 100.
		Assert.True(Use("I_2"));
		Assert.Equal(30, status.GetPlayerCurStamina());
		Assert.True(Use("I_3"));
		Assert.Equal(100, status.GetPlayerCurStamina());

		// From 5 - 3 = 2 lives, I_4 adds one heart and I_5 fills life to its maximum of five.
		status.AddPlayerLife(-3);
		Assert.True(Use("I_4"));
		Assert.Equal(3, status.GetPlayerCurLife());
		Assert.True(Use("I_5"));
		Assert.Equal(5, status.GetPlayerCurLife());
		status.AddPlayerLife(-3);
		status.SetZeroPlayerStamina();
		// I_8 restores life and stamina in full, both at once.
		Assert.True(Use("I_8"));
		Assert.Equal((5, 100), (status.GetPlayerCurLife(), status.GetPlayerCurStamina()));

		// Items of other types, notes and tutorial items among them, report no effect.
		Assert.All(new[] { "I_9", "I_10", "I_1", "I_11", "I_21", "M_1", "H_1" }, id => Assert.False(Use(id)));
	}

	[Fact]
	public void NotesFallIntoFivePagesAndTheScreenOpensOnTheLastNoteGot()
	{
		InLevel(SceneManagerComa.E_SCENE_LEVEL.OPENING, "Q_10");
		ItemManager.Instance.AddItem("M_1", 1);
		ItemManager.Instance.AddItem("M_7", 1);
		// The screen opens on the page of M_7, the last note got: the second tab is lit and the
		// first is drawn off.
		string notes = Run("press N", "wait 2", "screen");
		Assert.Contains("Tab1: sprite NoteTab1_Off", notes);
		// Carriage returns are stripped, so the line end proves that the sprite is NoteTab2 and
		// not a longer name.
		Assert.Contains("Tab2: sprite NoteTab2\n", notes.Replace("\r", string.Empty));
		Assert.DoesNotContain("Note_0:", notes);
		// A note not got yet is listed with a placeholder and drawn gray, a note got is drawn
		// black, and the arrow marks the selected note.
		Assert.Contains("Note_1: \"A note not found yet\"", notes);
		Assert.Contains("Note_6: \"Note 7\"", notes);
		Assert.Contains("Title: \"Note 7\"", notes);
		Assert.Contains("Text1: \"The text of note 7.\"", notes);
		Assert.Equal((Color.black, Color.gray), (Label("Note_6").color, Label("Note_1").color));
		Assert.NotNull(GameObject.Find("Note_6").transform.Find("Arrow"));

		// LeftArrow turns to the first page, where the selection opens on Note 1.
		notes = Run("press LeftArrow", "wait 1", "screen");
		Assert.Contains("Title: \"Note 1\"", notes);
		Transform grid = GameObject.Find("NoteUi").transform.Find("List/Grid");
		// The grid does not scroll during the first eleven downs. The next two move it up by 40 in
		// all.
		Run(Enumerable.Repeat("press DownArrow", 11).ToArray());
		Assert.Equal(0f, grid.localPosition.y);
		Run("press DownArrow", "press DownArrow");
		Assert.Equal(40f, grid.localPosition.y);
		// Left on the first page keeps the scrolled list with its selection.
		Run("press LeftArrow");
		Assert.Equal(40f, grid.localPosition.y);
		Assert.NotNull(GameObject.Find("Note_60").transform.Find("Arrow"));

		// An id that is not a note, here an item id, makes the reopened screen fall back to Note
		// 1.
		ItemManager.Instance.lastGetNoteId = "I_2";
		notes = Run("press Q", "wait 2", "press N", "wait 2", "screen");
		Assert.Contains("Title: \"Note 1\"", notes);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheMapListsTheMapsItsQuestsKeepOpenAndMarksThePlayerOnThisLevelsMapOnly()
	{
		InLevel(SceneManagerComa.E_SCENE_LEVEL.WEST_BUILDING, "Q_15");
		// With only Q_15 cleared, the opening map is the only one listed.
		Assert.Equal(new[] { "MiniMap_Opening" }, OpenMaps());
		QuestManager.Instance.ClearQuest("Q_25");
		// Section builds a map section under the player, so the player's MapCheckManager reports
		// Hall_1F, the place the marker is put on.
		Section("Hall_1F");
		Assert.Equal("Hall_1F", GameObject.FindWithTag("Player").GetComponentInChildren<MapCheckManager>().currentMapName);

		// The map of the player's level is shown first. It is the second entry, so only the left
		// arrow shows.
		Assert.Equal(new[] { "MiniMap_Main", "MiniMap_West" }, OpenMaps(false));
		Transform root = GameObject.Find("MiniMap").transform;
		Assert.True(root.Find("Maps").GetChild(1).gameObject.activeSelf);
		Assert.Equal((true, false), (root.Find("LeftArrow").gameObject.activeSelf, root.Find("RightArrow").gameObject.activeSelf));
		Transform marker = root.Find("PlayerPos");
		Assert.True(marker.gameObject.activeSelf);
		// The marker is set at the height of the player's place on this map.
		Assert.Equal(root.Find("Maps").GetChild(1).Find("MapGroup/Hall_1F").position.y, marker.position.y);
		// On another map the marker is hidden, since the player is not on it.
		Run("press LeftArrow", "wait 10");
		Assert.False(marker.gameObject.activeSelf);
		Assert.False(root.Find("Maps").GetChild(1).gameObject.activeSelf);
		Run("press Q", "wait 2");

		// Later quests change the set: Q_341 opens the two broken maps, Q_400 takes the north one
		// away and Q_450 brings it back.
		QuestManager.Instance.ClearQuest("Q_341");
		Assert.Equal(new[] { "MiniMap_BrokenMain", "MiniMap_BrokenNorth" }, OpenMaps());
		QuestManager.Instance.ClearQuest("Q_400");
		Assert.Equal(new[] { "MiniMap_BrokenMain" }, OpenMaps());
		QuestManager.Instance.ClearQuest("Q_450");
		Assert.Equal(new[] { "MiniMap_BrokenMain", "MiniMap_BrokenNorth" }, OpenMaps());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AMapPlaceWithoutAMarkerOrWithFewerEndQuestsStillSetsUp()
	{
		InLevel(SceneManagerComa.E_SCENE_LEVEL.OPENING, "Q_15", "Q_16");
		// A MiniMapObject with no children and no quest ids set must still Init without throwing.
		new GameObject("Bare").AddComponent<MiniMapObject>().Init();

		// Q_16 has no end quest, so its marker shows though Q_15's pair is over.
		GameObject place = Object.Instantiate(Resources.Load("Prefab/UI/MiniMap/Scene/MiniMap_Opening") as GameObject).transform.Find("MapGroup/Classroom_2A").gameObject;
		QuestManager.Instance.ClearQuest("Q_20");
		MiniMapObject map = place.GetComponent<MiniMapObject>();
		// startQuestViewQuestIds is private, so reflection sets the comma list of start quests
		// that the place checks.
		typeof(MiniMapObject).GetField("startQuestViewQuestIds", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(map, "Q_15,Q_16");
		map.Init();
		Assert.True(place.transform.Find("Quest").gameObject.activeSelf);
	}

	[Fact]
	public void TutorialItemsPopUpOnceItsQuestIsClearedAndOpenTheirPagesOnTheTutorialScreen()
	{
		InLevel(SceneManagerComa.E_SCENE_LEVEL.OPENING);
		// Before Q_74 is cleared, a tutorial item brings up no popup.
		ItemManager.Instance.AddItem("H_1", 1);
		Assert.Equal(0, EtcUi().childCount);
		QuestManager.Instance.ClearQuest("Q_74");
		// After Q_74, each new tutorial item gets its own popup in turn: E moves from Flashlight
		// to Bag and then closes the last one.
		ItemManager.Instance.AddItem("H_3,H_7", 1);
		string popup = Run("wait 1", "screen");
		Assert.Contains("Title: \"Flashlight\"", popup);
		Assert.Contains("Picture: texture Tutorial_3", popup);
		Assert.Contains("Title: \"Bag\"", Run("press E", "wait 1", "screen"));
		Run("press E", "wait 2");
		Assert.Equal(0, EtcUi().childCount);

		// The tutorial screen has one page per tutorial item got, so 1 / 3 for the three added,
		// and it opens on the first page.
		string tutorial = Run("press H", "wait 2", "screen");
		Assert.Contains("Page: \"1 / 3\"", tutorial);
		Assert.Contains("Title: \"Walking\"", tutorial);
		Assert.Contains("Text: \"Move left and right with A and D or the arrow keys.\"", tutorial);
		Assert.Contains("Title: \"Flashlight\"", Run("press RightArrow", "wait 1", "screen"));
		Run("press Q", "wait 2");
		Assert.Equal(0, EtcUi().childCount);

		// Two downs in the pause menu reach Tutorial. The tutorial opens over the pause menu,
		// which hides itself and comes back when Q closes the tutorial.
		Run("press Escape", "wait 2", "press DownArrow", "press DownArrow", "press E", "wait 2");
		Assert.NotNull(GameObject.Find("TutorialUi"));
		Assert.False(GameObject.Find("PauseUi").transform.Find("PauseUi").gameObject.activeSelf);
		Run("press Q", "wait 2");
		Assert.Null(GameObject.Find("TutorialUi"));
		Assert.True(GameObject.Find("PauseUi").transform.Find("PauseUi").gameObject.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	// A level reached from the title, with the given quests cleared the game's way.
	private static void InLevel(SceneManagerComa.E_SCENE_LEVEL level, params string[] quests)
	{
		BootToMenu();
		// The scene moves to spawn point POS_0, and 120 frames let the load finish before any
		// quest is cleared.
		SceneManagerComa.Instance.MoveScene(level, null, SceneManagerComa.E_TARGET_POSITION.POS_0, 1f);
		GameHost.Frames(120);
		foreach (string quest in quests)
		{
			QuestManager.Instance.ClearQuest(quest);
		}
	}

	// A map section as a level holds it under "Map", its UnderBox under the player.
	private static void Section(string name)
	{
		Vector3 player = GameObject.FindWithTag("Player").transform.position;
		GameObject section = new GameObject(name);
		// Each call makes a new Map root to hold its section.
		section.transform.parent = new GameObject("Map").transform;
		GameObject underBox = new GameObject("UnderBox");
		underBox.transform.parent = section.transform;
		underBox.transform.position = new Vector3(player.x, player.y, 0f);
		// The UnderBox is a trigger 1160 wide and 10 high centered on the player, so the player
		// counts as inside the new section.
		underBox.transform.localScale = new Vector3(1160f, 10f, 1f);
		underBox.AddComponent<BoxCollider>().isTrigger = true;
		section.AddComponent<MapManager>();
		// Two frames let the section's components start and the player's map check pick the
		// section up.
		GameHost.Frames(2);
	}

	// The maps the map screen lists, in order; the screen is closed again unless told otherwise.
	private static string[] OpenMaps(bool close = true)
	{
		Run("press M", "wait 2");
		Transform maps = GameObject.Find("MiniMap").transform.Find("Maps");
		// Instantiated map prefabs carry a (Clone) suffix, which is stripped so the names compare
		// as prefab names.
		string[] names = Enumerable.Range(0, maps.childCount).Select(i => maps.GetChild(i).name.Replace("(Clone)", string.Empty)).ToArray();
		if (close)
		{
			Run("press Q", "wait 2");
		}
		return names;
	}

	private static bool Use(string itemId)
	{
		return new Item { id = itemId, itemRow = DBRoader.Instance.GetItemDB().GetRow(itemId), count = 1 }.Use();
	}

	private static Transform EtcUi()
	{
		return GameObject.Find("EtcUIRoot").transform;
	}

	private static UILabel Label(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>();
	}

	private static int Row(string itemId)
	{
		// Array.IndexOf gives -1 for an id that is not in the database.
		return System.Array.IndexOf(DBRoader.Instance.GetItemDB().rowNames, itemId);
	}

	private static UISprite UseSprite(string page)
	{
		// Returns the Use button of the given pocket page under BagUI, such as Inner.
		return GameObject.Find("BagUI").transform.Find(page + "/Use").GetComponent<UISprite>();
	}
}
