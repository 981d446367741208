/*
 * Maps game actions to keyboard keys and to PS4 or Xbox pad bindings, and answers per-frame
 * queries of whether an action was pressed, held or released. Init must run first: it sets the
 * static Instance and fills the three binding tables, and before that every action lookup throws
 * KeyNotFoundException. Each Update first picks the device from the connected joystick names,
 * switching cursor visibility and raising OnInputChange when the device changes. It then polls the
 * axis bindings of one pad table so their pressed and hold flags are ready for queries in that
 * frame. isAction combines the pad answer with the keyboard answer, so keyboard keys respond
 * whatever device is current.
 */
using System.Collections.Generic;
using UnityEngine;

public class InputManager : MonoBehaviour
{
	/// <summary>
	/// Receives the newly detected device after input_current has already been updated.
	/// </summary>
	public delegate void InputManagerOnInputChange(InputManager.T_INPUT type);

	/// <summary>
	/// KEYBOARD is the default value of input_current, so with no pad connected the first Update
	/// raises no change event.
	/// </summary>
	public enum T_INPUT
	{
		KEYBOARD,
		PS4,
		XBOX
	}

	/// <summary>
	/// PRESSED is true only in the frame an input goes down, HOLD while it stays down, RELEASED in
	/// the frame it goes up; axis bindings never report RELEASED.
	/// </summary>
	public enum T_PRESS_TYPE
	{
		PRESSED,
		HOLD,
		RELEASED
	}

	/// <summary>
	/// After Init every action has an entry in all three tables, and some actions share a binding,
	/// such as BAG_REMOVE and EVENTR both on R.
	/// </summary>
	public enum T_ACTION
	{
		INTERACTION,
		UP,
		RIGHT,
		LEFT,
		DOWN,
		TAB,
		RUN,
		RUN_CANCEL,
		FLASH,
		BAG_REMOVE,
		EVENTR,
		SKIP,
		VISION,
		BAG,
		MAP,
		NOTE,
		TUTORIAL,
		CANCEL,
		EVENT_BACK,
		PAUSE,
		EVADE,
		HOLD
	}

	/// <summary>
	/// Holds one or two keys; the one-key constructor stores the same key twice, which
	/// isKeyboardAction uses to tell the cases apart.
	/// </summary>
	private struct KeyboardBind
	{
		public KeyCode key
		{
			get;
			private set;
		}

		public KeyCode key_alt
		{
			get;
			private set;
		}

		public KeyboardBind(KeyCode key)
		{
			this.key = key;
			this.key_alt = key;
		}

		public KeyboardBind(KeyCode key, KeyCode key_alt)
		{
			this.key = key;
			this.key_alt = key_alt;
		}
	}

	/// <summary>
	/// Either a button read directly through its KeyCode, or one direction of a named axis that
	/// update turns into edge-style pressed and hold flags.
	/// </summary>
	private class PadBind
	{
		public bool is_axis
		{
			get;
			private set;
		}

		public KeyCode key
		{
			get;
			private set;
		}

		public string axis_name
		{
			get;
			private set;
		}

		/// <summary>
		/// Only the sign is compared; a value of zero would never trigger.
		/// </summary>
		private float dir;

		/// <summary>
		/// Magnitude the axis must reach in the dir direction, compared as &gt;= for press and &lt;
		/// for release.
		/// </summary>
		private float threshold;

		public bool pressed
		{
			get;
			private set;
		}

		public bool hold
		{
			get;
			private set;
		}

		public PadBind(KeyCode key)
		{
			this.is_axis = false;
			this.key = key;
			this.axis_name = "";
			this.dir = 0f;
			this.threshold = 0f;
			this.pressed = false;
			this.hold = false;
		}

		public PadBind(string axis_name, float dir, float threshold = 0.5f)
		{
			this.is_axis = true;
			this.axis_name = axis_name;
			this.dir = dir;
			this.threshold = threshold;
			// Not read for axis bindings, since isPadAction checks is_axis before using key.
			this.key = KeyCode.Alpha0;
			this.pressed = false;
			this.hold = false;
		}

		/// <summary>
		/// Clears pressed each frame so it stays true for only one frame after update sets it;
		/// button bindings keep no state here.
		/// </summary>
		public void refresh()
		{
			if (!this.is_axis)
			{
				return;
			}
			this.pressed = false;
		}

