/*
 * Drives the game from the menu through a new game's cut scene and loading screen into OPENING,
 * then calls SceneManagerComa.MoveScene directly with each kind of target position. Each step
 * reads the screen dump or the scene's objects after a fixed run of frames, and those waits are
 * what let loads and transitions finish before the asserts run.
 */
using UnityEngine;
using Xunit;

public class NewGameTests : GameTest
{
	[Fact]
	public void NewGamePlaysTheCutSceneThenPutsAMovablePlayerInTheOpening()
	{
		BootToMenu();
		string cutScene = Run("press E", "wait 40", "screen");
		Assert.Contains("Text: \"Opening cut scene, step 1.\"", cutScene);

		// The same keys again, then X, take the cut scene on to the loading screen for OPENING 12
		// frames later.
		string loading = Run("press E", "wait 40", "press X", "wait 12", "screen");
		Assert.Contains("LevelText: sprite Loading_Opening", loading);
		Assert.Contains("Bar: sprite LoadingBar", loading);

		// 120 more frames finish the load, so the level is up 132 frames after X, which is the
		// wait PlayerTests uses.
		string level = Run("wait 120", "screen");
		Assert.Contains("level: OPENING", level);
		Assert.Contains("Heart: sprite HP2", level);
		Assert.Contains("Note: sprite Note", level);
		Assert.DoesNotContain("LevelText", level);
		float x = GameObject.FindWithTag("Player").transform.position.x;
		// At the walking speed of 35 a second that PlayerTests checks, 50 frames of 0.02 s give
		// 35, just over the 30 asserted.
		Run("hold D 50");
		Assert.True(GameObject.FindWithTag("Player").transform.position.x > x + 30f);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void MoveScenePlacesKeepsAndRemovesThePlayerByTheKindOfLevel()
	{
		BootToMenu();
		GameObject first = Marker(SceneManagerComa.E_TARGET_POSITION.POS_0, new Vector3(10f, 0f, 0f));
		Marker(SceneManagerComa.E_TARGET_POSITION.POS_1, new Vector3(20f, 5f, 0f));

		// With no player passed in, one is made at the POS_1 marker and put at z -50, and a facing
		// of -1 gives a negative x scale.
		SceneManagerComa.Instance.MoveScene(SceneManagerComa.E_SCENE_LEVEL.WEST_BUILDING, null, SceneManagerComa.E_TARGET_POSITION.POS_1, -1f);
		GameHost.Frames(120);
		GameObject player = GameObject.FindWithTag("Player");
		Assert.Equal(new Vector3(20f, 5f, -50f), player.transform.position);
		Assert.True(player.transform.localScale.x < 0f);

		SceneManagerComa.Instance.MoveScene(SceneManagerComa.E_SCENE_LEVEL.NORTH_BUILDING, player, SceneManagerComa.E_TARGET_POSITION.POS_3, 0f);
		GameHost.Frames(120);
		Assert.Same(player, GameObject.FindWithTag("Player"));
		// No marker has POS_3, and the same player lands on the POS_0 marker, again at z -50.
		Assert.Equal(first.transform.position + new Vector3(0f, 0f, -50f), player.transform.position);

		// FORCE_MOVE uses the given position as it is, with no z shift.
		SceneManagerComa.Instance.MoveScene(SceneManagerComa.E_SCENE_LEVEL.MAIN_BUIDING, player, SceneManagerComa.E_TARGET_POSITION.FORCE_MOVE, 1f, new Vector3(7f, 8f, 9f), null, null);
		GameHost.Frames(120);
		Assert.Equal(new Vector3(7f, 8f, 9f), player.transform.position);
		Assert.Equal("MAIN_BUIDING", Application.loadedLevelName);

		// Loading MAIN with no player leaves none in the scene and brings back the menu.
		SceneManagerComa.Instance.MoveScene(SceneManagerComa.E_SCENE_LEVEL.MAIN, null, SceneManagerComa.E_TARGET_POSITION.POS_0, 1f);
		GameHost.Frames(120);
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.Contains("New: sprite New", GameHost.Screen());
	}

	// A level's entry marker, kept through the loads as the level would hold it.
	private static GameObject Marker(SceneManagerComa.E_TARGET_POSITION slot, Vector3 position)
	{
		GameObject marker = new GameObject("MoveScenePos_" + slot);
		marker.AddComponent<MoveScenePos>()._pos = slot;
		marker.transform.position = position;
		Object.DontDestroyOnLoad(marker);
		return marker;
	}
}
