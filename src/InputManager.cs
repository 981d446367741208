using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InputManager : MonoBehaviour
{
	public delegate void InputManagerOnInputChange(InputManager.T_INPUT type);

	public enum T_INPUT
	{
		KEYBOARD,
		PS4,
		XBOX
	}

	public enum T_PRESS_TYPE
	{
		PRESSED,
		HOLD,
		RELEASED
	}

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
	/// A keyboard binding with up to two keys; with one key, key_alt equals key, which
	/// isKeyboardAction uses to skip the second check.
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
	/// One pad binding, either a joystick button (key) or one direction of a named input axis
	/// (axis_name, dir, threshold), with pressed and hold tracked by hand for axes.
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

		private float dir;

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

		/// <summary>
		/// dir is used only for its sign: above zero means the positive side of the axis, below
		/// zero the negative side, and zero never fires. key is set to Alpha0 here but is never
		/// read while is_axis is true.
		/// </summary>
		public PadBind(string axis_name, float dir, float threshold = 0.5f)
		{
			this.is_axis = true;
			this.axis_name = axis_name;
			this.dir = dir;
			this.threshold = threshold;
			this.key = KeyCode.Alpha0;
			this.pressed = false;
			this.hold = false;
		}

		/// <summary>
		/// Axis binds clear their one-frame pressed flag each frame before update() runs; button
		/// binds return at once, since Unity already tracks their edges.
		/// </summary>
		public void refresh()
		{
			if (!this.is_axis)
			{
				return;
			}
			this.pressed = false;
		}

		public void update()
		{
			if (!this.is_axis)
			{
				return;
			}
			float axis = Input.GetAxis(this.axis_name);
			// Clear hold once the stick falls back inside the threshold on its side; without this
			// step a held direction could never fire a second press.
			if ((this.dir > 0f && axis < this.threshold && this.hold) || (this.dir < 0f && axis > -this.threshold && this.hold))
			{
				this.hold = false;
			}
			// A press fires only on the crossing from released to held, so one push past 0.5 gives
			// a single PRESSED frame, however long it stays there.
			if ((this.dir > 0f && axis >= this.threshold && !this.hold) || (this.dir < 0f && axis <= -this.threshold && !this.hold))
			{
				this.pressed = true;
				this.hold = true;
			}
		}
	}

	private Dictionary<InputManager.T_ACTION, InputManager.KeyboardBind> dict_keyboard = new Dictionary<InputManager.T_ACTION, InputManager.KeyboardBind>();

	private Dictionary<InputManager.T_ACTION, InputManager.PadBind> dict_ps4 = new Dictionary<InputManager.T_ACTION, InputManager.PadBind>();

	private Dictionary<InputManager.T_ACTION, InputManager.PadBind> dict_xbox = new Dictionary<InputManager.T_ACTION, InputManager.PadBind>();

	private InputManager.T_INPUT input_current;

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
	/// Init must run before any isAction call, and it also sets Instance. The same key or button
	/// can serve several actions, such as R for BAG_REMOVE and EVENTR, so callers must tell them
	/// apart by context.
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
		// For the PS4 and XBOX sticks, negative Y is UP and positive Y is DOWN; both tables keep
		// this sign rule.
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

	private void Update()
	{
		this.checkInputDevice();
		this.updatePad();
	}

	/// <summary>
	/// Only the first joystick name that is not empty decides the device: "Wireless Controller"
	/// maps to PS4, and any other name maps to XBOX. With no names or only empty ones, the keyboard
	/// is used.
	/// </summary>
	private void checkInputDevice()
	{
		InputManager.T_INPUT tinput = InputManager.T_INPUT.KEYBOARD;
		string[] joystickNames = Input.GetJoystickNames();
		foreach (string text in joystickNames)
		{
			if (text == "Wireless Controller")
			{
				tinput = InputManager.T_INPUT.PS4;
				break;
			}
			if (!string.IsNullOrEmpty(text))
			{
				tinput = InputManager.T_INPUT.XBOX;
				break;
			}
		}
		// Listeners and the cursor are touched only on a real change, not on every frame.
		if (tinput != this.input_current)
		{
			this.input_current = tinput;
			Utility.Log("Input changed to " + this.input_current.ToString());
			if (this.isPad())
			{
				Cursor.visible = false;
			}
			else
			{
				Cursor.visible = true;
			}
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
				// refresh must come before update; in the other order a press set this frame would
				// be wiped before anyone reads it.
				keyValuePair.Value.refresh();
				keyValuePair.Value.update();
			}
			return;
		}
		foreach (KeyValuePair<InputManager.T_ACTION, InputManager.PadBind> keyValuePair2 in this.dict_xbox)
		{
			keyValuePair2.Value.refresh();
			keyValuePair2.Value.update();
		}
	}

	/// <summary>
	/// The pad is checked first and the keyboard second, so either device can trigger an action
	/// whichever one is current.
	/// </summary>
	public bool isAction(InputManager.T_PRESS_TYPE press, InputManager.T_ACTION action)
	{
		return this.isPadAction(press, action) || this.isKeyboardAction(press, action);
	}

	/// <summary>
	/// Throws KeyNotFoundException for an action with no keyboard entry; RUN_CANCEL has none in
	/// Init.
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
		return false;
	}

	/// <summary>
	/// Any input other than XBOX reads the PS4 table, including KEYBOARD. Every T_ACTION must have
	/// an entry in both pad tables, or the indexer throws KeyNotFoundException.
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
			// Axis binds have no released state, so RELEASED always returns false for them.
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
			return press == InputManager.T_PRESS_TYPE.RELEASED && Input.GetKeyUp(padBind.key);
		}
	}
}