		/// <summary>
		/// Example with dir -1 and threshold 0.5: axis -0.7 with hold false sets pressed and hold;
		/// next frame refresh clears pressed, and at -0.6 hold stays; at -0.3 hold is cleared, and
		/// a new press needs the axis back at -0.5 or beyond.
		/// </summary>
		public void update()
		{
			if (!this.is_axis)
			{
				return;
			}
			float axis = Input.GetAxis(this.axis_name);
			// Releases the hold once the axis is back inside the threshold on the bound side.
			if ((this.dir > 0f && axis < this.threshold && this.hold) || (this.dir < 0f && axis > -this.threshold && this.hold))
			{
				this.hold = false;
			}
			// Requiring !hold means a stick kept past the threshold gives one pressed frame, not a
			// repeat every frame.
			if ((this.dir > 0f && axis >= this.threshold && !this.hold) || (this.dir < 0f && axis <= -this.threshold && !this.hold))
			{
				this.pressed = true;
				this.hold = true;
			}
		}
	}

	private Dictionary<InputManager.T_ACTION, InputManager.KeyboardBind> dict_keyboard = new Dictionary<InputManager.T_ACTION, InputManager.KeyboardBind>();

	/// <summary>
	/// PadBind is a class, so each entry is an object whose flags updatePad changes in place; two
	/// actions on the same axis and direction, such as EVENTR and BAG on PS4DY, are separate
	/// objects and both report pressed in the same frame.
	/// </summary>
	private Dictionary<InputManager.T_ACTION, InputManager.PadBind> dict_ps4 = new Dictionary<InputManager.T_ACTION, InputManager.PadBind>();

	private Dictionary<InputManager.T_ACTION, InputManager.PadBind> dict_xbox = new Dictionary<InputManager.T_ACTION, InputManager.PadBind>();

	private InputManager.T_INPUT input_current;

	/// <summary>
	/// Set only by Init.
	/// </summary>
	public static InputManager Instance
	{
		get;
		private set;
	}

	public event InputManager.InputManagerOnInputChange OnInputChange;

	public bool isPad()
	{
		return this.input_current != InputManager.T_INPUT.KEYBOARD;
	}

