/*
 * Checks how monsters, NPC walks and traps act on the player of a new game, using objects built
 * here from plain GameObjects. Section, Spawn, FloorTile and Trap wire their object while it is
 * inactive and activate it last, so the game's components start on a complete object. Zone returns
 * its object inactive, so the caller can set fields before it starts. Tests move the player with
 * held keys or Run steps, and Until waits for a monster mode, a position or a quest, one frame at
 * a time up to a limit. Results are read as modes, positions, life and debuffs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Monsters, NPC walks and traps. Levels are not rebuilt, so each test builds the map sections, the
// spawn point with its waypoint group, the cabinet, the NPC zone or the trap as a level holds them,
// and drives them with the player of a new game.
public class MonstersTests : GameTest
{
	private const MonControl.EMonsterMode Idle = MonControl.EMonsterMode.eMonIdle;
	private const MonControl.EMonsterMode Patrol = MonControl.EMonsterMode.eMonPatrol;

	private static GameObject NewGame()
	{
		BootToMenu();
		return NewGameFromMenu();
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// worldPositionStays is false, so the child sits at its parent's origin.
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	private static BoxCollider Trigger(GameObject go, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
		return box;
	}

	private static GameObject Tile(float x)
	{
		// A bare object at x on the floor line, passed wherever a tile is used as a position.
		GameObject tile = new GameObject("Tile");
		tile.transform.position = new Vector3(x, 0f, 0f);
		return tile;
	}

	// A section of the map: its UnderBox spans the floor from x0 to x1.
	private static GameObject Section(string name, float x0, float x1)
	{
		// All sections share one Map root, made on the first call.
		GameObject map = GameObject.Find("Map") ?? new GameObject("Map");
		GameObject section = new GameObject(name);
		// The section is inactive while it is built, so MapManager first runs with its UnderBox in
		// place.
		section.SetActive(false);
		section.transform.SetParent(map.transform);
		section.AddComponent<MapManager>();
		GameObject underBox = Child(section, "UnderBox");
		underBox.transform.position = new Vector3((x0 + x1) * 0.5f, 0f, 0f);
		// The UnderBox trigger spans the section's floor, 60 high and 150 deep. For -200 to 400 it
		// is 600 wide, centered at x 100.
		Trigger(underBox, new Vector3(x1 - x0, 60f, 150f));
		section.SetActive(true);
		return section;
	}

	private static MonWayPointGroup Group(bool patrol, bool reverse, params float[] wayPoints)
	{
		GameObject group = new GameObject("WayPointGroup");
		group.tag = "WayPointGroup";
		MonWayPointGroup monGroup = group.AddComponent<MonWayPointGroup>();
		monGroup.isPatrolWayPointGroup = patrol;
		monGroup.isReverse = reverse;
		foreach (float x in wayPoints)
		{
			GameObject point = Child(group, "WayPoint");
			point.tag = "WayPoint";
			point.AddComponent<MonWayPoint>().Tile = Tile(x);
			// Each way point carries a small MapCheck trigger with a MapCheckManager, the same
			// component the player carries.
			GameObject check = Child(point, "MapCheck");
			Trigger(check, new Vector3(2f, 2f, 150f));
			check.AddComponent<MapCheckManager>();
		}
		return monGroup;
	}

	// The spawn point holds the four monster tiers as templates.
	private static MonControl Spawn(float x, MonWayPointGroup group)
	{
		GameObject spawnPoint = new GameObject("MonSpawn");
		// The spawn point is inactive until every template and its group are set. One frame after
		// it is activated, the monster is a child of it.
		spawnPoint.SetActive(false);
		MonSpawn spawn = spawnPoint.AddComponent<MonSpawn>();
		// The tier made depends on cleared quests. The tests below show that Q_56 with Q_341 and
		// without Q_25 gives tier 0, and Q_25 with Q_56 gives tier 2.
		spawn.MonsterType_0 = Resources.Load("Prefab/Monster/object_Monster_0") as GameObject;
		spawn.MonsterType_1 = Resources.Load("Prefab/Monster/object_Monster_1") as GameObject;
		spawn.MonsterType_2 = Resources.Load("Prefab/Monster/object_Monster_2") as GameObject;
		spawn.MonsterType_3 = Resources.Load("Prefab/Monster/object_Monster_3") as GameObject;
		spawn.StartWayPointGroup = group.gameObject;
		spawn.Tile = Tile(x);
		spawnPoint.SetActive(true);
		GameHost.Frames(1);
		return spawnPoint.GetComponentInChildren<MonControl>();
	}

	private static EventNavigator Zone(string name, float x, EventNavigator.eEventNaviType type)
	{
		GameObject zone = new GameObject(name);
		zone.SetActive(false);
		// The zone sits at z -150 with a 15 by 40 scale, and its object lists are empty arrays
		// rather than null.
		zone.transform.position = new Vector3(x, 0f, -150f);
		zone.transform.localScale = new Vector3(15f, 40f, 1f);
		EventNavigator navi = zone.AddComponent<EventNavigator>();
		navi.eventNaviType = type;
		navi.active_Objects = new GameObject[0];
		navi.reverseActive_Objects = new GameObject[0];
		return navi;
	}

	private static void Cabinet(float x)
	{
		Zone("Cabinet", x, EventNavigator.eEventNaviType.HIDE_MOVE_CABINET).gameObject.SetActive(true);
	}

	// Steps frames until the condition holds; false when it never did.
	private static bool Until(System.Func<bool> condition, int frames)
	{
		// The condition is checked before each frame and once more at the end, so a condition
		// already true costs no frame.
		for (int i = 0; i < frames && !condition(); i++)
		{
			GameHost.Frames(1);
		}
		return condition();
	}

	private static int Life(GameObject player)
	{
		return player.GetComponent<CharStatus>().GetCurLife();
	}

	private static bool HasDebuff(GameObject player, Debuff.E_Debuff debuff)
	{
		return player.GetComponent<CharStatus>().GetDebuffState().GetDebuff(debuff);
	}

	private static bool MusicPlays(string clip)
	{
		return AudioManager.Instance.GetComponents<AudioSource>().Any(s => s.clip != null && s.clip.name == clip && s.isPlaying);
	}

	[Fact]
	public void TheSpawnPointMakesTheMonsterOfItsTierWhichPatrolsBetweenTwoWayPointsIdlingAtEach()
	{
		NewGame();
		Section("Room1", -200f, 400f);
		// Q_25 is not clear, so the later tier quests do not count.
		QuestManager.Instance.ClearQuest("Q_56");
		QuestManager.Instance.ClearQuest("Q_341");
		MonControl monster = Spawn(200f, Group(true, false, 150f, 250f));
		Assert.StartsWith("object_Monster_0", monster.name);
		// The monster is placed at the spawn's x with the fixed y and z shown.
		Assert.Equal(new Vector3(200f, -9f, -53f), monster.transform.position);
		Run("wait 1");
		Assert.Equal(Patrol, monster.GetCurrentMode());

		// It walks to the way point at 150 and idles there.
		Assert.True(Until(() => monster.GetCurrentMode() == Idle, 200));
		float x = monster.transform.position.x;
		Assert.InRange(x, 150f, 155f);
		// Idle lasts more than 175 frames, with the monster standing still, and is over by 225.
		Run("wait 175");
		Assert.Equal(Idle, monster.GetCurrentMode());
		Assert.Equal(x, monster.transform.position.x);

		Run("wait 50");
		Assert.Equal(Patrol, monster.GetCurrentMode());
		Assert.True(Until(() => monster.GetCurrentMode() == Idle, 300));
		Assert.InRange(monster.transform.position.x, 245f, 250f);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void APlayerWhoWalksIntoTheDetectionRangeIsFoundChasedAndHit()
	{
		GameObject player = NewGame();
		Section("Room1", -200f, 400f);
		QuestManager.Instance.ClearQuest("Q_25");
		QuestManager.Instance.ClearQuest("Q_56");
		MonControl monster = Spawn(150f, Group(true, false, 150f, 300f));
		Assert.StartsWith("object_Monster_2", monster.name);
		// A debuff chance of zero means the hit below only takes life.
		monster.GetComponent<MonAttack>().Debuff_Percent = 0;
		Run("wait 20");

		// The player walks right until the monster finds it. The camera shake, the appear music
		// and the KillerR animation start with the find.
		Input.SetKey(KeyCode.D, true);
		Assert.True(Until(() => monster.GetCurrentMode() == MonControl.EMonsterMode.eMonFind, 300));
		Input.SetKey(KeyCode.D, false);
		Assert.InRange(player.transform.position.x, 65f, 75f);
		Assert.NotEqual(Quaternion.identity, Camera.main.transform.localRotation);
		Assert.True(MusicPlays("MONSTER_APPEAR2"));
		Assert.True(GameObject.Find("KillerR").GetComponent<zneGifAnimation>().IsPlaying());

		// ChaseDelay is one second.
		Run("wait 40");
		// It is still in Find after 40 frames and in Chase by 55, because one second is 50 frames.
		Assert.Equal(MonControl.EMonsterMode.eMonFind, monster.GetCurrentMode());
		Run("wait 15");
		Assert.Equal(MonControl.EMonsterMode.eMonChase, monster.GetCurrentMode());
		float x = monster.transform.position.x;
		Run("wait 10");
		// While chasing, it closes in by more than 10 in 10 frames.
		Assert.True(monster.transform.position.x < x - 10f);

		Assert.True(Until(() => monster.GetCurrentMode() == MonControl.EMonsterMode.eMonAttack, 200));
		Run("wait 10");
		// One hit takes one of the five lives.
		Assert.Equal(4, Life(player));
		Assert.False(HasDebuff(player, Debuff.E_Debuff.Bleeding) || HasDebuff(player, Debuff.E_Debuff.Blighted));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AMonsterWithoutACameraShakeStillIdlesAtItsWayPointsAndFindsChasesAndHitsThePlayer()
	{
		GameObject player = NewGame();
		Section("Room1", -200f, 400f);
		MonControl monster = Spawn(200f, Group(true, false, 150f, 300f));
		// With JCameraShake removed, the idle, find, chase and hit must all still happen.
		Object.DestroyImmediate(monster.GetComponent<JCameraShake>());
		Assert.True(Until(() => monster.GetCurrentMode() == Idle, 200));
		Assert.InRange(monster.transform.position.x, 150f, 155f);

		Input.SetKey(KeyCode.D, true);
		Assert.True(Until(() => monster.GetCurrentMode() == MonControl.EMonsterMode.eMonFind, 300));
		Input.SetKey(KeyCode.D, false);
		Assert.True(GameObject.Find("KillerR").GetComponent<zneGifAnimation>().IsPlaying());
		Assert.True(Until(() => monster.GetCurrentMode() == MonControl.EMonsterMode.eMonAttack, 300));
		Run("wait 10");
		Assert.True(Life(player) < 5);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void WhenItsMoveCountRunsOutAtAWayPointTheMonsterIdlesThereBeforeItGoesOn()
	{
		NewGame();
		Section("Room1", -200f, 400f);
		Section("Room2", 500f, 900f);
		MonWayPointGroup group = Group(true, false, 300f, 700f);
		// The count is one, so the route runs out after a single leg.
		group.MoveTotalCount = 1;
		MonControl monster = Spawn(300f, group);
		// Past 600 means it is near the way point at 700, where it idles.
		Assert.True(Until(() => monster.transform.position.x > 600f, 300));
		Assert.True(Until(() => monster.GetCurrentMode() == Idle, 10));
		// The count runs out when the monster leaves the second way point.
		Assert.True(Until(() => monster.GetCurrentMode() == Patrol, 300));
		Run("wait 1");
		// After one frame of patrol it idles again, still at 700.
		Assert.Equal(Idle, monster.GetCurrentMode());
		Assert.Equal(700f, monster.transform.position.x, 1);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AMonsterChangedAtItsSpawnPointStaysUnderIt()
	{
		NewGame();
		Section("Room1", -200f, 400f);
		MonControl monster = Spawn(200f, Group(true, false, 150f, 250f));
		MonSpawn spawn = monster.GetComponentInParent<MonSpawn>();
		// ChangeMonsterObject replaces the monster with tier 3, made under the same spawn point.
		spawn.ChangeMonsterObject(3);
		Run("wait 1");
		MonControl changed = spawn.GetComponentInChildren<MonControl>();
		Assert.NotNull(changed);
		Assert.StartsWith("object_Monster_3", changed.name);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void InAttackRangeTheMonsterStrikesEveryAttackDelayAndAtFullDebuffPercentGivesADebuff()
	{
		GameObject player = NewGame();
		Section("Room1", -200f, 400f);
		MonControl monster = Spawn(60f, Group(true, false, 10f, 300f));
		// A debuff chance of 100 makes every hit give bleeding or blight.
		monster.GetComponent<MonAttack>().Debuff_Percent = 100;

		Assert.True(Until(() => monster.GetCurrentMode() == MonControl.EMonsterMode.eMonAttack, 300));
		Run("wait 10");
		int life = Life(player);
		Assert.True(life < 5);
		Assert.True(HasDebuff(player, Debuff.E_Debuff.Bleeding) || HasDebuff(player, Debuff.E_Debuff.Blighted));

		// AttackDelay is two seconds.
		Run("wait 90");
		// With the first hit by frame 10, no second hit lands by frame 100, and one has landed by
		// frame 120.
		Assert.Equal(life, Life(player));
		Run("wait 20");
		Assert.True(Life(player) < life);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ACrouchingPlayerIsNotFoundByAMonsterThatPatrolsPast()
	{
		GameObject player = NewGame();
		Section("Room1", -200f, 400f);
		// With Q_98 cleared, holding S gives the Crouching debuff.
		QuestManager.Instance.ClearQuest("Q_98");
		MonControl monster = Spawn(150f, Group(true, false, -100f, 150f));

		Input.SetKey(KeyCode.S, true);
		Run("wait 10");
		Assert.True(HasDebuff(player, Debuff.E_Debuff.Crouching));
		// In 500 frames the monster passes the player to below -40 and keeps patrolling, without
		// finding it or hitting it.
		Run("wait 490");
		Assert.True(monster.transform.position.x < -40f);
		Assert.Equal(Patrol, monster.GetCurrentMode());
		Assert.Equal(5, Life(player));
		Input.SetKey(KeyCode.S, false);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AChasedPlayerWhoHidesInACabinetMakesTheMonsterScoutAndLeave()
	{
		GameObject player = NewGame();
		Section("Room1", -200f, 400f);
		// The cabinet stands at -60, behind the player and away from the monster's route.
		Cabinet(-60f);
		MonWayPointGroup group = Group(true, false, 120f, 300f);
		group.MoveTotalCount = 1;
		MonControl monster = Spawn(120f, group);
		Run("wait 20");

		Input.SetKey(KeyCode.D, true);
		Assert.True(Until(() => monster.GetCurrentMode() == MonControl.EMonsterMode.eMonFind, 300));
		Input.SetKey(KeyCode.D, false);
		// Shift with A runs the player back left to the cabinet.
		Input.SetKey(KeyCode.LeftShift, true);
		Input.SetKey(KeyCode.A, true);
		Assert.True(Until(() => player.transform.position.x < -55f, 100));
		Input.SetKey(KeyCode.A, false);
		Input.SetKey(KeyCode.LeftShift, false);
		// E at the cabinet hides the player, and the monster, left without its target, scouts.
		Run("press E", "wait 30");
		Assert.True(HasDebuff(player, Debuff.E_Debuff.Hidden));
		Assert.Equal(MonControl.EMonsterMode.eMonScout, monster.GetCurrentMode());

		// The monster scouts, runs, exits and patrols again, and it never hits the hidden player.
		Assert.True(Until(() => monster.GetCurrentMode() == MonControl.EMonsterMode.eMonScoutRun, 150));
		Assert.True(Until(() => monster.GetCurrentMode() == MonControl.EMonsterMode.eMonExit, 500));
		Assert.True(Until(() => monster.GetCurrentMode() == Patrol, 500));
		Assert.Equal(5, Life(player));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheAlarmSendsTheMonsterToThePlayersSectionWhereItScoutsEveryWayPoint()
	{
		GameObject player = NewGame();
		Section("Room2", -400f, 100f);
		GameObject room1 = Section("Room1", 100f, 500f);
		// The monster's route in its own section turns back at its ends; the player's section has
		// a route that only the alarm or a search takes.
		MonWayPointGroup route = Group(true, true, -300f, -150f);
		Group(false, false, 200f, 400f);
		Cabinet(300f);
		MonControl monster = Spawn(-200f, route);

		// Eighty-six holds of 5 frames walk the player right to the cabinet at 300, where E hides
		// them.
		for (int i = 0; i < 86; i++)
		{
			Run("hold D 5");
		}
		Run("press E", "wait 30");
		Assert.True(HasDebuff(player, Debuff.E_Debuff.Hidden));
		// The alarm rings while the monster walks back from the far end of its route.
		Assert.True(Until(() => monster.GetCurrentMode() == Idle && monster.transform.position.x > -200f, 1000));
		Assert.True(Until(() => monster.GetCurrentMode() == Patrol, 300));

		// OnAlarm switches the monster straight to Alarm mode.
		monster.OnAlarm();
		Assert.Equal(MonControl.EMonsterMode.eMonAlarm, monster.GetCurrentMode());
		// The monster is still in Room2 after 240 frames and crosses into Room1 within the next
		// 20, arriving at Room1's way point at 200.
		Run("wait 240");
		Assert.Equal("Room2", monster.GetCurrentMapName());
		Run("wait 20");
		Assert.Equal(room1.name, monster.GetCurrentMapName());
		Assert.InRange(monster.transform.position.x, 195f, 205f);

		// It then scouts both way points of Room1, out past 390 and back below 210, yet the hidden
		// player keeps all five lives.
		Assert.True(Until(() => monster.transform.position.x > 390f, 1000));
		Assert.True(Until(() => monster.transform.position.x < 210f, 1000));
		Assert.Equal(5, Life(player));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AnNpcWalkRunsItsSpawnCallbackThenItsEndCallbackAtTheTarget()
	{
		NewGame();
		Section("Room1", -200f, 400f);
		// After E in the zone, an NPC appears at moveStartTarget and clearQuestID is cleared.
		// clearQuestID2 is cleared only once the NPC reaches moveTarget.
		EventNavigator zone = Zone("NpcWalk", 0f, EventNavigator.eEventNaviType.MOVE_ANI_OBJECT);
		zone.moveStartTarget = Tile(60f);
		zone.moveTarget = Tile(160f);
		zone.clearQuestID = "Q_200";
		zone.clearQuestID2 = "Q_201";
		zone.gameObject.SetActive(true);
		Run("wait 2", "press E", "wait 5");

		MonControl npc = Object.FindObjectOfType<MonControl>();
		Assert.True(npc.IsNPC);
		Assert.InRange(npc.transform.position.x, 60f, 65f);
		Assert.True(QuestManager.Instance.IsClearQuest("Q_200"));
		Assert.False(QuestManager.Instance.IsClearQuest("Q_201"));

		Assert.True(Until(() => QuestManager.Instance.IsClearQuest("Q_201"), 400));
		Assert.InRange(npc.transform.position.x, 155f, 160f);
		Assert.Equal(Idle, npc.GetCurrentMode());
		Assert.Empty(Engine.exceptions);
	}

	// A floor tile of a section as a level holds it (Map/<section>/Tiles/<tile>), with its Etc.
	private static TileManager FloorTile(GameObject section, float x)
	{
		// An existing Tiles child of the section is reused.
		GameObject tiles = section.transform.Find("Tiles")?.gameObject ?? Child(section, "Tiles");
		GameObject tile = new GameObject("Tile");
		// The tile is inactive while TileManager's Bottom and BottomTag are set.
		tile.SetActive(false);
		tile.transform.SetParent(tiles.transform);
		tile.transform.position = new Vector3(x, 0f, 0f);
		TileManager manager = tile.AddComponent<TileManager>();
		manager.Bottom = Child(tile, "Bottom");
		manager.BottomTag = Child(tile, "BottomTag");
		Child(tile, "Etc");
		tile.SetActive(true);
		return manager;
	}

	// A trap under a tile's Etc: its body with idle and attack clips, a narrow attack range, and a
	// wider hurting zone that takes a life.
	private static TrapManager Trap(TileManager tile, params TileManager[] appearTiles)
	{
		GameObject trap = new GameObject("Trap");
		trap.SetActive(false);
		// The trap sits at the local origin of the tile's Etc.
		trap.transform.SetParent(tile.transform.Find("Etc"), false);
		GameObject body = Child(trap, "Body");
		GameObject animations = Child(body, "Animations");
		foreach (string clip in new[] { "idle", "attack" })
		{
			Child(animations, clip).AddComponent<zneGifAnimation>()._name = clip;
		}
		// GroupAnimator is given the Animations child holding the idle and attack clips, named by
		// _name.
		body.AddComponent<GroupAnimator>().groupAnimations = animations.transform;
		Child(body, "plane_etcBody").AddComponent<MeshRenderer>();
		GameObject range = Child(trap, "AttackRange");
		Trigger(range, new Vector3(6f, 40f, 150f));
		GameObject zone = Child(trap, "EventNavi");
		zone.transform.localScale = new Vector3(30f, 40f, 1f);
		zone.AddComponent<BoxCollider>();
		EventNavigator navi = zone.AddComponent<EventNavigator>();
		navi.eventNaviType = EventNavigator.eEventNaviType.LIFE_ADD;
		navi.lifeAddValue = -1;
		navi.noneKeyEnter = true;
		navi.active_Objects = new GameObject[0];
		navi.reverseActive_Objects = new GameObject[0];
		TrapManager manager = trap.AddComponent<TrapManager>();
		manager.idleAniName = "idle";
		manager.appearAniName = string.Empty;
		manager.attackAniNames = new[] { "attack" };
		manager.disappearAniNames = new string[0];
		manager.randomAppearTileTarget = appearTiles;
		manager.eventNavi = navi;
		manager.attackRangeCheck = range.AddComponent<RangeCheck>();
		manager.audioSource = trap.AddComponent<AudioSource>();
		// Empty move events are set for all four steps, and the last test fills in the attack one.
		manager.trapMoveEvent_Appear = new TrapMoveEvent();
		manager.trapMoveEvent_Idle = new TrapMoveEvent();
		manager.trapMoveEvent_Attack = new TrapMoveEvent();
		manager.trapMoveEvent_Disappear = new TrapMoveEvent();
		trap.SetActive(true);
		return manager;
	}

	private static bool Hurting(TrapManager trap)
	{
		// The trap turns its hurting zone's collider on for the attack and off again, and the
		// tests read that as the trap hurting.
		return trap.eventNavi.GetComponent<BoxCollider>().enabled;
	}

	[Fact]
	public void ATrapHurtsAPlayerStandingInItDuringItsAttackAndNotDuringItsIdle()
	{
		GameObject player = NewGame();
		GameObject room = Section("Room1", -200f, 400f);
		// The player stands in the hurting zone, outside the attack range, so the idle runs out.
		TrapManager trap = Trap(FloorTile(room, 10f));

		// For 400 frames the trap idles without a hit. The attack follows within 200 more and
		// takes one life.
		Run("wait 400");
		Assert.False(Hurting(trap));
		Assert.Equal(5, Life(player));
		Assert.True(Until(() => Hurting(trap), 200));
		Run("wait 2");
		Assert.Equal(4, Life(player));
		// Sixty frames later the zone is off again, and no second hit lands in the next 300.
		Run("wait 60");
		Assert.False(Hurting(trap));
		Run("wait 300");
		Assert.Equal(4, Life(player));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ATrapWhosePlayerIsDestroyedInItsRangeWaitsOutItsNextIdle()
	{
		GameObject player = NewGame();
		GameObject room = Section("Room1", -200f, 400f);
		TrapManager trap = Trap(FloorTile(room, 0f));
		// Both delays are zero, so the cycle back to idle is short.
		trap.appearDelay = 0f;
		trap.disappearPrepareDelay = 0f;
		GroupAnimator body = trap.transform.GetChild(0).GetComponent<GroupAnimator>();
		Assert.True(Until(() => Hurting(trap), 40));
		// The player is destroyed while the trap is mid-attack. The trap must still return to idle
		// and stay there.
		Object.Destroy(player);

		Assert.True(Until(() => body.GetCurrentAnimation()._name == "idle", 200));
		Run("wait 100");
		Assert.Equal("idle", body.GetCurrentAnimation()._name);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ATrapWithNoEventNavigatorAssignedStillIdlesAndStrikes()
	{
		NewGame();
		GameObject room = Section("Room1", -200f, 400f);
		TileManager tile = FloorTile(room, 100f);
		GameObject etc = tile.transform.Find("Etc").gameObject;
		// Etc is turned off first, so the trap starts only after eventNavi has been cleared and
		// idleDelay set to one second.
		etc.SetActive(false);
		TrapManager trap = Trap(tile);
		trap.eventNavi = null;
		trap.idleDelay = 1f;
		etc.SetActive(true);

		GroupAnimator body = trap.transform.GetChild(0).GetComponent<GroupAnimator>();
		// The attack clip still plays even though there is no zone to hurt through.
		Assert.True(Until(() => body.GetCurrentAnimation() != null && body.GetCurrentAnimation()._name == "attack", 200));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ATrapStrikesWhenThePlayerStepsInThenMovesToTheEtcOfAnotherTileAndAppearsThere()
	{
		GameObject player = NewGame();
		GameObject room = Section("Room1", -200f, 400f);
		TileManager next = FloorTile(room, 200f);
		TrapManager trap = Trap(FloorTile(room, 40f), next);
		GameObject body = trap.transform.GetChild(0).gameObject;
		// The attack lifts the body from its start target to its end target.
		trap.isMoveEvent = true;
		trap.trapMoveEvent_Attack.startPositionTarget = Child(trap.gameObject, "Start");
		trap.trapMoveEvent_Attack.endPositionTarget = Child(trap.gameObject, "End");
		trap.trapMoveEvent_Attack.startPositionTarget.transform.localPosition = new Vector3(0f, -10f, 0f);
		trap.trapMoveEvent_Attack.endPositionTarget.transform.localPosition = Vector3.zero;
		trap.trapMoveEvent_Attack.speed = 1f;
		Run("wait 20");

		// Fifty frames of D bring the player into the attack range of the trap at 40.
		Run("hold D 50");
		Assert.True(Until(() => Hurting(trap), 40));
		Run("wait 2");
		Assert.Equal(4, Life(player));
		// The attack has lifted the body to its end target, local y 0.
		Assert.Equal(0f, body.transform.localPosition.y, 0);

		// The body hides, the trap moves to the Etc of the tile at 200 given as its appear target,
		// and the body shows again and idles.
		Assert.True(Until(() => !body.activeSelf, 400));
		Assert.Same(next.transform.Find("Etc"), trap.transform.parent);
		Assert.Equal(200f, trap.transform.position.x);
		Assert.True(Until(() => body.activeSelf, 300));
		Assert.True(Until(() => body.GetComponent<GroupAnimator>().GetCurrentAnimation()._name == "idle", 20));
		Assert.Empty(Engine.exceptions);
	}
}
