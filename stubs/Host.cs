// Stand-in for the Unity player loop: one static world of objects, scenes and prefabs registered by the host,
// the life cycle (Awake, OnEnable, Start, FixedUpdate, triggers, Update, Invoke, coroutines, LateUpdate,
// destruction, scene load), and the host's side: stepping frames, input for the next frame, output lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 30f;
		public static Action<string> Output = Console.WriteLine;
		public static bool quit;

		static List<GameObject> s_Objects = new List<GameObject>();
		static List<GameObject> s_Building = new List<GameObject>();
		static int s_Loading;
		static bool s_MakingPrefab;
		static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
		internal static string s_PendingScene, s_ActiveScene = "";
		static List<Tuple<Component, float, Action>> s_Later = new List<Tuple<Component, float, Action>>();
		static List<Object> s_ToDestroy = new List<Object>();
		static HashSet<Tuple<BoxCollider, BoxCollider>> s_Touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();
		static Dictionary<Tuple<Type, string>, MethodInfo> s_Methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		internal static List<Action> s_NextFrame = new List<Action>();
		internal static int s_Frame;

		public static void Write(string line) { Output(line); }

		// ---- host API
		public static void Scene(string name, Action build) { s_Scenes[name] = build; }

		public static GameObject Prefab(string path, Func<GameObject> build)
		{
			s_MakingPrefab = true;
			GameObject go;
			try { go = build(); }
			finally { s_MakingPrefab = false; }
			if (path != null) s_Prefabs[path] = go;
			return go;
		}

		public static void Reset()
		{
			foreach (GameObject go in s_Objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
			}
			s_Objects.Clear(); s_Building.Clear(); s_Later.Clear(); s_ToDestroy.Clear(); s_Touching.Clear(); s_NextFrame.Clear();
			s_Scenes.Clear(); s_Prefabs.Clear();
			s_Loading = 0; s_Frame = 0; s_PendingScene = null; s_ActiveScene = ""; quit = false;
			Time.time = 0;
			Input.Reset();
			Application.Reset();
			Screen.width = 1024; Screen.height = 768;
			Random.InitState(0);
			RenderSettings.ambientLight = Color.black;
			com.unity3d.player.UnityPlayer.Reset();
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject go in s_Objects.Where(g => g.transform.parent == null && !g.m_Kept).ToArray())
				DestroyNow(go);
			Action build;
			if (!s_Scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded");
				return;
			}
			s_ActiveScene = name;
			Build(build);
			Write("[scene] " + name);
		}

		public static void Run(float seconds)
		{
			for (int i = Mathf.RoundToInt(seconds / FrameTime); i > 0 && !quit; i--) Step();
		}

		public static void Step()
		{
			s_Frame++;
			Time.time += FrameTime;
			Action[] posted = s_NextFrame.ToArray();
			s_NextFrame.Clear();
			foreach (Action a in posted) a();
			for (bool any = true; any; )
			{
				any = false;
				foreach (MonoBehaviour b in Behaviours())
					if (!b.m_Started && b.m_Awoken && !b.m_Destroyed && b.isActiveAndEnabled)
					{
						b.m_Started = any = true;
						Call(b, "Start", null);
					}
			}
			// FixedUpdate runs exactly once per frame with a fixed 1/30 s step. Unity runs it on
			// its own fixed timestep, which can be zero or several times per frame.
			Each("FixedUpdate");
			Triggers();
			Each("Update");
			foreach (Tuple<Component, float, Action> later in s_Later.Where(l => l.Item2 <= Time.time + 1e-4f).OrderBy(l => l.Item2).ToArray())
			{
				s_Later.Remove(later);
				if (later.Item1) later.Item3();
			}
			foreach (Animator animator in s_Objects.ToArray().SelectMany(go => go.m_Components.OfType<Animator>()).ToArray())
				if (animator.isActiveAndEnabled) animator.WritePose();
			Each("LateUpdate");
			while (s_ToDestroy.Count > 0)
			{
				Object[] doomed = s_ToDestroy.ToArray();
				s_ToDestroy.Clear();
				foreach (Object o in doomed) DestroyNow(o);
			}
			if (s_PendingScene != null)
			{
				string scene = s_PendingScene;
				s_PendingScene = null;
				LoadScene(scene);
			}
			Input.EndFrame();
		}

		public static void SetMouse(Vector3 position, bool held) { Input.s_Next.mouse = position; Input.s_Next.held = held; }
		public static void PressKey(KeyCode key) { Input.s_Next.keys.Add(key); }
		public static void PressButton(string button) { Input.s_Next.buttons.Add(button); }
		public static void SetTouches(params Touch[] touches) { Input.s_Next.touches = touches; }

		// An object by name, else the object of a component by type name; active objects first.
		public static GameObject Find(string name)
		{
			// Unlike Unity's GameObject.Find, which matches active objects by name only, this also
			// returns inactive objects and falls back to a component's type name.
			GameObject[] all = s_Objects.OrderBy(go => !go.activeInHierarchy).ToArray();
			return all.FirstOrDefault(go => go.name == name) ?? all.FirstOrDefault(go => go.m_Components.Any(c => c.GetType().Name == name));
		}

		// ---- world
		internal static GameObject[] Objects() { return s_Objects.ToArray(); }

		internal static GameObject Root(Object o)
		{
			Transform t = o is GameObject ? ((GameObject)o).transform : ((Component)o).transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return s_Objects.ToArray().SelectMany(go => go.m_Components.ToArray()).OfType<MonoBehaviour>();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.m_Started && !b.m_Destroyed && b.isActiveAndEnabled) Call(b, message, null);
		}

		internal static void Created(GameObject go)
		{
			if (s_MakingPrefab) { go.m_IsPrefab = true; return; }
			s_Objects.Add(go);
			if (s_Loading > 0) s_Building.Add(go);
		}

		internal static void Added(Component c)
		{
			if (s_Loading == 0 && c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				Call(c, "Awake", null);
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.m_Enabled && !b.m_OnEnabled && !b.m_Destroyed && b.gameObject.activeInHierarchy)
			{
				b.m_OnEnabled = true;
				Call(b, "OnEnable", null);
			}
		}

		static void Build(Action build)
		{
			s_Loading++;
			try { build(); }
			finally { s_Loading--; }
			if (s_Loading > 0) return;
			GameObject[] built = s_Building.ToArray();
			s_Building.Clear();
			foreach (GameObject go in built)
				foreach (Component c in go.m_Components.ToArray())
					if (go.activeInHierarchy) Wake(c);
		}

		internal static void Activate(GameObject go)
		{
			if (s_Loading > 0 || !go.activeInHierarchy) return;
			foreach (Component c in go.m_Components.ToArray())
				if (go.activeInHierarchy) Wake(c);
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.gameObject.m_ActiveSelf) Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.m_Components.ToArray())
				Disable(c);
			foreach (Transform child in go.transform.m_Children.ToArray())
				Deactivate(child.gameObject);
		}

		static void Disable(Component c)
		{
			if (!c.m_OnEnabled) return;
			c.m_OnEnabled = false;
			Call(c, "OnDisable", null);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (s_Loading > 0 || !b.m_Awoken || !b.gameObject.activeInHierarchy) return;
			if (b.m_Enabled) Wake(b);
			else Disable(b);
		}

		internal static void Destroy(Object o)
		{
			if (o && !s_ToDestroy.Contains(o)) s_ToDestroy.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				Disable(c);
				if (c.m_Awoken) Call(c, "OnDestroy", null);
				c.m_Destroyed = true;
				c.gameObject.m_Components.Remove(c);
				return;
			}
			Deactivate(go);
			Kill(go);
			if (go.transform.parent != null) go.transform.parent.m_Children.Remove(go.transform);
		}

		static void Kill(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Awoken) Call(c, "OnDestroy", null);
				c.m_Destroyed = true;
			}
			go.m_Destroyed = true;
			s_Objects.Remove(go);
			foreach (Transform child in go.transform.m_Children.ToArray()) Kill(child.gameObject);
		}

		internal static void Later(Component owner, float delay, Action action)
		{
			s_Later.Add(Tuple.Create(owner, Time.time + delay, action));
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			// Here only destruction of the owner ends a coroutine. Unity also stops it when the
			// owner's GameObject is deactivated.
			if (!owner || !routine.MoveNext()) return;
			// Any yield other than WaitForSeconds resumes on the next frame, so yielding a nested
			// coroutine does not wait for it to finish, as it would in Unity.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Later(owner, wait != null ? wait.m_Seconds : 0.001f, () => Resume(owner, routine));
		}

		// ---- messages
		internal static bool Call(Component c, string name, object arg)
		{
			if (c.m_Destroyed || !(c is MonoBehaviour)) return false;
			Tuple<Type, string> key = Tuple.Create(c.GetType(), name);
			MethodInfo m;
			if (!s_Methods.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
				s_Methods[key] = m;
			}
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				m.Invoke(c, ps.Length == 0 ? null : new object[] { Convert(arg, ps[0].ParameterType) });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + c.GetType().Name + "." + name + ")");
			}
			return true;
		}

		static object Convert(object arg, Type type)
		{
			if (arg == null || type.IsInstanceOfType(arg)) return arg == null && type.IsValueType ? Activator.CreateInstance(type) : arg;
			if (type.IsEnum) return Enum.Parse(type, arg.ToString());
			return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		}

		// ---- prefabs and copies
		internal static Object Instantiate(Object original)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CopyTree(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			});
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.m_ActiveSelf = source.m_ActiveSelf;
			go.layer = source.layer;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null)
			{
				go.transform.m_Parent = parent;
				parent.m_Children.Add(go.transform);
			}
			foreach (Component c in source.m_Components.Where(c => !(c is Transform)))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = go;
				go.m_Components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.m_Children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).m_Enabled = ((Behaviour)from).m_Enabled;
			// Copies every public field of the type and its bases down to MonoBehaviour, including
			// fields marked NonSerialized, and skips private SerializeField fields. Arrays are
			// cloned, but lists stay shared with the original, whereas Unity copies serialized
			// fields deeply.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out mapped) ? mapped : o;
			Array array = value as Array;
			if (array == null) return value;
			array = (Array)array.Clone();
			for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
			return array;
		}

		// ---- trigger overlaps
		static void Triggers()
		{
			// A trigger fires between any two overlapping enabled boxes when either is a trigger,
			// with no Rigidbody needed, and other collider types never fire. Unity needs a
			// Rigidbody on one side.
			BoxCollider[] boxes = s_Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<BoxCollider>()).Where(b => b.enabled).ToArray();
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j]))
						now.Add(Tuple.Create(boxes[i], boxes[j]));
			foreach (Tuple<BoxCollider, BoxCollider> pair in now)
				Touch(pair, s_Touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (Tuple<BoxCollider, BoxCollider> pair in s_Touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2) Touch(pair, "OnTriggerExit");
			s_Touching = now;
		}

		static void Touch(Tuple<BoxCollider, BoxCollider> pair, string message)
		{
			foreach (Component c in pair.Item1.gameObject.m_Components.ToArray()) Call(c, message, pair.Item2);
			foreach (Component c in pair.Item2.gameObject.m_Components.ToArray()) Call(c, message, pair.Item1);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Write("ERROR: " + message); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Host.FrameTime; } }
		public static float unscaledDeltaTime { get { return Host.FrameTime; } }
		public static float time { get; internal set; }
	}

	public enum KeyCode { Escape, JoystickButton0, JoystickButton14, JoystickButton15 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		internal class State
		{
			public Vector3 mouse;
			public bool held;
			public HashSet<KeyCode> keys = new HashSet<KeyCode>();
			public HashSet<string> buttons = new HashSet<string>();
			public Touch[] touches = new Touch[0];
		}
		internal static State s_Next = new State();
		static bool s_WasHeld;

		internal static void Reset() { s_Next = new State(); s_WasHeld = false; }

		internal static void EndFrame()
		{
			s_WasHeld = s_Next.held;
			s_Next.keys.Clear();
			s_Next.buttons.Clear();
			s_Next.touches = new Touch[0];
		}

		public static bool mousePresent { get { return true; } }
		public static Vector3 mousePosition { get { return s_Next.mouse; } }
		/// <summary>
		/// Only button 0 can be held in this stub. Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && s_Next.held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Next.held && !s_WasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !s_Next.held && s_WasHeld; }
		public static bool GetKeyDown(KeyCode key) { return s_Next.keys.Contains(key); }
		public static bool GetButtonDown(string button) { return s_Next.buttons.Contains(button); }
		public static int touchCount { get { return s_Next.touches.Length; } }
		public static Touch GetTouch(int index) { return s_Next.touches[index]; }
	}

	public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; }
		public static int targetFrameRate { get; set; }
		public static string dataPath { get; set; }
		public static string persistentDataPath { get; set; }

		internal static void Reset()
		{
			platform = RuntimePlatform.LinuxPlayer;
			targetFrameRate = -1;
			dataPath = Path.GetFullPath("Assets");
			persistentDataPath = Path.GetFullPath("persistent");
		}

		static Application() { Reset(); }

		public static void Quit()
		{
			Host.Write("[quit]");
			Host.quit = true;
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	public static class PlayerPrefs
	{
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Load()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath))
					if (line.IndexOf('=') > 0) prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			return prefs;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			return Load().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value.ToString();
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			GameObject prefab;
			// The type argument is ignored: only prefabs registered through Host.Prefab are found,
			// and they come back as GameObjects.
			return Host.s_Prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string name) { Host.s_PendingScene = name; }
		public static Scene GetActiveScene() { return new Scene { name = Host.s_ActiveScene }; }
	}
}