	/// <summary>
	/// Uses the indexer rather than Add, so calling Init again replaces every binding, including
	/// fresh PadBind objects with cleared flags, instead of throwing.
	/// </summary>
	public void Init()
	{
		InputManager.Instance = this;
		this.dict_keyboard[InputManager.T_ACTION.INTERACTION] = new InputManager.KeyboardBind(KeyCode.E);
		this.dict_keyboard[InputManager.T_ACTION.LEFT] = new InputManager.KeyboardBind(KeyCode.A, KeyCode.LeftArrow);
		this.dict_keyboard[InputManager.T_ACTION.RIGHT] = new InputManager.KeyboardBind(KeyCode.D, KeyCode.RightArrow);
		this.dict_keyboard[InputManager.T_ACTION.UP] = new InputManager.KeyboardBind(KeyCode.W, KeyCode.UpArrow);
		this.dict_keyboard[InputManager.T_ACTION.DOWN] = new InputManager.KeyboardBind(KeyCode.S, KeyCode.DownArrow);
		this.dict_keyboard[InputManager.T_ACTION.TAB] = new InputManager.KeyboardBind(KeyCode.Tab);
		this.dict_keyboard[InputManager.T_ACTION.RUN] = new InputManager.KeyboardBind(KeyCode.LeftShift);
		this.dict_keyboard[InputManager.T_ACTION.FLASH] = new InputManager.KeyboardBind(KeyCode.F, KeyCode.X);
		this.dict_keyboard[InputManager.T_ACTION.BAG_REMOVE] = new InputManager.KeyboardBind(KeyCode.R);
		this.dict_keyboard[InputManager.T_ACTION.EVENTR] = new InputManager.KeyboardBind(KeyCode.R);
		this.dict_keyboard[InputManager.T_ACTION.SKIP] = new InputManager.KeyboardBind(KeyCode.X);
		this.dict_keyboard[InputManager.T_ACTION.VISION] = new InputManager.KeyboardBind(KeyCode.V);
		this.dict_keyboard[InputManager.T_ACTION.BAG] = new InputManager.KeyboardBind(KeyCode.B);
		this.dict_keyboard[InputManager.T_ACTION.MAP] = new InputManager.KeyboardBind(KeyCode.M);
		this.dict_keyboard[InputManager.T_ACTION.NOTE] = new InputManager.KeyboardBind(KeyCode.N);
		this.dict_keyboard[InputManager.T_ACTION.TUTORIAL] = new InputManager.KeyboardBind(KeyCode.H);
		this.dict_keyboard[InputManager.T_ACTION.CANCEL] = new InputManager.KeyboardBind(KeyCode.Q);
		this.dict_keyboard[InputManager.T_ACTION.EVENT_BACK] = new InputManager.KeyboardBind(KeyCode.Q, KeyCode.Z);
		this.dict_keyboard[InputManager.T_ACTION.PAUSE] = new InputManager.KeyboardBind(KeyCode.Escape);
		this.dict_keyboard[InputManager.T_ACTION.EVADE] = new InputManager.KeyboardBind(KeyCode.W, KeyCode.UpArrow);
		this.dict_keyboard[InputManager.T_ACTION.HOLD] = new InputManager.KeyboardBind(KeyCode.S, KeyCode.DownArrow);
		this.dict_ps4[InputManager.T_ACTION.INTERACTION] = new InputManager.PadBind(KeyCode.JoystickButton1);
		// The same axis is bound twice in opposite directions, so each direction keeps its own
		// hold state.
		this.dict_ps4[InputManager.T_ACTION.LEFT] = new InputManager.PadBind("PS4LX", -1f, 0.5f);
		this.dict_ps4[InputManager.T_ACTION.RIGHT] = new InputManager.PadBind("PS4LX", 1f, 0.5f);
		this.dict_ps4[InputManager.T_ACTION.UP] = new InputManager.PadBind("PS4LY", -1f, 0.5f);
		this.dict_ps4[InputManager.T_ACTION.DOWN] = new InputManager.PadBind("PS4LY", 1f, 0.5f);
		this.dict_ps4[InputManager.T_ACTION.TAB] = new InputManager.PadBind(KeyCode.JoystickButton4);
		this.dict_ps4[InputManager.T_ACTION.RUN] = new InputManager.PadBind(KeyCode.JoystickButton0);
		this.dict_ps4[InputManager.T_ACTION.FLASH] = new InputManager.PadBind(KeyCode.JoystickButton5);
		this.dict_ps4[InputManager.T_ACTION.BAG_REMOVE] = new InputManager.PadBind(KeyCode.JoystickButton3);
		this.dict_ps4[InputManager.T_ACTION.EVENTR] = new InputManager.PadBind("PS4DY", -1f, 0.5f);
		this.dict_ps4[InputManager.T_ACTION.SKIP] = new InputManager.PadBind(KeyCode.JoystickButton1);
		this.dict_ps4[InputManager.T_ACTION.VISION] = new InputManager.PadBind("PS4DX", -1f, 0.5f);
		this.dict_ps4[InputManager.T_ACTION.BAG] = new InputManager.PadBind("PS4DY", -1f, 0.5f);
		this.dict_ps4[InputManager.T_ACTION.MAP] = new InputManager.PadBind("PS4DY", 1f, 0.5f);
		this.dict_ps4[InputManager.T_ACTION.NOTE] = new InputManager.PadBind("PS4DX", 1f, 0.5f);
		this.dict_ps4[InputManager.T_ACTION.TUTORIAL] = new InputManager.PadBind(KeyCode.JoystickButton0);
		this.dict_ps4[InputManager.T_ACTION.CANCEL] = new InputManager.PadBind(KeyCode.JoystickButton2);
		this.dict_ps4[InputManager.T_ACTION.EVENT_BACK] = new InputManager.PadBind(KeyCode.JoystickButton2);
		this.dict_ps4[InputManager.T_ACTION.PAUSE] = new InputManager.PadBind(KeyCode.JoystickButton9);
		this.dict_ps4[InputManager.T_ACTION.EVADE] = new InputManager.PadBind("PS4R2", 1f, 0.5f);
		this.dict_ps4[InputManager.T_ACTION.HOLD] = new InputManager.PadBind("PS4L2", 1f, 0.5f);
		this.dict_xbox[InputManager.T_ACTION.INTERACTION] = new InputManager.PadBind(KeyCode.JoystickButton0);
		this.dict_xbox[InputManager.T_ACTION.LEFT] = new InputManager.PadBind("XBOXLX", -1f, 0.5f);
		this.dict_xbox[InputManager.T_ACTION.RIGHT] = new InputManager.PadBind("XBOXLX", 1f, 0.5f);
		this.dict_xbox[InputManager.T_ACTION.UP] = new InputManager.PadBind("XBOXLY", -1f, 0.5f);
		this.dict_xbox[InputManager.T_ACTION.DOWN] = new InputManager.PadBind("XBOXLY", 1f, 0.5f);
		this.dict_xbox[InputManager.T_ACTION.TAB] = new InputManager.PadBind(KeyCode.JoystickButton4);
		this.dict_xbox[InputManager.T_ACTION.RUN] = new InputManager.PadBind("XBOXR2", 1f, 0.5f);
		this.dict_xbox[InputManager.T_ACTION.FLASH] = new InputManager.PadBind(KeyCode.JoystickButton3);
		this.dict_xbox[InputManager.T_ACTION.BAG_REMOVE] = new InputManager.PadBind(KeyCode.JoystickButton3);
		this.dict_xbox[InputManager.T_ACTION.EVENTR] = new InputManager.PadBind(KeyCode.JoystickButton3);
		this.dict_xbox[InputManager.T_ACTION.SKIP] = new InputManager.PadBind(KeyCode.JoystickButton5);
		this.dict_xbox[InputManager.T_ACTION.VISION] = new InputManager.PadBind("XBOXDX", -1f, 0.5f);
		this.dict_xbox[InputManager.T_ACTION.BAG] = new InputManager.PadBind("XBOXDY", -1f, 0.5f);
		this.dict_xbox[InputManager.T_ACTION.MAP] = new InputManager.PadBind("XBOXDY", 1f, 0.5f);
		this.dict_xbox[InputManager.T_ACTION.NOTE] = new InputManager.PadBind("XBOXDX", 1f, 0.5f);
		this.dict_xbox[InputManager.T_ACTION.TUTORIAL] = new InputManager.PadBind(KeyCode.JoystickButton0);
		this.dict_xbox[InputManager.T_ACTION.CANCEL] = new InputManager.PadBind(KeyCode.JoystickButton1);
		this.dict_xbox[InputManager.T_ACTION.EVENT_BACK] = new InputManager.PadBind(KeyCode.JoystickButton1);
		this.dict_xbox[InputManager.T_ACTION.PAUSE] = new InputManager.PadBind(KeyCode.JoystickButton7);
		this.dict_xbox[InputManager.T_ACTION.EVADE] = new InputManager.PadBind("XBOXL2", 1f, 0.5f);
		this.dict_xbox[InputManager.T_ACTION.HOLD] = new InputManager.PadBind(KeyCode.JoystickButton2);
	}

