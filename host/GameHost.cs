// The start: does the engine host's part. It loads the boot level (0, whose objects are the asset
// Resources/Levels/APPLICATION_MAIN.json), runs frames, and carries out the typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class GameHost
{
	private static GameObject hovered;

	public static void Boot()
	{
		List<string> names = new List<string>();
		for (int level = 0; level < (int)SceneManagerComa.E_SCENE_LEVEL.MAX; level++)
		{
			names.Add(((SceneManagerComa.E_SCENE_LEVEL)level).ToString());
		}
		Engine.levelNames = names.ToArray();
		Engine.Reset();
		Engine.LoadLevelNow(0);
		// The boot level's first frame hands over to the title level, whose objects start in the next.
		Frames(2);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quitRequested; i++)
		{
			Engine.Step();
		}
	}

	// Carries out one command line; returns false on quit (or once the game has quit).
	public static bool Run(string line, TextWriter output)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return !Engine.quitRequested;
		}
		string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
		switch (words[0])
		{
			case "press":
				Hold(1, Enum.Parse<KeyCode>(argument));
				break;
			case "hold":
				string[] parts = argument.Split(' ');
				Hold(int.Parse(parts[^1]), Array.ConvertAll(parts[..^1], Enum.Parse<KeyCode>));
				break;
			case "wait":
				Frames(int.Parse(argument));
				break;
			case "pad":
				Input.SetJoystickNames(argument.Length > 0 ? new string[] { argument } : new string[0]);
				Frames(1);
				break;
			case "axis":
				string[] axis = argument.Split(' ');
				Input.SetAxis(axis[0], float.Parse(axis[1], System.Globalization.CultureInfo.InvariantCulture));
				Frames(1);
				break;
			case "click":
				Click(argument);
				break;
			case "hover":
				// The pointer leaves the object it was over.
				if (hovered != null && hovered.name != argument)
				{
					hovered.SendMessage("OnHover", false);
				}
				Send(argument, "OnHover", true);
				hovered = GameObject.Find(argument);
				Frames(1);
				break;
			case "focus":
				Engine.Focus(argument != "off");
				Frames(1);
				break;
			case "screen":
				output.Write(Screen());
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("unknown command: " + line);
				break;
		}
		return !Engine.quitRequested;
	}

	// Holds the keys together for the frames, then lets them go.
	private static void Hold(int frames, params KeyCode[] keys)
	{
		Array.ForEach(keys, key => Input.SetKey(key, true));
		Frames(frames);
		Array.ForEach(keys, key => Input.SetKey(key, false));
		Frames(1);
	}

	// A click on the UI object of that name, or else on the OnGUI button with that label
	// ("label#2" for the second button with the same label).
	private static void Click(string name)
	{
		if (!Send(name, "OnClick", null))
		{
			UnityEngine.GUI.Click(name);
		}
		Frames(1);
	}

	// As the interface library, it reaches no object whose collider is switched off.
	private static bool Send(string name, string message, object value)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			return false;
		}
		Collider collider = target.GetComponent<Collider>();
		if (collider != null && !collider.enabled)
		{
			return false;
		}
		if (value == null)
		{
			target.SendMessage(message);
		}
		else
		{
			target.SendMessage(message, value);
		}
		return true;
	}

	// What a player would see: the text of every active label, the sprite and texture names of the
	// active widgets that are not fully transparent, and the OnGUI buttons and labels.
	public static string Screen()
	{
		StringBuilder text = new StringBuilder("level: " + Application.loadedLevelName + Environment.NewLine);
		foreach (Transform root in Roots())
		{
			Describe(root, text);
		}
		GameObject player = GameObject.FindWithTag("Player");
		if (player != null)
		{
			zneGifAnimation animation = player.GetComponent<GroupAnimator>()?.GetCurrentAnimation();
			text.AppendLine(string.Format("player: ({0:0.0}, {1:0.0}) facing {2} {3}", player.transform.position.x, player.transform.position.y, player.transform.localScale.x < 0f ? "left" : "right", animation != null ? animation._name : string.Empty));
		}
		foreach (string drawn in UnityEngine.GUI.drawn)
		{
			text.AppendLine("gui: " + drawn);
		}
		text.AppendLine("--");
		return text.ToString();
	}

	private static IEnumerable<Transform> Roots()
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			if (go.transform.parent == null)
			{
				yield return go.transform;
			}
		}
	}

	private static void Describe(Transform t, StringBuilder text)
	{
		if (!t.gameObject.activeSelf)
		{
			return;
		}
		foreach (UIWidget widget in t.GetComponents<UIWidget>())
		{
			if (!widget.enabled || widget.alpha <= 0.001f)
			{
				continue;
			}
			string faded = widget.alpha < 0.999f ? string.Format(" (alpha {0:0.00})", widget.alpha) : string.Empty;
			Color c = widget.color;
			faded += c.r < 0.999f || c.g < 0.999f || c.b < 0.999f ? string.Format(" (colour {0:0.00} {1:0.00} {2:0.00})", c.r, c.g, c.b) : string.Empty;
			if (widget is UILabel label)
			{
				text.AppendLine(t.name + ": \"" + label.text + "\"" + faded);
			}
			else if (widget is UISprite sprite)
			{
				string atlas = sprite.atlas != null ? " [" + sprite.atlas.name + "]" : string.Empty;
				text.AppendLine(t.name + ": sprite " + sprite.spriteName + atlas + (sprite.fillAmount < 1f ? string.Format(" fill {0:0.00}", sprite.fillAmount) : string.Empty) + faded);
			}
			else if (widget is UITexture texture && texture.mainTexture != null)
			{
				text.AppendLine(t.name + ": texture " + texture.mainTexture.name + faded);
			}
		}
		foreach (Transform child in t)
		{
			Describe(child, text);
		}
	}
}
