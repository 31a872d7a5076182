// Stands in for Unity's UnityEngine API: the engine's own player loop (Unity's native side), driven by the host.
//
// Host entry (UnityEngine.Engine):
//   Engine.SetDataDirectory(dir)  data directory; Application.persistentDataPath/streamingAssetsPath/dataPath/
//                                 temporaryCachePath are folders under it (persistent, StreamingAssets, Data, Cache).
//                                 Set it before the game first reads the paths (AppDefine keeps them in statics).
//   Engine.ResourcesRoot          folder Resources.Load reads (default: Path.Combine(AppContext.BaseDirectory, "Resources")).
//   Engine.Tick() / Tick(delta)   runs one frame: advances Time by delta (default 1/Application.targetFrameRate,
//                                 1/30 when unset), then Start (for behaviours not yet started), Update, Invoke
//                                 callbacks, coroutines, LateUpdate, WaitForEndOfFrame coroutines, a pending
//                                 Application.LoadLevel (objects not kept by DontDestroyOnLoad are destroyed),
//                                 and the Destroy calls of the frame (OnDisable/OnDestroy).
//   Engine.LevelLoaded            raised after Application.LoadLevel has taken effect, for the host to add that level's objects.
//   Engine.IsQuitting             true once Application.Quit was called (the frame's end sends OnApplicationQuit).
//   Engine.Quit()                 what Unity does when the application exits: OnApplicationQuit to every behaviour.
//   Engine.ResetAll()             forgets every object (marked destroyed, no messages), coroutine, invoke, the time,
//                                 the quit flag, the loaded resources, PlayerPrefs cache and log callbacks.
// Unity's messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit, and
// SendMessage targets) are found by name through reflection, public or not, declared or inherited. An exception
// in one is logged (Debug.LogException) and the loop goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		sealed class InvokeEntry
		{
			public MonoBehaviour owner;
			public string methodName;
			public float time;
			public float repeat;
			public int frame;
		}

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Behaviour> s_behaviours = new List<Behaviour>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static readonly List<Object> s_pendingDestroy = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> s_delayedDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly HashSet<Behaviour> s_started = new HashSet<Behaviour>(ReferenceEqualityComparer.Instance);
		static string s_pendingLevel;

		/// <summary>The host's part of a level: levels aren't written, so the host adds the scene objects the code expects.</summary>
		public static event Action<string> LevelLoaded;
		static bool s_quitRequested;
		static bool s_quitDone;
		static string s_dataDirectory;
		static string s_resourcesRoot;
		internal static Stopwatch s_clock = Stopwatch.StartNew();

		// ---- host entry ----

		public static void SetDataDirectory(string directory)
		{
			s_dataDirectory = Path.GetFullPath(directory);
			Directory.CreateDirectory(s_dataDirectory);
			PlayerPrefs.Forget();
		}

		public static string DataDirectory
		{
			get
			{
				if (s_dataDirectory == null)
				{
					SetDataDirectory(Path.Combine(AppContext.BaseDirectory, "UserData"));
				}
				return s_dataDirectory;
			}
		}

		internal static string DataFolder(string name)
		{
			string path = Path.Combine(DataDirectory, name);
			Directory.CreateDirectory(path);
			return path;
		}

		public static string ResourcesRoot
		{
			get { return s_resourcesRoot ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
			set { s_resourcesRoot = value; Resources.Forget(); }
		}

		public static bool IsQuitting
		{
			get { return s_quitRequested; }
		}

		public static void Tick()
		{
			int rate = Application.targetFrameRate;
			Tick(rate > 0 ? 1f / rate : 1f / 30f);
		}

		public static void Tick(float deltaTime)
		{
			Time.Advance(deltaTime);

			// No FixedUpdate message is sent in this frame loop, unlike Unity, which runs
			// FixedUpdate on its fixed physics timestep.
			RunStarts();
			foreach (Behaviour b in s_behaviours.ToArray())
			{
				if (IsLive(b) && s_started.Contains(b))
				{
					Call(b, "Update");
				}
			}
			RunInvokes();
			RunCoroutines(false);
			RunStarts();
			foreach (Behaviour b in s_behaviours.ToArray())
			{
				if (IsLive(b) && s_started.Contains(b))
				{
					Call(b, "LateUpdate");
				}
			}
			RunCoroutines(true);

			if (s_pendingLevel != null)
			{
				string level = s_pendingLevel;
				s_pendingLevel = null;
				// Objects spawned from OnDestroy while the scene closes are cleaned up with it, as Unity does
				// ("Some objects were not cleaned up when closing the scene").
				for (bool closing = true; closing; )
				{
					closing = false;
					foreach (GameObject go in s_objects.ToArray())
					{
						if (!go.m_destroyed && (object)go.transform.m_parent == null && !go.m_dontDestroyOnLoad)
						{
							DestroyNow(go);
							closing = true;
						}
					}
				}
				if (LevelLoaded != null)
				{
					LevelLoaded(level);
				}
			}

			for (int i = 0; i < s_delayedDestroy.Count; i++)
			{
				if (s_delayedDestroy[i].Value <= Time.time)
				{
					if (!s_pendingDestroy.Contains(s_delayedDestroy[i].Key))
					{
						s_pendingDestroy.Add(s_delayedDestroy[i].Key);
					}
					s_delayedDestroy.RemoveAt(i--);
				}
			}
			while (s_pendingDestroy.Count > 0)
			{
				Object o = s_pendingDestroy[0];
				s_pendingDestroy.RemoveAt(0);
				DestroyNow(o);
			}

			s_objects.RemoveAll(go => go.m_destroyed);
			s_behaviours.RemoveAll(b => b.m_destroyed);
			s_started.RemoveWhere(b => b.m_destroyed);

			if (s_quitRequested)
			{
				Quit();
			}
		}

		/// <summary>
		/// Only OnApplicationQuit is sent here and nothing is destroyed; in Unity, as the
		/// application exits, the scene's behaviours then also get OnDisable and OnDestroy.
		/// </summary>
		public static void Quit()
		{
			s_quitRequested = true;
			if (s_quitDone)
			{
				return;
			}
			s_quitDone = true;
			foreach (Behaviour b in s_behaviours.ToArray())
			{
				if (IsLive(b))
				{
					Call(b, "OnApplicationQuit");
				}
			}
		}

		public static void ResetAll()
		{
			foreach (GameObject go in s_objects)
			{
				go.m_destroyed = true;
				foreach (Component c in go.m_components)
				{
					c.m_destroyed = true;
				}
			}
			s_objects.Clear();
			s_behaviours.Clear();
			s_started.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			s_pendingDestroy.Clear();
			s_delayedDestroy.Clear();
			s_pendingLevel = null;
			s_quitRequested = false;
			s_quitDone = false;
			Time.Reset();
			Resources.Forget();
			PlayerPrefs.Forget();
			Application.ResetState();
		}

		// ---- registry ----

		internal static void RegisterGameObject(GameObject go)
		{
			s_objects.Add(go);
		}

		internal static void RegisterComponent(Component c)
		{
			Behaviour b = c as Behaviour;
			if ((object)b != null)
			{
				s_behaviours.Add(b);
			}
		}

		/// <summary>The scene's objects in creation order (callers must not create or destroy while iterating).</summary>
		internal static List<GameObject> SceneObjects
		{
			get { return s_objects; }
		}

		internal static void LoadLevel(string name)
		{
			s_pendingLevel = name;
		}

		internal static void RequestQuit()
		{
			s_quitRequested = true;
		}

		static bool IsLive(Behaviour b)
		{
			return !b.m_destroyed && b.m_enabled && b.m_gameObject.activeInHierarchy;
		}

		// ---- activation ----

		/// <summary>go became active in the hierarchy: Awake/OnEnable for what is now active under it.</summary>
		internal static void Activate(GameObject go)
		{
			if (go.m_destroyed || go.m_isAsset || !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.m_components.ToArray())
			{
				if (!c.m_destroyed && go.activeInHierarchy)
				{
					Wake(c);
				}
			}
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				if (child.m_gameObject.m_activeSelf)
				{
					Activate(child.m_gameObject);
				}
			}
		}

		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if ((object)b == null)
			{
				return;
			}
			if (!b.m_awoken)
			{
				b.m_awoken = true;
				Call(b, "Awake");
			}
			if (b.m_enabled && !b.m_onEnabled && !b.m_destroyed && b.m_gameObject.activeInHierarchy)
			{
				b.m_onEnabled = true;
				Call(b, "OnEnable");
			}
		}

		/// <summary>go became inactive in the hierarchy: OnDisable, and its coroutines stop.</summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if ((object)b != null)
				{
					Disable(b);
					MonoBehaviour mb = b as MonoBehaviour;
					if ((object)mb != null)
					{
						StopCoroutines(mb, x => true);
					}
				}
			}
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				if (child.m_gameObject.m_activeSelf)
				{
					Deactivate(child.m_gameObject);
				}
			}
		}

		internal static void Disable(Behaviour b)
		{
			if (b.m_onEnabled)
			{
				b.m_onEnabled = false;
				Call(b, "OnDisable");
			}
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (t > 0f)
			{
				s_delayedDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			}
			else if (!s_pendingDestroy.Contains(obj))
			{
				s_pendingDestroy.Add(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if ((object)go != null)
			{
				if (!go.m_isAsset && go.activeInHierarchy)
				{
					Deactivate(go);
				}
				Transform parent = go.transform.m_parent;
				DestroyTree(go);
				if ((object)parent != null)
				{
					parent.m_children.Remove(go.transform);
				}
			}
			else if ((object)c != null)
			{
				if (c is Transform)
				{
					Debug.LogError("Destroying the transform component is not allowed.");
					return;
				}
				Behaviour b = c as Behaviour;
				if ((object)b != null)
				{
					Disable(b);
					if (b.m_awoken)
					{
						Call(b, "OnDestroy");
					}
					if (b is MonoBehaviour)
					{
						StopCoroutines((MonoBehaviour)b, x => true);
						CancelInvoke((MonoBehaviour)b, null);
					}
				}
				c.m_destroyed = true;
				c.m_gameObject.m_components.Remove(c);
			}
			else
			{
				obj.m_destroyed = true;
			}
		}

		static void DestroyTree(GameObject go)
		{
			if (go.m_destroyed)
			{
				return;
			}
			go.m_destroyed = true;
			foreach (Component c in go.m_components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if ((object)b != null && b.m_awoken && !go.m_isAsset)
				{
					Call(b, "OnDestroy");
				}
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null)
				{
					StopCoroutines(mb, x => true);
					CancelInvoke(mb, null);
				}
				c.m_destroyed = true;
			}
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				DestroyTree(child.m_gameObject);
			}
		}

		// ---- messages ----

		/// <summary>The method of that name on type (or a base), public or not, with that many parameters (or -1: 0 or 1).</summary>
		internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
		{
			(Type, string, int) key = (type, name, parameterCount);
			MethodInfo found;
			if (s_methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
					{
						continue;
					}
					int n = m.GetParameters().Length;
					if (n == parameterCount || (parameterCount < 0 && n <= 1))
					{
						if (found == null || (parameterCount < 0 && n == 1))
						{
							found = m;
						}
					}
				}
				if (found != null)
				{
					break;
				}
			}
			s_methods[key] = found;
			return found;
		}

		static object Invoke(Object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		static void Call(Behaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name, 0);
			if (m == null)
			{
				return;
			}
			object result = Invoke(b, m, null);
			IEnumerator routine = result as IEnumerator;
			if (routine != null && name == "Start" && b is MonoBehaviour)
			{
				StartCoroutine((MonoBehaviour)b, routine, null);
			}
		}

		internal static bool SendMessageTo(MonoBehaviour target, string methodName, object value)
		{
			if (!target.m_gameObject.activeInHierarchy)
			{
				return false;
			}
			MethodInfo m = FindMethod(target.GetType(), methodName, -1);
			if (m == null)
			{
				return false;
			}
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
			Invoke(target, m, args);
			return true;
		}

		static void RunStarts()
		{
			for (int i = 0; i < s_behaviours.Count; i++)
			{
				Behaviour b = s_behaviours[i];
				if (b is MonoBehaviour && !s_started.Contains(b) && IsLive(b) && !b.m_gameObject.m_isAsset)
				{
					s_started.Add(b);
					Call(b, "Start");
				}
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				return null;
			}
			if (owner.m_destroyed || !owner.m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_owner = owner;
			c.m_routine = routine;
			c.m_methodName = methodName;
			c.m_stack.Push(routine);
			s_coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			for (int i = 0; i < s_coroutines.Count; i++)
			{
				Coroutine c = s_coroutines[i];
				if ((object)c.m_owner == (object)owner && match(c))
				{
					c.m_done = true;
					s_coroutines.RemoveAt(i--);
				}
			}
		}

		static void Step(Coroutine c)
		{
			while (!c.m_done)
			{
				if (c.m_stack.Count == 0)
				{
					c.m_done = true;
					s_coroutines.Remove(c);
					return;
				}
				IEnumerator top = c.m_stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					c.m_done = true;
					s_coroutines.Remove(c);
					return;
				}
				if (c.m_done)
				{
					return;
				}
				if (!moved)
				{
					c.m_stack.Pop();
					continue;
				}
				object current = top.Current;
				IEnumerator nested = current as IEnumerator;
				if (nested != null)
				{
					c.m_stack.Push(nested);
					continue;
				}
				c.m_wait = current;
				c.m_waitFrame = Time.frameCount;
				WaitForSeconds seconds = current as WaitForSeconds;
				if (seconds != null)
				{
					c.m_waitUntil = Time.time + seconds.m_seconds;
				}
				return;
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			object wait = c.m_wait;
			if (wait is WaitForEndOfFrame)
			{
				return endOfFrame;
			}
			if (endOfFrame)
			{
				return false;
			}
			if (wait is WaitForSeconds)
			{
				return Time.time >= c.m_waitUntil && Time.frameCount > c.m_waitFrame;
			}
			if (wait is WWW)
			{
				return ((WWW)wait).isDone;
			}
			if (wait is AsyncOperation)
			{
				return ((AsyncOperation)wait).isDone;
			}
			if (wait is Coroutine)
			{
				return ((Coroutine)wait).m_done;
			}
			return Time.frameCount > c.m_waitFrame;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_coroutines.ToArray())
			{
				if (c.m_done)
				{
					continue;
				}
				if (c.m_owner.m_destroyed || !c.m_owner.m_gameObject.activeInHierarchy)
				{
					c.m_done = true;
					s_coroutines.Remove(c);
					continue;
				}
				if (Ready(c, endOfFrame))
				{
					Step(c);
				}
			}
		}

		// ---- invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay, float repeat)
		{
			InvokeEntry e = new InvokeEntry();
			e.owner = owner;
			e.methodName = methodName;
			e.time = Time.time + delay;
			e.repeat = repeat;
			e.frame = -1;
			s_invokes.Add(e);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			s_invokes.RemoveAll(e => (object)e.owner == (object)owner && (methodName == null || e.methodName == methodName));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string methodName)
		{
			return s_invokes.Exists(e => (object)e.owner == (object)owner && (methodName == null || e.methodName == methodName));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_invokes.ToArray())
			{
				if (!s_invokes.Contains(e))
				{
					continue;
				}
				if (e.owner.m_destroyed)
				{
					s_invokes.Remove(e);
					continue;
				}
				if (Time.time < e.time || e.frame == Time.frameCount)
				{
					continue;
				}
				e.frame = Time.frameCount;
				if (e.repeat < 0f)
				{
					s_invokes.Remove(e);
				}
				else
				{
					e.time += e.repeat;
				}
				MethodInfo m = FindMethod(e.owner.GetType(), e.methodName, 0);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.methodName + " couldn't be called.");
					continue;
				}
				Invoke(e.owner, m, null);
			}
		}
	}
}