	private void Start()
	{
	}

	/// <summary>
	/// Device detection runs before polling so the table polled in this frame matches the device
	/// that isPadAction will read.
	/// </summary>
	private void Update()
	{
		this.checkInputDevice();
		this.updatePad();
	}

	private void checkInputDevice()
	{
		// Stays KEYBOARD when the list is empty or holds only empty names.
		InputManager.T_INPUT detectedInput = InputManager.T_INPUT.KEYBOARD;
		string[] joystickNames = Input.GetJoystickNames();
		foreach (string joystickName in joystickNames)
		{
			// An exact name match selects PS4; the first other non-empty name selects XBOX, and
			// the loop stops at whichever comes first.
			if (joystickName == "Wireless Controller")
			{
				detectedInput = InputManager.T_INPUT.PS4;
				break;
			}
			if (!string.IsNullOrEmpty(joystickName))
			{
				detectedInput = InputManager.T_INPUT.XBOX;
				break;
			}
		}
		// Cursor and listeners are touched only on a change, not every frame.
		if (detectedInput != this.input_current)
		{
			this.input_current = detectedInput;
			Utility.Log("Input changed to " + this.input_current.ToString());
			if (this.isPad())
			{
				Cursor.visible = false;
			}
			else
			{
				Cursor.visible = true;
			}
			// The null check covers the case where nothing has subscribed.
			if (this.OnInputChange != null)
			{
				this.OnInputChange(this.input_current);
			}
		}
	}

