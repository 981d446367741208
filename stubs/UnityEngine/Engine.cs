// Stand-in for the Unity engine's player loop: the scene's root objects, the frame (input edges,
// Start, Update, coroutines and Invoke, LateUpdate, trigger checks, OnGUI, end-of-frame destroys,
// level loads), message dispatch by name, and the clone of a hierarchy that Instantiate makes.
// The host program calls Step() once a frame; time advances by 1/targetFrameRate a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();

		private static readonly List<Coroutine> coroutines = new List<Coroutine>();

		private static readonly List<(Object target, float time)> pendingDestroys = new List<(Object, float)>();

		private static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

		private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		private static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

		internal static int pendingLevel = -1;

		internal static AsyncOperation pendingAsync;

		// The level names in build order, as the host's build settings list them.
		public static string[] levelNames = new string[0];

		public static int frameCount;

		public static bool quitRequested;

		// Every exception that a message, coroutine or Invoke threw (the engine logs it and goes on).
		public static readonly List<Exception> exceptions = new List<Exception>();

		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray())
			{
				DestroyNow(go);
			}
			roots.Clear();
			coroutines.Clear();
			pendingDestroys.Clear();
			invokes.Clear();
			touching.Clear();
			exceptions.Clear();
			pendingLevel = -1;
			pendingAsync = null;
			frameCount = 0;
			quitRequested = false;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Application.loadedLevel = 0;
			Application.loadedLevelName = levelNames.Length > 0 ? levelNames[0] : string.Empty;
			Random.InitState(12345);
		}

		/// <summary>
		/// Unlike Unity, no FixedUpdate is ever sent, and trigger messages come from CheckTriggers
		/// after LateUpdate rather than from a physics step that runs before Update.
		/// </summary>
		public static void Step()
		{
			frameCount++;
			Time.Advance();
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled)
				{
					mb.started = true;
					object result = Invoke(mb, "Start", null);
					if (result is IEnumerator routine)
					{
						StartCoroutine(mb, routine, null);
					}
				}
			}
			CallAll("Update");
			RunInvokes();
			RunCoroutines();
			CallAll("LateUpdate");
			CheckTriggers();
			GUI.BeginFrame();
			CallAll("OnGUI");
			GUI.EndFrame();
			RunDestroys();
			if (pendingAsync != null && pendingAsync.framesLeft-- <= 0)
			{
				pendingLevel = pendingAsync.level;
				pendingAsync.isDone = true;
				pendingAsync = null;
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevelNow(level);
			}
		}

		// The window gained or lost focus: OnApplicationFocus(bool) to every active behaviour.
		public static void Focus(bool hasFocus)
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.awoken && !mb.destroyed && mb.isActiveAndEnabled)
				{
					Invoke(mb, "OnApplicationFocus", hasFocus);
				}
			}
		}

		public static void LoadLevelNow(int level)
		{
			foreach (GameObject go in roots.ToArray())
			{
				if (!go.keepOnLoad)
				{
					DestroyNow(go);
				}
			}
			Application.loadedLevel = level;
			// A level index beyond the build list still loads here, under its number as the name,
			// whereas Unity logs an error and loads nothing. The level's objects come from a
			// resource under Levels/ rather than from a scene file as in Unity; with no such
			// resource, the scene keeps only the objects marked to survive the load.
			Application.loadedLevelName = level < levelNames.Length ? levelNames[level] : level.ToString();
			GameObject content = Resources.LoadAsset("Levels/" + Application.loadedLevelName);
			if (content != null)
			{
				// The level asset's root holds the level's objects; each becomes a root of the scene
				// before any of them wakes.
				GameObject made = CloneHierarchy(content, new Dictionary<Object, Object>());
				List<GameObject> levelRoots = new List<GameObject>();
				foreach (Transform child in made.transform.children)
				{
					child.parentRef = null;
					levelRoots.Add(child.gameObjectRef);
				}
				roots.AddRange(levelRoots);
				foreach (GameObject root in levelRoots)
				{
					AwakenHierarchy(root);
				}
			}
		}

		private static void CallAll(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled)
				{
					Invoke(mb, message, null);
				}
			}
		}

		internal static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in roots.ToArray())
			{
				CollectBehaviours(go.transform, list);
			}
			return list;
		}

		private static void CollectBehaviours(Transform t, List<MonoBehaviour> list)
		{
			if (!t.gameObjectRef.activeFlag || t.gameObjectRef.destroyed)
			{
				return;
			}
			foreach (Component c in t.gameObjectRef.components)
			{
				if (c is MonoBehaviour mb)
				{
					list.Add(mb);
				}
			}
			foreach (Transform child in t.children)
			{
				CollectBehaviours(child, list);
			}
		}

		internal static IEnumerable<GameObject> AllObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in roots.ToArray())
			{
				CollectObjects(go.transform, list);
			}
			return list;
		}

		private static void CollectObjects(Transform t, List<GameObject> list)
		{
			if (t.gameObjectRef.destroyed)
			{
				return;
			}
			list.Add(t.gameObjectRef);
			foreach (Transform child in t.children)
			{
				CollectObjects(child, list);
			}
		}

		// Objects of a type on active game objects, as FindObjectOfType sees them.
		internal static IEnumerable<Object> FindObjects(Type type)
		{
			foreach (GameObject go in AllObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					yield return go;
				}
				foreach (Component c in go.components.ToArray())
				{
					if (type.IsInstanceOfType(c) && !c.destroyed)
					{
						yield return c;
					}
				}
			}
		}

		// Finds a method by name in the type or its bases (public or not), with no argument or one.
		internal static object Invoke(MonoBehaviour target, string name, object arg)
		{
			MethodInfo method = FindMethod(target.GetType(), name, arg != null);
			if (method == null)
			{
				return null;
			}
			try
			{
				object[] args = method.GetParameters().Length == 0 ? null : new object[] { arg };
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		private static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			(Type, string) key = (type, name + (withArg ? "/1" : "/0"));
			if (methodCache.TryGetValue(key, out MethodInfo cached))
			{
				return cached;
			}
			MethodInfo found = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int count = m.GetParameters().Length;
					if (m.Name == name && (count == (withArg ? 1 : 0) || (withArg && count == 0)))
					{
						if (found == null || count == (withArg ? 1 : 0))
						{
							found = m;
						}
					}
				}
			}
			methodCache[key] = found;
			return found;
		}

		internal static void Report(Exception e)
		{
			exceptions.Add(e);
			Debug.LogError(e.ToString());
		}

		internal static void Awaken(Component component)
		{
			component.EngineAwake();
			if (component is MonoBehaviour mb && !mb.awoken)
			{
				mb.awoken = true;
				Invoke(mb, "Awake", null);
				if (mb.enabled && !mb.destroyed && mb.gameObjectRef.activeInHierarchy)
				{
					Invoke(mb, "OnEnable", null);
				}
			}
		}

		internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
		{
			List<Component> list = new List<Component>();
			CollectComponents(go.transform, list, true);
			foreach (Component c in list)
			{
				if (c.destroyed)
				{
					continue;
				}
				if (nowActive)
				{
					if (c is MonoBehaviour mb && mb.awoken)
					{
						if (mb.enabled && mb.gameObjectRef.activeInHierarchy)
						{
							Invoke(mb, "OnEnable", null);
						}
					}
					else if (c.gameObjectRef.activeInHierarchy)
					{
						Awaken(c);
					}
				}
				else if (c is MonoBehaviour mb && mb.awoken)
				{
					mb.StopAllCoroutines();
					if (mb.enabled)
					{
						Invoke(mb, "OnDisable", null);
					}
				}
			}
		}

		// The components of a hierarchy: the start object and the objects below it that are active.
		private static void CollectComponents(Transform t, List<Component> list, bool first)
		{
			if (!first && !t.gameObjectRef.activeFlag)
			{
				return;
			}
			list.AddRange(t.gameObjectRef.components);
			foreach (Transform child in t.children.ToArray())
			{
				CollectComponents(child, list, false);
			}
		}

		internal static void EnabledChanged(Behaviour behaviour, bool enabled)
		{
			if (behaviour is MonoBehaviour mb && mb.awoken && mb.gameObjectRef.activeInHierarchy)
			{
				Invoke(mb, enabled ? "OnEnable" : "OnDisable", null);
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			pendingDestroys.Add((obj, Time.time + delay));
		}

		private static void RunDestroys()
		{
			foreach ((Object target, float time) entry in pendingDestroys.ToArray())
			{
				if (entry.time <= Time.time + 0.00001f)
				{
					pendingDestroys.Remove(entry);
					if (!Object.IsNull(entry.target))
					{
						DestroyNow(entry.target);
					}
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				// Every behaviour below that has woken hears OnDestroy, inactive ones too.
				List<Component> list = new List<Component>(go.GetComponentsInChildren<Component>(true));
				bool active = go.activeInHierarchy;
				foreach (Component c in list)
				{
					if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
					{
						mb.StopAllCoroutines();
						if (active && mb.enabled && mb.gameObjectRef.activeInHierarchy)
						{
							Invoke(mb, "OnDisable", null);
						}
						Invoke(mb, "OnDestroy", null);
					}
				}
				Transform t = go.transform;
				if (t.parentRef != null)
				{
					t.parentRef.children.Remove(t);
				}
				else
				{
					roots.Remove(go);
				}
				MarkDestroyed(t);
			}
			else if (obj is Component component)
			{
				// Destroying a Transform does nothing here and reports nothing, whereas Unity logs
				// an error telling the caller to destroy the game object instead.
				if (component is Transform)
				{
					return;
				}
				if (component is MonoBehaviour mb && mb.awoken)
				{
					mb.StopAllCoroutines();
					if (mb.isActiveAndEnabled)
					{
						Invoke(mb, "OnDisable", null);
					}
					Invoke(mb, "OnDestroy", null);
				}
				component.gameObjectRef.components.Remove(component);
				component.destroyed = true;
			}
			else
			{
				obj.destroyed = true;
			}
		}

		private static void MarkDestroyed(Transform t)
		{
			t.gameObjectRef.destroyed = true;
			foreach (Component c in t.gameObjectRef.components)
			{
				c.destroyed = true;
			}
			foreach (Transform child in t.children)
			{
				MarkDestroyed(child);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObjectRef.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			owner.coroutines.Add(c);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutine(Coroutine c)
		{
			Finish(c);
		}

		private static void Finish(Coroutine c)
		{
			c.done = true;
			c.owner.coroutines.Remove(c);
			coroutines.Remove(c);
			if (c.child != null && c.child.nested)
			{
				Finish(c.child);
			}
		}

		private static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				bool more;
				try
				{
					more = c.routine.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
					more = false;
				}
				if (c.done)
				{
					return;
				}
				if (!more)
				{
					Finish(c);
					if (c.parent != null && !c.parent.done)
					{
						c.parent.child = null;
						Advance(c.parent);
					}
					return;
				}
				object current = c.routine.Current;
				c.resumeFrame = frameCount + 1;
				c.resumeTime = -1f;
				c.async = null;
				if (current is WaitForSeconds wait)
				{
					c.resumeTime = Time.time + wait.seconds;
				}
				else if (current is AsyncOperation op)
				{
					c.async = op;
				}
				else if (current is Coroutine || current is IEnumerator)
				{
					Coroutine nested = current as Coroutine ?? StartCoroutine(c.owner, (IEnumerator)current, null);
					if (nested == null || nested.done)
					{
						continue;
					}
					nested.nested |= current is IEnumerator;
					nested.parent = c;
					c.child = nested;
				}
				return;
			}
		}

		private static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.child != null || c.owner.destroyed || !c.owner.gameObjectRef.activeInHierarchy)
				{
					continue;
				}
				if (frameCount < c.resumeFrame || (c.resumeTime >= 0f && Time.time < c.resumeTime - 0.00001f) || (c.async != null && !c.async.isDone))
				{
					continue;
				}
				Advance(c);
			}
		}

		internal static void ScheduleInvoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add((owner, method, Time.time + delay));
		}

		private static void RunInvokes()
		{
			foreach ((MonoBehaviour owner, string method, float time) entry in invokes.ToArray())
			{
				if (entry.time <= Time.time + 0.00001f)
				{
					invokes.Remove(entry);
					if (!entry.owner.destroyed && entry.owner.gameObjectRef.activeInHierarchy)
					{
						Invoke(entry.owner, entry.method, null);
					}
				}
			}
		}

		private static void CheckTriggers()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in AllObjects())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components)
					{
						if (c is Collider col && col.enabled && !col.destroyed)
						{
							colliders.Add(col);
						}
					}
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					// Only the boxes' overlap and the isTrigger flag decide here; no Rigidbody is
					// needed, whereas Unity sends trigger messages only when one of the pair
					// carries a Rigidbody or a CharacterController.
					if ((a.isTrigger || b.isTrigger) && a.gameObjectRef != b.gameObjectRef && a.WorldBounds().Intersects(b.WorldBounds()))
					{
						now.Add(touching.Contains((b, a)) ? (b, a) : (a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) pair in now)
			{
				string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
				SendTrigger(pair.a, pair.b, message);
			}
			foreach ((Collider a, Collider b) pair in touching)
			{
				if (!now.Contains(pair) && colliders.Contains(pair.a) && colliders.Contains(pair.b))
				{
					SendTrigger(pair.a, pair.b, "OnTriggerExit");
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		private static void SendTrigger(Collider a, Collider b, string message)
		{
			foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
			{
				if (self.destroyed || other.destroyed)
				{
					continue;
				}
				foreach (Component c in self.gameObjectRef.components.ToArray())
				{
					if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
					{
						Invoke(mb, message, other);
					}
				}
			}
		}

		// Instantiate: clones a hierarchy; fields that point inside the original point into the clone.
		internal static Object Clone(Object original, Transform parent)
		{
			if (Object.IsNull(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneHierarchy(original as GameObject ?? ((Component)original).gameObjectRef, map);
			copy.name += "(Clone)";
			if (parent != null)
			{
				copy.transform.SetParent(parent, false);
			}
			else
			{
				roots.Add(copy);
			}
			AwakenHierarchy(copy);
			return map[original];
		}

		private static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = CloneObjects(source.transform, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component from && !(from is Transform))
				{
					CopyFields(from, pair.Value, map);
				}
			}
			return copy;
		}

		private static void AwakenHierarchy(GameObject go)
		{
			if (go.activeInHierarchy)
			{
				List<Component> list = new List<Component>();
				CollectComponents(go.transform, list, true);
				foreach (Component c in list)
				{
					if (c.gameObjectRef.activeInHierarchy && !c.destroyed)
					{
						Awaken(c);
					}
				}
			}
		}

		private static GameObject CloneObjects(Transform source, Dictionary<Object, Object> map)
		{
			GameObject from = source.gameObjectRef;
			GameObject to = new GameObject(from.name, true);
			to.isTemplate = false;
			to.tag = from.tag;
			to.layer = from.layer;
			to.activeFlag = from.activeFlag;
			map[from] = to;
			Transform t = to.transform;
			t.localPosition = source.localPosition;
			t.localRotation = source.localRotation;
			t.localScale = source.localScale;
			map[source] = t;
			foreach (Component c in from.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.gameObjectRef = to;
				if (c is Behaviour b && !b.enabled)
				{
					((Behaviour)made).SetEnabledSilently(false);
				}
				to.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.children)
			{
				GameObject childCopy = CloneObjects(child, map);
				childCopy.transform.parentRef = t;
				t.children.Add(childCopy.transform);
			}
			return to;
		}

		// Copies the fields that the engine serializes: public ones and those marked [SerializeField].
		internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo field in SerializedFields(from.GetType()))
			{
				field.SetValue(to, CloneValue(field.GetValue(from), map));
			}
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(field.FieldType))
					{
						continue;
					}
					if (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
					{
						yield return field;
					}
				}
			}
		}

		private static object CloneValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null)
			{
				return null;
			}
			if (value is Object obj)
			{
				return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
			}
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType)
			{
				return value;
			}
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(CloneValue(array.GetValue(i), map), i);
				}
				return copy;
			}
			if (value is IList list && type.IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in list)
				{
					copy.Add(CloneValue(item, map));
				}
				return copy;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					field.SetValue(copy, CloneValue(field.GetValue(value), map));
				}
				return copy;
			}
			// Any other reference value, such as a class without [Serializable] or a dictionary,
			// is handed over as is, so the original and the clone share one object. Unity does not
			// serialize such fields, so its clone keeps whatever its own constructor set there.
			return value;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;

		internal IEnumerator routine;

		internal string methodName;

		internal bool done;

		internal int resumeFrame;

		internal float resumeTime = -1f;

		internal AsyncOperation async;

		internal Coroutine parent;

		internal Coroutine child;

		// Started by a bare "yield return IEnumerator": it ends with the coroutine that waits on it.
		internal bool nested;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int level;

		internal int framesLeft;

		public bool isDone;
	}
}