public class ItemManager : MonoBehaviour
{
	public enum E_ItemInvenType
	{
		INNER_BAG,
		OUTER_BAG,
		NOTE
	}

	[SerializeField]
	private List<Item> itemList;

	public int[] viewItemCount;

	private int maxInnerBagItemCount = 24;

	private int maxOuterBagItemCount = 6;

	private const string innerBagTag = "B";

	private const string outBagTag = "A";

	private const string noteTag = "C";

	public string lastGetNoteId = string.Empty;

	public string lastGetInBagItemId = string.Empty;

	private static ItemManager instance_;

	public string GetInnerBagTag()
	{
		return "B";
	}

	public string GetOutterBagTag()
	{
		return "A";
	}

	private static void Load(GameObject go)
	{
		ItemManager.instance_ = go.GetComponent<ItemManager>();
	}

	public static ItemManager Instance
	{
		get
		{
			return ItemManager.instance_;
		}
	}

	public void Init()
	{
		ItemManager.Load(base.gameObject);
		if (this.itemList == null)
		{
			this.itemList = new List<Item>();
		}
		else
		{
			this.itemList.Clear();
		}
		Google2u.ItemData itemDB = DBRoader.Instance.GetItemDB();
		// viewItemCount has one slot per item DB row, in rowNames order, which SetItemForViewList
		// relies on.
		this.viewItemCount = new int[itemDB.rowNames.Length];
		for (int i = 0; i < itemDB.rowNames.Length; i++)
		{
			this.viewItemCount[i] = 0;
		}
		this.lastGetNoteId = string.Empty;
		this.lastGetInBagItemId = string.Empty;
	}

	public List<Item> GetList()
	{
		return this.itemList;
	}

	/// <summary>
	/// Init runs first, to size viewItemCount and reset the last ids, and then the given list
	/// replaces the one Init cleared. itemRow is looked up again for each entry, since it is
	/// rebuilt from the item DB, not taken from the list.
	/// </summary>
	public void SetList(List<Item> _itemList)
	{
		Google2u.ItemData itemDB = DBRoader.Instance.GetItemDB();
		this.Init();
		this.itemList = _itemList;
		for (int i = 0; i < this.itemList.Count; i++)
		{
			if (this.itemList[i] != null)
			{
				this.itemList[i].itemRow = DBRoader.Instance.GetItemDB().GetRow(this.itemList[i].id);
			}
		}
		this.ResetItemViewInfo();
	}

	public bool IsNullItem()
	{
		return this.itemList == null;
	}

	public int GetMaxBagItemCount()
	{
		return this.maxInnerBagItemCount;
	}

	public int GetItemCount(string itemId)
	{
		if (string.IsNullOrEmpty(itemId))
		{
			return 0;
		}
		int num = 0;
		for (int i = 0; i < this.itemList.Count; i++)
		{
			if (this.itemList[i].id.Equals(itemId))
			{
				num += this.itemList[i].count;
			}
		}
		return num;
	}

	/// <summary>
	/// Returns -1 for a row index out of range, as opposed to 0 for an item that is simply not
	/// held.
	/// </summary>
	public int GetItemCountForRowNum(int rowNum)
	{
		if (rowNum < 0)
		{
			return -1;
		}
		if (DBRoader.Instance.GetItemDB().rowNames.Length <= rowNum)
		{
			return -1;
		}
		string itemId = DBRoader.Instance.GetItemDB().rowNames[rowNum];
		return this.GetItemCount(itemId);
	}

