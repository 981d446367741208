// Stand-in for the Unity engine's static services: Time, Application, Screen, Input, Cursor,
// PlayerPrefs (one JSON file whose path comes from GAME_PLAYERPREFS), Debug, GUI (recorded, not
// drawn), and the attributes the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public Type m_Type1;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}

		public RequireComponent(Type requiredComponent, Type requiredComponent2)
		{
			m_Type0 = requiredComponent;
			m_Type1 = requiredComponent2;
		}
	}

	public class UnityException : Exception
	{
		public UnityException()
		{
		}

		public UnityException(string message) : base(message)
		{
		}
	}

	public static class Time
	{
		public static float time;

		public static float deltaTime;

		public static float unscaledTime;

		public static float unscaledDeltaTime;

		public static float timeScale = 1f;

		public static float realtimeSinceStartup { get { return unscaledTime; } }

		public static int frameCount { get { return Engine.frameCount; } }

		internal static void Reset()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
			timeScale = 1f;
		}

		/// <summary>
		/// Each frame lasts exactly 1/targetFrameRate seconds here, 1/60 by default where Unity's
		/// default is -1. Unity instead measures the real time a frame took, and here
		/// realtimeSinceStartup follows the same frame count.
		/// </summary>
		internal static void Advance()
		{
			unscaledDeltaTime = 1f / Math.Max(1, Application.targetFrameRate);
			deltaTime = unscaledDeltaTime * timeScale;
			unscaledTime += unscaledDeltaTime;
			time += deltaTime;
		}
	}

	public static class Application
	{
		public static int targetFrameRate = 60;

		public static int loadedLevel;

		public static string loadedLevelName = string.Empty;

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation operation = new AsyncOperation { level = index, framesLeft = 5 };
			Engine.pendingAsync = operation;
			return operation;
		}

		public static void Quit()
		{
			Engine.quitRequested = true;
		}
	}

	public struct Resolution
	{
		public int width;

		public int height;
	}

	// Keeps the window mode and size in the preferences file, so a new run comes up as the last one left it.
	public static class Screen
	{
		/// <summary>
		/// Width, height and fullScreen read back what SetResolution last stored, 1920x1080 full
		/// screen if nothing is stored, unlike Unity, which reports the actual window.
		/// </summary>
		public static int width { get { return PlayerPrefs.GetInt("Screen width", 1920); } }

		public static int height { get { return PlayerPrefs.GetInt("Screen height", 1080); } }

		public static bool fullScreen { get { return PlayerPrefs.GetInt("Screen fullScreen", 1) == 1; } }

		/// <summary>
		/// Always 1920x1080 here, unlike Unity, which gives the display's current mode.
		/// </summary>
		public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080 }; } }

		public static void SetResolution(int newWidth, int newHeight, bool full)
		{
			PlayerPrefs.SetInt("Screen width", newWidth);
			PlayerPrefs.SetInt("Screen height", newHeight);
			PlayerPrefs.SetInt("Screen fullScreen", full ? 1 : 0);
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		private static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();

		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		private static string[] joysticks = new string[0];

		public static Vector3 mousePosition;

		// Set by the host: the key (or mouse button, Mouse0..) held from the next frame on.
		public static void SetKey(KeyCode key, bool isHeld)
		{
			if (isHeld)
			{
				held.Add(key);
			}
			else
			{
				held.Remove(key);
			}
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void SetJoystickNames(params string[] names)
		{
			joysticks = names;
		}

		internal static void Reset()
		{
			held.Clear();
			heldLastFrame.Clear();
			down.Clear();
			up.Clear();
			axes.Clear();
			joysticks = new string[0];
		}

		internal static void BeginFrame()
		{
			down.Clear();
			up.Clear();
			foreach (KeyCode key in held)
			{
				if (!heldLastFrame.Contains(key))
				{
					down.Add(key);
				}
			}
			foreach (KeyCode key in heldLastFrame)
			{
				if (!held.Contains(key))
				{
					up.Add(key);
				}
			}
			heldLastFrame.Clear();
			heldLastFrame.UnionWith(held);
		}

		public static bool GetKey(KeyCode key)
		{
			return heldLastFrame.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return GetKeyDown(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return GetKeyUp(KeyCode.Mouse0 + button);
		}

		/// <summary>
		/// An axis never set gives 0 here, unlike Unity, which throws an ArgumentException for an
		/// axis not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float value) ? value : 0f;
		}

		public static string[] GetJoystickNames()
		{
			return (string[])joysticks.Clone();
		}

		// No press or release is seen this frame; keys still held stay held.
		public static void ResetInputAxes()
		{
			heldLastFrame.Clear();
			heldLastFrame.UnionWith(held);
			down.Clear();
			up.Clear();
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, JsonElement> values;

		// The file that keeps the preferences: GAME_PLAYERPREFS, or .game-playerprefs.json in the user's home.
		public static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_PLAYERPREFS");
				return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-playerprefs.json") : path;
			}
		}

		// Reads the file afresh, as a new run of the program does.
		public static void Reload()
		{
			values = new Dictionary<string, JsonElement>();
			if (File.Exists(FilePath))
			{
				values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? values;
			}
		}

		private static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
				{
					Reload();
				}
				return values;
			}
		}

		/// <summary>
		/// Each Set writes the whole file at once, unlike Unity, which keeps changes in memory
		/// until Save or a normal quit.
		/// </summary>
		private static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}

		public static void Save()
		{
			string directory = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			Directory.CreateDirectory(directory);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		public static void SetInt(string key, int value) { Set(key, value); }

		public static void SetFloat(string key, float value) { Set(key, value); }

		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? (int)e.GetDouble() : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? (float)e.GetDouble() : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	public static class Debug
	{
		// Log lines go to standard error, so that the host's screen output stays on standard output.
		public static bool logToConsole = Environment.GetEnvironmentVariable("GAME_LOG") == "1";

		/// <summary>
		/// Unity always logs, but here nothing is written unless GAME_LOG was 1 at start.
		/// </summary>
		public static void Log(object message)
		{
			if (logToConsole)
			{
				Console.Error.WriteLine(message);
			}
		}

		public static void LogWarning(object message)
		{
			if (logToConsole)
			{
				Console.Error.WriteLine("Warning: " + message);
			}
		}

		public static void LogError(object message)
		{
			if (logToConsole)
			{
				Console.Error.WriteLine("Error: " + message);
			}
		}
	}

	// OnGUI: what is drawn is recorded for the host's screen; a click the host asks for on a drawn
	// button's label makes that GUI.Button return true once.
	public static class GUI
	{
		public static Color color = Color.white;

		public static readonly List<string> drawn = new List<string>();

		private static readonly List<string> drawing = new List<string>();

		private static readonly List<string> clicks = new List<string>();

		private static readonly Dictionary<string, int> seen = new Dictionary<string, int>();

		internal static void Reset()
		{
			drawn.Clear();
			drawing.Clear();
			clicks.Clear();
			seen.Clear();
		}

		// A click on the button with this label; "label#2" is the second button with that label.
		public static void Click(string label)
		{
			clicks.Add(label);
		}

		internal static void BeginFrame()
		{
			drawing.Clear();
			seen.Clear();
		}

		internal static void EndFrame()
		{
			drawn.Clear();
			drawn.AddRange(drawing);
			clicks.Clear();
		}

		public static bool Button(Rect position, string text)
		{
			seen.TryGetValue(text, out int count);
			seen[text] = ++count;
			drawing.Add("[" + text + "]");
			string key = count == 1 && clicks.Contains(text) ? text : text + "#" + count;
			if (clicks.Remove(key))
			{
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text)
		{
			drawing.Add(text);
		}

		public static string TextArea(Rect position, string text)
		{
			drawing.Add(text);
			return text;
		}
	}
}
