/*
 * Checks each kind of event zone and map section by building it in code at the title menu and
 * starting a new game. Each test then walks the player with held keys and reads positions, item
 * and quest counts, screen text and camera height. Zone and Section build an object inactive, set
 * its fields and activate it last, so its components wake with those values. Kept marks objects to
 * survive scene loads, and Set writes private fields.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// Each zone, section and target is built at the title as the level holds it and kept through the
// loads, so the new game's level load finds it; the player walks 35 units right into it.
public class ZoneTests : GameTest
{
	[Fact]
	public void TheDoorShowsItsPromptAndFadesThePlayerToItsTarget()
	{
		BootToMenu();
		// Kept, so the target outlasts the new game's load; only its x is expected to carry over
		// to the player below.
		GameObject target = Kept(new GameObject("DoorTarget"));
		target.transform.position = new Vector3(200f, 10f, 0f);
		// The child renderer gives the prompt material that GetChild(0) reads below.
		EventNavigator door = Zone(EventNavigator.eEventNaviType.ENTER_DOOR, "Active_11", z => z.moveTarget = target, true);
		GameObject monster = Kept(new GameObject("Monster"));
		monster.transform.position = new Vector3(45f, 0f, 0f);
		monster.AddComponent<BoxCollider>();
		ObjectEventNavi monsterNavi = monster.AddComponent<ObjectEventNavi>();
		NewGameFromMenu();
		// Nothing here links the monster to the door, yet its ObjectEventNavi is expected to
		// report the door's target after the load.
		Assert.Same(target.transform, monsterNavi.MoveTargetTransform());

		Material prompt = door.transform.GetChild(0).GetComponent<Renderer>().material;
		Assert.Equal(0f, prompt.color.a);
		// Fifty frames of D walk the player 35 units right into the zone. The prompt alpha is
		// expected to run past 1 and the zone to grow one unit per axis, from 15 x 7.5 to 16 x
		// 8.5, then settle back ten frames later.
		Run("hold D 50", "wait 20");
		Assert.True(prompt.color.a > 1f);
		Assert.Equal(new Vector3(16f, 8.5f, 1f), door.transform.localScale);
		Run("wait 10");
		Assert.Equal(new Vector3(15f, 7.5f, 1f), door.transform.localScale);

		Run("press E", "wait 60");
		// Only x comes from the target: the expected height 3 and depth -50 differ from its 10 and
		// 0. The prompt is then expected to fade below zero.
		Assert.Equal(new Vector3(200f, 3f, -50f), GameObject.FindWithTag("Player").transform.position);
		Assert.True(prompt.color.a < 0f);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void SearchedWithTheLightOnTheItemZoneFillsTheWheelAndPutsTheItemInTheBag()
	{
		BootToMenu();
		EventNavigator zone = Zone(EventNavigator.eEventNaviType.ITEM, "Active_12", z =>
		{
			z.itemID = "I_2";
			z.clearQuestID = "Q_20";
		});
		NewGameFromMenu();
		QuestManager.Instance.ClearQuest("Q_10");
		// F turns the light on before the walk; the next test leaves it out to stay dark.
		Run("press F", "wait 30", "hold D 50");

		string wheel = Run("hold E 40", "screen");
		// The newline right after the sprite name rules out a trailing colour note, like the one
		// on the vending test's greyed entry.
		Assert.Contains("activeWheel: sprite Wheel" + Environment.NewLine, wheel);
		Assert.Contains("Text2: \"You got Water.\"", Run("wait 20", "screen"));
		Assert.Equal(1, ItemManager.Instance.GetItemCount("I_2"));
		// The item is in the bag once the message shows, but Q_20 is cleared and the zone turned
		// off only after E dismisses the message.
		Assert.False(QuestManager.Instance.IsClearQuest("Q_20"));

		Run("press E", "wait 5");
		Assert.True(QuestManager.Instance.IsClearQuest("Q_20"));
		Assert.False(zone.gameObject.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheItemZoneIgnoresAPlayerWithTheLightOffAndOnlyTellsOfAFullBag()
	{
		BootToMenu();
		Zone(EventNavigator.eEventNaviType.ITEM, "Active_12", z => z.itemID = "I_2");
		NewGameFromMenu();
		QuestManager.Instance.ClearQuest("Q_10");
		// Without F the light stays off, so neither the wheel nor the message appears.
		string dark = Run("hold D 50", "hold E 50", "wait 20", "screen");
		Assert.DoesNotContain("Wheel", dark);
		Assert.DoesNotContain("Text2", dark);

		// Six of I_3 are expected to fill the bag. The player then walks back, turns the light on
		// and returns.
		ItemManager.Instance.AddItem("I_3", 6);
		string full = Run("hold A 50", "press F", "wait 30", "hold D 50", "hold E 50", "wait 20", "screen");
		Assert.Contains("Text2: \"The bag is full.\"", full);
		Assert.DoesNotContain("Wheel", full);
		Assert.Equal(0, ItemManager.Instance.GetItemCount("I_2"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheSceneZoneLoadsItsLevelAtItsMarker()
	{
		BootToMenu();
		Zone(EventNavigator.eEventNaviType.MOVE_SCENE, "Active_15", z =>
		{
			z.moveLevel = SceneManagerComa.E_SCENE_LEVEL.WEST_BUILDING;
			z.movePos = SceneManagerComa.E_TARGET_POSITION.POS_1;
			z.charDirectionX = -1f;
		});
		NewGameFromMenu();
		// The entry marker of the level to come.
		GameObject marker = Kept(new GameObject("MoveScenePos_POS_1"));
		marker.AddComponent<MoveScenePos>()._pos = SceneManagerComa.E_TARGET_POSITION.POS_1;
		marker.transform.position = new Vector3(-60f, 5f, 0f);

		string level = Run("hold D 50", "press E", "wait 150", "screen");
		Assert.Contains("level: WEST_BUILDING", level);
		Assert.Contains("player: (-60.0, 5.0) facing left", level);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheCutSceneZonePlaysItsCutSceneThenLoadsItsLevel()
	{
		BootToMenu();
		Zone(EventNavigator.eEventNaviType.CUT_SCENE, "Active_17", z =>
		{
			z.cutSceneID = "C_6";
			z.cutSceneAfterMoveLevel = true;
			z.moveLevel = SceneManagerComa.E_SCENE_LEVEL.NORTH_BUILDING;
			z.movePos = SceneManagerComa.E_TARGET_POSITION.POS_0;
		});
		NewGameFromMenu();

		string cutScene = Run("hold D 50", "press E", "wait 80", "screen");
		Assert.Contains("Text: \"A cut scene before the next level.\"", cutScene);
		// The cut scene plays before any level change, so the level is still OPENING until E ends
		// the scene.
		Assert.Contains("level: OPENING", cutScene);
		string level = Run("press E", "wait 150", "screen");
		Assert.Contains("level: NORTH_BUILDING", level);
		Assert.DoesNotContain("Text: ", level);
		// Movement is expected to be back on after the cut scene and the load.
		Assert.True(GameObject.FindWithTag("Player").GetComponent<MoveChar>().enabled);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheSwitchTogglesItsObjectsPastAnEmptySlot()
	{
		BootToMenu();
		GameObject lamp = Kept(new GameObject("Lamp"));
		GameObject dark = Kept(new GameObject("Dark"));
		Zone(EventNavigator.eEventNaviType.SWITCH, "Active_10", z =>
		{
			// The null first slots check that the switch passes over empty entries and still turns
			// the lamp off and the dark on.
			z.active_Objects = new GameObject[] { null, lamp };
			z.reverseActive_Objects = new GameObject[] { null, dark };
		});
		NewGameFromMenu();
		Assert.Equal((true, false), (lamp.activeSelf, dark.activeSelf));

		Run("hold D 50", "press E", "wait 5");
		Assert.Equal((false, true), (lamp.activeSelf, dark.activeSelf));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheVendingMachineSellsForCoinsAndRefusesWhenTheyAreShort()
	{
		BootToMenu();
		Zone(EventNavigator.eEventNaviType.VENDING_MACHINE_A, "Active_13", z => { });
		NewGameFromMenu();
		ItemManager.Instance.AddItem("I_1", 2);
		// Two coins show as 200 ￦, the price of the sports drink, which DownArrow selects as the
		// second entry.
		StatusManager.Instance.AddPlayerCoin(2);

		string machine = Run("hold D 50", "press E", "wait 5", "screen");
		Assert.Contains("Name: \"Water\"" + Environment.NewLine + "Price: \"100￦\"" + Environment.NewLine + "Arrow: sprite Arrow", machine);
		Assert.Contains("Name: \"Sports drink\" (colour 0.50 0.50 0.50)" + Environment.NewLine + "Price: \"200 ￦\"", machine);
		Assert.Contains("Money: \"200 ￦\"", machine);

		string question = Run("press DownArrow", "wait 2", "press E", "wait 20", "screen");
		Assert.Contains("Des: \"Stamina full.\"", question);
		Assert.Contains("Text2: \"Sports drink for 200 ￦?\"", question);
		string bought = Run("press E", "wait 5", "screen");
		Assert.Equal((0, 1), (ItemManager.Instance.GetItemCount("I_1"), ItemManager.Instance.GetItemCount("I_3")));
		Assert.Contains("Money: \"0￦\"", bought);
		Assert.Contains("Coin: \"0￦\"", bought);

		// A second E on the same entry is refused, since no coins are left.
		Assert.Contains("Text2: \"Not enough money.\"", Run("press E", "wait 20", "screen"));
		// E dismisses the refusal and Q closes the machine, which hands control back to movement.
		string closed = Run("press E", "wait 5", "press Q", "wait 5", "screen");
		Assert.Equal(1, ItemManager.Instance.GetItemCount("I_3"));
		Assert.DoesNotContain("Machine", closed);
		Assert.Equal(MoveChar.ESTATE_MODE.MOVE, GameObject.FindWithTag("Player").GetComponent<MoveChar>().GetState());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void EnteringAnEarthquakeSectionStartsTheShakeAndLeavingItStopsIt()
	{
		BootToMenu();
		GameObject map = Kept(new GameObject("Map"));
		// Each UnderBox is 50 wide around its section's x, so Hall spans -45 to 5 and Quake spans
		// 30 to 80. Walking 35 units right from the start enters Quake, and walking back returns
		// to Hall.
		Section(map, "Hall", -20f, CameraEffect.E_CameraEffectType.NONE);
		Section(map, "Quake", 55f, CameraEffect.E_CameraEffectType.EARTH_QUAKE_1);
		NewGameFromMenu();
		GameObject camera = GameObject.FindWithTag("MainCamera");
		Assert.False(Shakes(camera, 150));

		Run("hold D 50");
		// The shake is expected to come as a CameraEffect under the camera, added on entry and
		// removed on leaving.
		Assert.NotNull(camera.GetComponentInChildren<CameraEffect>());
		Assert.True(Shakes(camera, 150));

		Run("hold A 50");
		Assert.Null(camera.GetComponentInChildren<CameraEffect>());
		Assert.False(Shakes(camera, 150));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheSectionThePlayerStandsInGivesItsNameItsGroundAndItsMonsterBan()
	{
		BootToMenu();
		GameObject map = Kept(new GameObject("Map"));
		Section(map, "Hall", -20f, CameraEffect.E_CameraEffectType.NONE);
		MapManager yard = Section(map, "Yard", 55f, CameraEffect.E_CameraEffectType.NONE);
		// The ground type is a private field, so it is set by reflection before the load and the
		// section holds it when entered.
		Set(yard, "eMapGroundType", MapManager.E_MapGroundType.ASPHALT);
		Zone(EventNavigator.eEventNaviType.SET_MONSTER_BAN_AREA, "Active_16", z =>
		{
			z.mapManager = yard;
			z.IsMonsterBan = true;
			// noneKeyEnter lets the zone fire on entry alone, so the ban holds with no key
			// pressed.
			z.noneKeyEnter = true;
		});
		NewGameFromMenu();
		GameObject player = GameObject.FindWithTag("Player");
		MapCheckManager check = player.GetComponentInChildren<MapCheckManager>();
		Assert.Equal(("Hall", MapManager.E_MapGroundType.HALL, false), (check.currentMapName, check.GetCurretMapGroundType(), check.IsMonsterAccessBan()));

		// The check is expected to keep Hall as the previous section and to take the ground type,
		// walk clip and monster ban from Yard.
		Run("hold D 50", "wait 5", "hold D 5");
		Assert.Equal(("Yard", "Hall"), (check.currentMapName, check.prevMapName));
		Assert.Equal(MapManager.E_MapGroundType.ASPHALT, check.GetCurretMapGroundType());
		Assert.Equal("H_Walk_Asphalt", player.GetComponent<AudioSource>().clip.name);
		Assert.True(check.IsMonsterAccessBan());
		Assert.Empty(Engine.exceptions);
	}

	private static GameObject Kept(GameObject go)
	{
		// DontDestroyOnLoad acts on root objects, so sections parented under a kept map last
		// through loads along with it.
		UnityEngine.Object.DontDestroyOnLoad(go);
		return go;
	}

	private static void Set(object target, string field, object value)
	{
		// Only non-public instance fields of the runtime type match; a wrong name gives null and
		// the call throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	// An event zone as a level holds it: a 15 x 7.5 panel at the navigators' depth, 40 units right
	// of the start, with its renderer (on itself or on a child), its inspector values set before it
	// wakes.
	private static EventNavigator Zone(EventNavigator.eEventNaviType type, string activeEventId, Action<EventNavigator> values, bool childRenderer = false)
	{
		GameObject go = Kept(new GameObject("Zone_" + type));
		// The object stays inactive while components are added and fields set, so EventNavigator's
		// Awake and OnEnable run only at the SetActive(true) below, with the values in place.
		go.SetActive(false);
		// At x 40 with a width of 15, the zone spans 32.5 to 47.5, so the player's 35-unit walk
		// ends inside it.
		go.transform.position = new Vector3(40f, 0f, -150f);
		go.transform.localScale = new Vector3(15f, 7.5f, 1f);
		if (childRenderer)
		{
			GameObject panel = new GameObject("Panel");
			panel.transform.SetParent(go.transform, false);
			panel.AddComponent<MeshRenderer>();
		}
		else
		{
			go.AddComponent<MeshRenderer>();
		}
		EventNavigator zone = go.AddComponent<EventNavigator>();
		zone.eventNaviType = type;
		zone.activeEventId = activeEventId;
		values(zone);
		go.SetActive(true);
		return zone;
	}

	// A map section as a level holds it: under "Map", with its MapManager, its UnderBox 50 wide and
	// its ground and wall.
	private static MapManager Section(GameObject map, string name, float x, CameraEffect.E_CameraEffectType effect)
	{
		GameObject section = new GameObject(name);
		section.SetActive(false);
		section.transform.SetParent(map.transform, false);
		section.transform.position = new Vector3(x, 0f, 0f);
		foreach (string part in new[] { "UnderBox", "ground", "wall" })
		{
			new GameObject(part).transform.SetParent(section.transform, false);
		}
		BoxCollider box = section.transform.Find("UnderBox").gameObject.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(50f, 10f, 10f);
		MapManager manager = section.AddComponent<MapManager>();
		manager.SetCameraEffectType(effect);
		section.SetActive(true);
		return manager;
	}

	// Whether the camera leaves its height over the player (it follows only across) within the frames.
	private static bool Shakes(GameObject camera, int frames)
	{
		bool moved = false;
		for (int i = 0; i < frames; i++)
		{
			GameHost.Frames(1);
			// The camera is taken to rest at height 10. Any frame more than 0.01 off sets moved,
			// and |= keeps it set for the rest of the loop.
			moved |= Math.Abs(camera.transform.position.y - 10f) > 0.01f;
		}
		return moved;
	}
}