	public bool AddItemAndEffectSound(string itemId, int count)
	{
		bool flag = this.AddItem(itemId, count);
		if (flag)
		{
			AudioManager.Instance.Play2dEffect(AudioManager.E_FxSound.ITEM_GET);
		}
		return flag;
	}

	public bool IsFullItem(string itemId, int addCount)
	{
		if (string.IsNullOrEmpty(itemId))
		{
			return false;
		}
		Item item = new Item();
		item.id = itemId;
		item.itemRow = DBRoader.Instance.GetItemDB().GetRow(itemId);
		item.count = 1;
		return this.IsFullItem(item, addCount);
	}

	public bool IsFullItem(Item item, int addCount)
	{
		if (item == null)
		{
			return false;
		}
		// Only rows whose Bagtab is "B" or "A" have a limit; any other tab, notes included, is
		// never full.
		string bagtab = item.itemRow.Bagtab;
		int num = 0;
		for (int i = 0; i < this.itemList.Count; i++)
		{
			if (this.itemList[i].itemRow.Bagtab.Equals(bagtab))
			{
				num++;
			}
		}
		bool result = false;
		switch (bagtab)
		{
		case "B":
			// Each list entry counts as one slot whatever its count, so with 23 "B" entries,
			// adding 1 gives 24, which is not over the 24 limit, and adding 2 is full.
			if (num + addCount > this.maxInnerBagItemCount)
			{
				result = true;
			}
			break;
		case "A":
			if (num + addCount > this.maxOuterBagItemCount)
			{
				result = true;
			}
			break;
		}
		return result;
	}

	public List<Item> GetItemList(ItemManager.E_ItemInvenType eItemInvenType)
	{
		if (this.itemList == null)
		{
			return null;
		}
		string invenTag = string.Empty;
		if (eItemInvenType != ItemManager.E_ItemInvenType.INNER_BAG)
		{
			if (eItemInvenType != ItemManager.E_ItemInvenType.OUTER_BAG)
			{
				if (eItemInvenType == ItemManager.E_ItemInvenType.NOTE)
				{
					invenTag = "C";
				}
			}
			else
			{
				invenTag = "A";
			}
		}
		else
		{
			invenTag = "B";
		}
		return (from t in this.itemList
		where t.itemRow.Bagtab.Equals(invenTag)
		select t).ToList<Item>();
	}

	public bool RemoveItem(string itemId, int removeCount)
	{
		return this.AddItem(itemId, -removeCount);
	}

	/// <summary>
	/// itemId may be a comma-separated list, and every id gets the same addCount. Ids are handled
	/// in order, so a failure partway through leaves the earlier ids already changed. Tutorial
	/// items are collected into one popup, shown only if all ids succeed.
	/// </summary>
	public bool AddItem(string itemId, int addCount)
	{
		List<Item> list = new List<Item>();
		// A negative addCount removes items: each round takes the first entry with that id and
		// drops it once its count reaches 0. Asking to remove more than is held stops quietly at
		// none left.
		string[] array = itemId.Split(new char[]
		{
			','
		});
		for (int i = 0; i < array.Length; i++)
		{
			string sitemId = array[i];
			if (string.IsNullOrEmpty(sitemId) || !DBRoader.Instance.GetItemDB().rowNames.Contains(sitemId))
			{
				Utility.LogError("Not Found Item Id :" + sitemId);
				return false;
			}
			if (addCount == 0)
			{
				Utility.LogError("Add Count 0 , Not Add Item :" + sitemId);
				return false;
			}
			if (addCount > 0)
			{
				// Adding N creates N separate entries, each with count 1, and checks fullness
				// again before each one, so a partly filled add keeps the entries it already made.
				for (int j = 0; j < addCount; j++)
				{
					Item item = new Item();
					item.id = sitemId;
					item.itemRow = DBRoader.Instance.GetItemDB().GetRow(sitemId);
					item.count = 1;
					if (this.IsFullItem(item, 1))
					{
						Utility.LogWarning("Full Item Inven");
						return false;
					}
					if (item.itemRow.Type.Contains("Note_"))
					{
						this.lastGetNoteId = item.id;
					}
					else if (item.itemRow.Type.Contains(Item.E_ItemType.tutorial.ToString()))
					{
						list.Add(item);
					}
					else
					{
						this.lastGetInBagItemId = item.id;
					}
					this.itemList.Add(item);
				}
			}
			else
			{
				for (int k = 0; k < -addCount; k++)
				{
					Item item2 = this.itemList.FirstOrDefault((Item t) => t.id.Equals(sitemId));
					if (item2 != null)
					{
						if (item2.count >= 1)
						{
							item2.count--;
						}
						// Removing a non-note item clears lastGetInBagItemId if it named this id.
						// Notes keep lastGetNoteId.
						if (!item2.itemRow.Type.Contains("Note_"))
						{
							if (item2.id.Equals(this.lastGetInBagItemId))
							{
								this.lastGetInBagItemId = string.Empty;
							}
						}
						if (item2.count <= 0)
						{
							this.itemList.Remove(item2);
						}
					}
				}
			}
			Utility.Log(string.Format("GetNewItem : {0} count :{1}", sitemId, addCount));
		}
		if (list.Count > 0)
		{
			UiManager.Instance.TutorialPopup(list);
		}
		return true;
	}

