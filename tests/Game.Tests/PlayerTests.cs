/*
 * Every test starts with StartInOpening, which sets the player field that X, Animation and Active
 * read, so it has to run first. Keys go in through the fake Input, either for a counted run of
 * frames or held by Press until Release, and results are read from StatusManager, the player's
 * components and the screen dump. Clearing quests Q_98 and Q_10 unlocks evading, crouching and the
 * flashlight, and MoveToNightLevel covers the night checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The player on a level: walking, running and stamina, evading, crouching, the flashlight and the
// camera, from a new game in OPENING.
public class PlayerTests : GameTest
{
	private GameObject player;

	// A new game, past the opening cut scene, with the player standing in OPENING.
	private void StartInOpening()
	{
		BootToMenu();
		// 132 frames after X are the 12 to the loading screen plus 120 for the load.
		Run("press E", "wait 40", "press E", "wait 40", "press X", "wait 132");
		player = GameObject.FindWithTag("Player");
	}

	private float X
	{
		get { return player.transform.position.x; }
	}

	private int Stamina
	{
		get { return StatusManager.Instance.GetPlayerCurStamina(); }
	}

	private string Animation
	{
		get { return player.GetComponent<GroupAnimator>().GetCurrentAnimation()._name; }
	}

	private bool Crouching
	{
		get { return StatusManager.Instance.GetPlayerDebuffEnumList().Contains(Debuff.E_Debuff.Crouching); }
	}

	private bool Active(string path)
	{
		return player.transform.Find(path).gameObject.activeSelf;
	}

	// Keys held down over the frames and left down, to look at the player while they are held.
	private static void Press(int frames, params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			Input.SetKey(key, true);
		}
		// The keys stay down after the frames, so a Release has to follow or later steps still see
		// them held.
		GameHost.Frames(frames);
	}

	private static void Release(params KeyCode[] keys)
	{
		foreach (KeyCode key in keys)
		{
			Input.SetKey(key, false);
		}
		GameHost.Frames(1);
	}

	private static bool Playing(AudioManager.E_FxSound sound)
	{
		// A sound counts as playing when any playing source has a clip named exactly as the enum
		// value.
		return Object.FindObjectsOfType<AudioSource>().Any(s => s.clip != null && s.clip.name == sound.ToString() && s.isPlaying);
	}

	private static void MoveToNightLevel(GameObject player)
	{
		// FORCE_MOVE with Vector3.zero puts the same player object at the origin of WEST_BUILDING.
		SceneManagerComa.Instance.MoveScene(SceneManagerComa.E_SCENE_LEVEL.WEST_BUILDING, player, SceneManagerComa.E_TARGET_POSITION.FORCE_MOVE, 1f, Vector3.zero, null, null);
	}

	[Fact]
	public void WalkingAndRunningMoveByTheSpeedsOfCharControlAndTheCameraFollows()
	{
		StartInOpening();
		// 35 a second walking, 100 running, 0.02 s a frame, over the 100 frames held.
		Run("hold D 100");
		// Walking gives 35 x 0.02 x 100 = 70, and running then adds 100 x 0.02 x 100 = 200, for
		// 270.
		Assert.Equal(70f, X, 2);
		Run("hold LeftShift D 100");
		Assert.Equal(270f, X, 2);
		Assert.Contains("player: (270.0, 0.0) facing right run_x", GameHost.Screen());

		Transform camera = Camera2DFollow.Instance.transform;
		Assert.True(camera.position.x < X);
		Run("wait 100");
		Assert.Contains("facing right idle_x", GameHost.Screen());
		// Ahead by the lead of 3, which eases back by 0.5 a second.
		Assert.InRange(camera.position.x - X, 1.5f, 3f);
		Assert.Equal(10f, camera.position.y, 2);
		Assert.Equal(-130f, camera.position.z, 2);

		Run("hold A 10");
		// Ten frames left at walking speed take 7 off, which gives 263.
		Assert.Equal(263f, X, 2);
		Assert.Contains("facing left", GameHost.Screen());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void RunningDrainsStaminaToZeroWhichLocksRunningAndEvadingUntilTheThresholds()
	{
		StartInOpening();
		Run("hold LeftShift D 200");
		Assert.InRange(Stamina, 1, 29);
		// The bar's fill is the stamina over 100, shown to two decimals.
		Assert.Contains(string.Format("Bar: sprite StaminaBar fill {0:0.00}", Stamina / 100f), GameHost.Screen());
		Assert.True(Playing(AudioManager.E_FxSound.HEARTBEAT));
		UISprite bar = GameObject.Find("Bar").GetComponent<UISprite>();
		bool flashed = false;
		for (int i = 0; i < 10; i++)
		{
			GameHost.Frames(1);
			// The low-stamina flash counts when some frame of the ten shows full red with green
			// between 0 and 0.9.
			flashed |= bar.color.r == 1f && bar.color.g < 0.9f && bar.color.g > 0f;
		}
		Assert.True(flashed);

		Press(1, KeyCode.LeftShift, KeyCode.D);
		// LeftShift and D stay held from Press while stamina drains frame by frame to zero.
		while (Stamina > 0)
		{
			GameHost.Frames(1);
		}
		Assert.False(StatusManager.Instance.IsPlayerRunPossible());
		Assert.False(StatusManager.Instance.IsPlayerEvadePossible());
		Assert.Equal(Color.red, bar.color);
		Assert.True(Playing(AudioManager.E_FxSound.HEAVY_BREATHING));
		Assert.False(Playing(AudioManager.E_FxSound.HEARTBEAT));

		// Locked: LeftShift with D walks, tired.
		GameHost.Frames(1);
		float x = X;
		GameHost.Frames(50);
		// With running locked, 50 frames at the walking speed give 35 x 0.02 x 50 = 35.
		Assert.Equal(x + 35f, X, 2);
		Assert.Contains("walk_groggy_x", GameHost.Screen());
		Assert.Contains("Icon: sprite CanX", GameHost.Screen());
		Release(KeyCode.LeftShift, KeyCode.D);

		// With no keys held, stamina climbs back; running unlocks at 30 and evading at 50.
		while (Stamina < 30)
		{
			Assert.False(StatusManager.Instance.IsPlayerRunPossible());
			GameHost.Frames(1);
		}
		Assert.True(StatusManager.Instance.IsPlayerRunPossible());
		Assert.False(StatusManager.Instance.IsPlayerEvadePossible());
		Assert.DoesNotContain(Debuff.E_Debuff.CanX, StatusManager.Instance.GetPlayerDebuffEnumList());
		Assert.False(Playing(AudioManager.E_FxSound.HEAVY_BREATHING));
		Assert.Equal(Color.white, bar.color);
		// Running needs the evade threshold too.
		x = X;
		Run("hold LeftShift D 10");
		// 7 in 10 frames is the walking speed, 35 x 0.02 x 10.
		Assert.Equal(x + 7f, X, 2);

		while (Stamina < 50)
		{
			Assert.False(StatusManager.Instance.IsPlayerEvadePossible());
			GameHost.Frames(1);
		}
		Assert.True(StatusManager.Instance.IsPlayerEvadePossible());
		x = X;
		Run("hold LeftShift D 10");
		// 20 in 10 frames is the running speed, 100 x 0.02 x 10.
		Assert.Equal(x + 20f, X, 2);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void BackOnALevelBetweenTheRunAndEvadeThresholdsTheHeartbeatStartsAgain()
	{
		StartInOpening();
		// Taking 60 from 100 leaves 40, between the run threshold of 30 and the evade threshold of
		// 50.
		StatusManager.Instance.AddPlayerStamina(-60);
		Assert.False(Playing(AudioManager.E_FxSound.HEARTBEAT));

		MoveToNightLevel(player);
		bool heartbeat = false;
		// The check runs on every one of the 120 frames, so a single frame with the heartbeat
		// playing is enough to pass.
		for (int i = 0; i < 120; i++)
		{
			GameHost.Frames(1);
			heartbeat |= Playing(AudioManager.E_FxSound.HEARTBEAT);
		}
		Assert.True(heartbeat);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void EvadeAfterQ98CostsFiftyStaminaOnceASecondAndNotAtZero()
	{
		StartInOpening();
		// Before Q_98 is cleared, W does nothing.
		Run("press W");
		Assert.Equal(100, Stamina);
		Assert.Equal("idle_x", Animation);

		QuestManager.Instance.ClearQuest("Q_98");
		Run("press W");
		Assert.Equal(50, Stamina);
		Assert.Equal("evade", Animation);
		Run("wait 10", "press W");
		// A second W ten frames later is refused, and stamina has regained only a few points.
		Assert.InRange(Stamina, 50, 53);
		Run("wait 40");
		Assert.Equal("idle_x", Animation);

		int before = Stamina;
		Run("press W");
		// The cost is 50, one less when regeneration lands in the same frame.
		Assert.InRange(Stamina, before - 50, before - 49);
		Run("wait 50", "press W");
		// This evade takes the stamina to 0, which locks both running and evading.
		Assert.Equal(0, Stamina);
		Assert.False(StatusManager.Instance.IsPlayerEvadePossible());
		Assert.False(StatusManager.Instance.IsPlayerRunPossible());
		Run("wait 50", "press W");
		Assert.NotEqual("evade", Animation);
		Assert.InRange(Stamina, 1, 15);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AnEvadeEndsWithItsAnimationWhileAnEventLocksTheKeys()
	{
		StartInOpening();
		QuestManager.Instance.ClearQuest("Q_98");
		Run("press W");
		// As a door or cut scene does when the player evades into it.
		player.GetComponent<MoveChar>().SetDontDownKeyForEvent(true);
		Run("wait 60");
		// The evade animation still runs out to idle, and with the keys locked the player moves no
		// further.
		float x = X;
		Run("wait 60");
		Assert.Equal("idle_x", Animation);
		Assert.Equal(x, X);
	}

	[Fact]
	public void LettingGoOfTheDirectionWithTheRunKeyHeldStopsTheRunNoise()
	{
		StartInOpening();
		Press(20, KeyCode.LeftShift, KeyCode.D);
		// The Run child under CollisionGroup is on only while the player is running.
		Assert.True(Active("CollisionGroup/Run"));
		Release(KeyCode.D);
		Assert.False(Active("CollisionGroup/Run"));
		Assert.False(player.GetComponent<MoveChar>().IsRun());
		Release(KeyCode.LeftShift);
	}

	[Fact]
	public void HoldingSAfterQ98CrouchesSilentlyUntilLetGoOrOutOfStamina()
	{
		StartInOpening();
		Press(10, KeyCode.S);
		Assert.False(Crouching);
		Release(KeyCode.S);

		QuestManager.Instance.ClearQuest("Q_98");
		MoveChar moveChar = player.GetComponent<MoveChar>();
		Press(10, KeyCode.S, KeyCode.D);
		Assert.True(Crouching);
		Assert.Equal(MoveChar.ESTATE_MODE.SILENT, moveChar.GetState());
		Assert.Equal("hold", Animation);
		Assert.True(Active("Hold"));
		// D is held as well, yet the player stays at the starting x of 0 while crouched.
		Assert.Equal(0f, X);
		Assert.Contains("Icon: sprite Silent", GameHost.Screen());
		Release(KeyCode.S, KeyCode.D);
		Assert.False(Crouching);
		Assert.Equal(MoveChar.ESTATE_MODE.MOVE, moveChar.GetState());
		Assert.False(Active("Hold"));

		// Crouching costs stamina; at 0 the player stands up with the key still held.
		StatusManager.Instance.AddPlayerStamina(-97);
		// 100 less 97 leaves 3, which 50 frames of crouching use up.
		Press(10, KeyCode.S);
		Assert.True(Crouching);
		Press(40, KeyCode.S);
		Assert.False(Crouching);
		Assert.Equal(MoveChar.ESTATE_MODE.MOVE, moveChar.GetState());
		Assert.NotEqual("hold", Animation);
		Release(KeyCode.S);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void FAfterQ10TogglesTheFlashlightByDayAndByNight()
	{
		StartInOpening();
		Run("press F", "wait 30");
		Assert.Equal("idle_x", Animation);
		Assert.False(Active("ViewFlashLight"));

		QuestManager.Instance.ClearQuest("Q_10");
		Run("press F");
		Assert.Contains("facing right light_on", GameHost.Screen());
		// The light object is still off as light_on starts and comes on 30 frames later.
		Assert.False(Active("ViewFlashLight"));
		Run("wait 30");
		Assert.Equal("idle", Animation);
		Assert.True(player.GetComponent<MoveChar>().IsFlashOn());
		Assert.True(Active("ViewFlashLight"));
		// By day both view flash objects stay off, and the Light collider comes on with the
		// flashlight.
		Assert.False(Active("ViewGroup/ViewFlash"));
		Assert.False(Active("ViewGroup/ViewFlash_X"));
		Assert.True(Active("CollisionGroup/Light"));

		Run("press F");
		Assert.Contains("facing right light_off_x", GameHost.Screen());
		Assert.False(Active("ViewFlashLight"));
		Assert.False(Active("CollisionGroup/Light"));

		MoveToNightLevel(player);
		Run("wait 120");
		// At night ViewFlash_X shows while the flashlight is off, and turning the light on swaps
		// it for ViewFlash.
		Assert.True(Active("ViewGroup/ViewFlash_X"));
		Run("press F", "wait 30");
		Assert.True(Active("ViewFlashLight"));
		Assert.True(Active("ViewGroup/ViewFlash"));
		Assert.False(Active("ViewGroup/ViewFlash_X"));
		Assert.Empty(Engine.exceptions);
	}
}