	/// <summary>
	/// Only the table that isPadAction reads is polled each frame: the PS4 table also on the
	/// keyboard, so a pad that goes leaves no axis held. The XBOX table keeps what it held until
	/// that pad is back.
	/// </summary>
	private void updatePad()
	{
		if (this.input_current != InputManager.T_INPUT.XBOX)
		{
			foreach (KeyValuePair<InputManager.T_ACTION, InputManager.PadBind> keyValuePair in this.dict_ps4)
			{
				keyValuePair.Value.refresh();
				keyValuePair.Value.update();
			}
			return;
		}
		foreach (KeyValuePair<InputManager.T_ACTION, InputManager.PadBind> keyValuePair in this.dict_xbox)
		{
			keyValuePair.Value.refresh();
			keyValuePair.Value.update();
		}
	}

	/// <summary>
	/// The pad check runs first and short-circuits, so keyboard keys are read only when the pad
	/// reports false.
	/// </summary>
	public bool isAction(InputManager.T_PRESS_TYPE press, InputManager.T_ACTION action)
	{
		return this.isPadAction(press, action) || this.isKeyboardAction(press, action);
	}

	/// <summary>
	/// Example: LEFT binds A and LeftArrow, so HOLD is true while either key is down; a one-key
	/// binding such as E goes through the first branch.
	/// </summary>
	public bool isKeyboardAction(InputManager.T_PRESS_TYPE press, InputManager.T_ACTION action)
	{
		InputManager.KeyboardBind keyboardBind = this.dict_keyboard[action];
		if (keyboardBind.key == keyboardBind.key_alt)
		{
			if (press == InputManager.T_PRESS_TYPE.PRESSED)
			{
				return Input.GetKeyDown(keyboardBind.key);
			}
			if (press == InputManager.T_PRESS_TYPE.HOLD)
			{
				return Input.GetKey(keyboardBind.key);
			}
			if (press == InputManager.T_PRESS_TYPE.RELEASED)
			{
				return Input.GetKeyUp(keyboardBind.key);
			}
		}
		else
		{
			if (press == InputManager.T_PRESS_TYPE.PRESSED)
			{
				return Input.GetKeyDown(keyboardBind.key) || Input.GetKeyDown(keyboardBind.key_alt);
			}
			if (press == InputManager.T_PRESS_TYPE.HOLD)
			{
				return Input.GetKey(keyboardBind.key) || Input.GetKey(keyboardBind.key_alt);
			}
			if (press == InputManager.T_PRESS_TYPE.RELEASED)
			{
				return Input.GetKeyUp(keyboardBind.key) || Input.GetKeyUp(keyboardBind.key_alt);
			}
		}
		// Reached only for a press value outside the three enum members.
		return false;
	}

	/// <summary>
	/// On KEYBOARD the PS4 table is read, so its bindings still answer when no pad is detected.
	/// </summary>
	public bool isPadAction(InputManager.T_PRESS_TYPE press, InputManager.T_ACTION action)
	{
		InputManager.PadBind padBind;
		if (this.input_current == InputManager.T_INPUT.XBOX)
		{
			padBind = this.dict_xbox[action];
		}
		else
		{
			padBind = this.dict_ps4[action];
		}
		if (padBind.is_axis)
		{
			if (press == InputManager.T_PRESS_TYPE.PRESSED)
			{
				return padBind.pressed;
			}
			// Axis bindings have no released state, so RELEASED always yields false here.
			return press == InputManager.T_PRESS_TYPE.HOLD && padBind.hold;
		}
		else
		{
			if (press == InputManager.T_PRESS_TYPE.PRESSED)
			{
				return Input.GetKeyDown(padBind.key);
			}
			if (press == InputManager.T_PRESS_TYPE.HOLD)
			{
				return Input.GetKey(padBind.key);
			}
			// Button bindings map the three press types to the matching Unity key queries.
			return press == InputManager.T_PRESS_TYPE.RELEASED && Input.GetKeyUp(padBind.key);
		}
	}
}