	public void ResetItemViewInfo()
	{
		for (int i = 0; i < this.viewItemCount.Length; i++)
		{
			this.viewItemCount[i] = this.GetItemCountForRowNum(i);
		}
	}

	/// <summary>
	/// Brings itemList in line with viewItemCount by row index. For example, view 3 and held 1
	/// gives a diff of 2, so 2 are added, and view 0 with 2 held gives a diff of -2, so 2 are
	/// removed. It then copies the real counts back into viewItemCount.
	/// </summary>
	public void SetItemForViewList()
	{
		Utility.Log("updateItem");
		string itemId = string.Empty;
		int itemCount = 0;
		int num = 0;
		for (int i = 0; i < this.viewItemCount.Length; i++)
		{
			itemId = DBRoader.Instance.GetItemDB().rowNames[i];
			itemCount = this.GetItemCount(itemId);
			num = this.viewItemCount[i] - itemCount;
			if (num != 0)
			{
				this.AddItem(itemId, num);
			}
		}
		this.ResetItemViewInfo();
	}

	public bool GetItemType(string itemID, Item.E_ItemType eItemType)
	{
		if (string.IsNullOrEmpty(itemID))
		{
			Utility.LogError("Item Id Empty");
			return false;
		}
		if (DBRoader.Instance == null)
		{
			Utility.LogError("Not Found DB");
			return false;
		}
		if (DBRoader.Instance.GetItemDB().GetRow(itemID).Type.Contains(eItemType.ToString()))
		{
			return true;
		}
		return false;
	}

	public string GetItemName(string itemId)
	{
		return this.GetItemText(itemId, Item.E_ItemTextType.TITLE);
	}

	public string GetItemDes1(string itemId)
	{
		return this.GetItemText(itemId, Item.E_ItemTextType.DES_1);
	}

	public string GetItemDes2(string itemId)
	{
		return this.GetItemText(itemId, Item.E_ItemTextType.DES_2);
	}

	/// <summary>
	/// Returns an empty string for an empty id, or when a UnityException occurs during the lookup.
	/// </summary>
	private string GetItemText(string itemId, Item.E_ItemTextType eItemTextType)
	{
		string result = string.Empty;
		if (string.IsNullOrEmpty(itemId))
		{
			return string.Empty;
		}
		try
		{
			string txtId = string.Empty;
			switch (eItemTextType)
			{
			case Item.E_ItemTextType.TITLE:
				txtId = DBRoader.Instance.GetItemDB().GetRow(itemId).ItemName_ID;
				break;
			case Item.E_ItemTextType.DES_1:
				txtId = DBRoader.Instance.GetItemDB().GetRow(itemId).DescriptionText1;
				break;
			case Item.E_ItemTextType.DES_2:
				txtId = DBRoader.Instance.GetItemDB().GetRow(itemId).DescriptionText2;
				break;
			default:
				txtId = DBRoader.Instance.GetItemDB().GetRow(itemId).ItemName_ID;
				break;
			}
			result = DBRoader.Instance.GetText(txtId);
		}
		catch (UnityException ex)
		{
			Utility.LogError(ex.ToString());
		}
		return result;
	}
}

[Serializable]
public class LocalizationData
{
	public ApplicationManager.E_Languege eLanguage;

	public string selectTextId;

	public UIAtlas[] AtlasArrays;

	public Texture2D[] textureArray;

	public UIFont font;

	public bool isActive = true;
}
