/*
 * Boots the game through its splash to the title menu and drives it with scripted key presses and
 * frame waits, checking the screen text and engine flags after each step.
 */
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	[Fact]
	public void TheBootShowsTheSplashThenTheMenuThatMovesWithTheKeys()
	{
		GameHost.Boot();
		Assert.Contains("Logo1: texture Logo1", GameHost.Screen());
		GameHost.Frames(700);
		Assert.Contains("PressToStart: \"Press 'E' Key to Start\"", GameHost.Screen());

		// The dumps are split on "--". The arrow starts on New, moves to Load after S, and reaches
		// Exit after two W presses, wrapping past the top of the menu.
		string menu = Run("press E", "wait 60", "screen", "press S", "wait 5", "screen", "press W", "press W", "wait 5", "screen");
		string[] screens = menu.Split("--");
		Assert.Contains("New_Arrow: sprite Arrow", screens[0]);
		Assert.Contains("Exit: sprite Exit", screens[0]);
		Assert.Contains("Version: \"Ver 1.0.0\"", screens[0]);
		Assert.Contains("Load_Arrow: sprite Arrow", screens[1]);
		Assert.DoesNotContain("New_Arrow", screens[1]);
		Assert.Contains("Exit_Arrow: sprite Arrow", screens[2]);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ExitEndsTheRun()
	{
		BootToMenu();
		Run("press W", "press E");
		Assert.True(Engine.quitRequested);
	}
}
