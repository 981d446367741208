/*
 * Checks how InputManager picks a device from the joystick names, which button counts as
 * interaction, how a stick axis turns into pressed and held actions, and what the menu and prompts
 * show as a pad comes and goes. Plug and Pressed set the fake Input state directly and run frames
 * so that InputManager has read it before the asserts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PadTests : GameTest
{
	[Fact]
	public void APadPluggedAtTheSplashChangesThePromptsAndWorksTheMenu()
	{
		GameHost.Boot();
		// A pad plugged in after the splash changes the start prompt and hides the cursor;
		// unplugging it turns both back.
		Run("wait 200", "pad Wireless Controller", "wait 500");
		Assert.Contains("PressToStart: \"Press 'A' Key to Start\"", GameHost.Screen());
		Assert.False(Cursor.visible);
		Assert.Contains("PressToStart: \"Press 'E' Key to Start\"", Run("pad", "screen"));
		Assert.True(Cursor.visible);

		// Each screen step in the one Run adds a dump, and the dumps are split here on --: after
		// JoystickButton1 brings up the menu, after the stick moves the cursor down to Load, and
		// after the pad is unplugged.
		string[] screens = Run("pad Wireless Controller", "press JoystickButton1", "wait 60", "screen", "axis PS4LY 1", "wait 3", "axis PS4LY 0", "screen", "pad", "screen").Split("--");
		Assert.Contains("New_Arrow: sprite Arrow", screens[0]);
		Assert.Contains("Option: sprite Option [AtlasTextImageBtnPad_Eng]", screens[0]);
		Assert.Contains("Load_Arrow: sprite Arrow", screens[1]);
		Assert.Contains("Option: sprite Option [AtlasTextImageBtn_Eng]", screens[2]);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheFirstNamedJoystickDecidesTheDeviceAndOnlyAChangeIsAnnounced()
	{
		BootToStartLabel();
		List<InputManager.T_INPUT> changes = new List<InputManager.T_INPUT>();
		InputManager.Instance.OnInputChange += changes.Add;

		// Empty names are skipped, so Wireless Controller gives PS4; the same name again raises
		// nothing; Some Pad named first gives XBOX even with the PS4 name after it; an empty list
		// of names gives KEYBOARD.
		Plug("", "Wireless Controller");
		Plug("Wireless Controller");
		Plug("Some Pad", "Wireless Controller");
		Plug("");
		Assert.Equal(new[] { InputManager.T_INPUT.PS4, InputManager.T_INPUT.XBOX, InputManager.T_INPUT.KEYBOARD }, changes);
	}

	[Fact]
	public void InteractionIsButtonOneOnAPS4PadAndButtonZeroOnAnXBOXPad()
	{
		BootToStartLabel();
		Plug("Wireless Controller");
		Assert.False(Pressed(KeyCode.JoystickButton0));
		Assert.True(Pressed(KeyCode.JoystickButton1));

		Plug("Other Pad");
		Assert.True(Pressed(KeyCode.JoystickButton0));
		Assert.False(Pressed(KeyCode.JoystickButton1));
	}

	[Fact]
	public void AnAxisPressesOnceOnCrossingHoldsPastTheThresholdAndReleasesInsideIt()
	{
		BootToStartLabel();
		Plug("Other Pad");
		InputManager input = InputManager.Instance;

		Run("axis XBOXLY 0.8");
		Assert.True(input.isAction(InputManager.T_PRESS_TYPE.PRESSED, InputManager.T_ACTION.DOWN));
		Assert.False(input.isAction(InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.UP));
		Run("wait 1");
		Assert.False(input.isAction(InputManager.T_PRESS_TYPE.PRESSED, InputManager.T_ACTION.DOWN));
		Assert.True(input.isAction(InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.DOWN));

		// At 0.3 the hold ends, and 0.5 presses again, so the threshold lies above 0.3 and at or
		// below 0.5.
		Run("axis XBOXLY 0.3");
		Assert.False(input.isAction(InputManager.T_PRESS_TYPE.HOLD, InputManager.T_ACTION.DOWN));
		Assert.False(input.isAction(InputManager.T_PRESS_TYPE.RELEASED, InputManager.T_ACTION.DOWN));
		Run("axis XBOXLY 0.5");
		Assert.True(input.isAction(InputManager.T_PRESS_TYPE.PRESSED, InputManager.T_ACTION.DOWN));
	}

	[Fact]
	public void APadUnpluggedWithTheStickHeldLeavesThePlayerStill()
	{
		StartNewGame();
		Run("pad Wireless Controller", "axis PS4LX 1", "wait 10");
		// The pad is gone, so its stick reads 0.
		Run("pad", "axis PS4LX 0");
		float x = GameObject.FindWithTag("Player").transform.position.x;
		Run("wait 20");
		Assert.Equal(x, GameObject.FindWithTag("Player").transform.position.x);
	}

	private static void Plug(params string[] names)
	{
		Input.SetJoystickNames(names);
		// One frame lets InputManager see the new names before the caller asserts.
		GameHost.Frames(1);
	}

	// Presses the button for one frame and asks, in that frame, whether it is the interaction press.
	private static bool Pressed(KeyCode button)
	{
		Input.SetKey(button, true);
		GameHost.Frames(1);
		bool pressed = InputManager.Instance.isAction(InputManager.T_PRESS_TYPE.PRESSED, InputManager.T_ACTION.INTERACTION);
		// Letting go and running a frame leaves the button up for the next call.
		Input.SetKey(button, false);
		GameHost.Frames(1);
		return pressed;
	}
}
