using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the game as the host does, with a PlayerPrefs file of its own.
public abstract class GameTest : IDisposable
{
	private readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid() + ".json");

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", prefsFile);
		PlayerPrefs.Reload();
		Engine.Reset();
		// A new run starts unpaused; a test may end with the pause menu open.
		ApplicationManager.isStop = false;
	}

	public void Dispose()
	{
		File.Delete(prefsFile);
	}

	protected static string Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		foreach (string command in commands)
		{
			GameHost.Run(command, output);
		}
		return output.ToString();
	}

	// Boots and waits out the splash pages, up to the start label.
	protected static void BootToStartLabel()
	{
		GameHost.Boot();
		GameHost.Frames(700);
	}

	protected static void BootToMenu()
	{
		BootToStartLabel();
		Run("press E", "wait 60");
	}

	protected static void StartNewGame()
	{
		BootToMenu();
		NewGameFromMenu();
	}

	// From the title menu: New, the cut scene skipped, until the player stands in the opening.
	protected static GameObject NewGameFromMenu()
	{
		Run("press E", "wait 40", "press X", "wait 140");
		return GameObject.FindWithTag("Player");
	}
}
