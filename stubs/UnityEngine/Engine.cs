// Stand-in for the Unity engine: the frame loop, messages, coroutines, levels, time, input, prefs and web requests.
// The host's part (example/) registers the levels, sets the input and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<(string name, Action build)> levels = new List<(string, Action)>();
		internal static object pendingLevel;
		internal static int loadedLevel = -1;
		/// <summary>How many levels were loaded since the start.</summary>
		public static int Loads;
		/// <summary>What print wrote since the host last read it.</summary>
		public static List<string> output = new List<string>();

		/// <summary>The focused text field takes this text.</summary>
		public static void Type(string text) { GUI.typed = text; }
		public static void Level(string name, Action build) { levels.Add((name, build)); }
		public static string LevelName { get { return loadedLevel < 0 ? "" : levels[loadedLevel].name; } }

		/// <summary>Takes a hierarchy out of the scene: a prefab, never updated, found by no search.</summary>
		public static GameObject Asset(GameObject go)
		{
			foreach (var t in Tree(go.transform)) objects.Remove(t.gameObject);
			return go;
		}

		/// <summary>Clears everything (a new run of the game) and loads the level.</summary>
		public static void Start(object level)
		{
			foreach (var g in objects.ToArray()) Kill(g);
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); output.Clear();
			Time.Reset(); Input.Reset(); GUI.Reset(); Network.Reset();
			pendingLevel = level;
			LoadPending();
		}

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && g.active).ToArray(); }
		internal static IEnumerable<Transform> Tree(Transform t) { return new[] { t }.Concat(t.children.ToArray().SelectMany(Tree)); }
		internal static bool IsA(Type t, string name) { for (; t != null; t = t.BaseType) if (t.Name == name) return true; return false; }

		static IEnumerable<MonoBehaviour> Behaviours(bool started)
		{
			return SceneObjects().Where(g => g.awake).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.started == started).ToList();
		}
		static void Each(string message, bool started = true)
		{
			foreach (var b in Behaviours(started))
				if (!b.destroyed && b.enabled && !b.gameObject.destroyed) { if (!started) b.started = true; Call(b, message, null); }
		}

		/// <summary>Calls a message on a behaviour if it has it; a handler that returns IEnumerator runs as a coroutine.</summary>
		internal static void Call(MonoBehaviour b, string name, object arg)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			if (m == null) return;
			try
			{
				object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (r is IEnumerator e) StartCoroutine(b, e);
			}
			catch (TargetInvocationException ex) { output.Add("Exception: " + ex.InnerException.Message + " in " + b.GetType().Name + "." + name); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			return c;
		}
		static void Step(Coroutine c)
		{
			c.frame = Time.frameCount;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception ex) { output.Add("Exception: " + ex.Message + " in " + c.owner.GetType().Name); more = false; }
			coroutines.Remove(c);
			if (!more) return;
			c.waiting = c.routine.Current;
			if (c.waiting is WaitForSeconds w) c.waiting = Time.time + w.seconds;
			coroutines.Add(c);
		}
		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToArray())
			{
				if (c.owner.destroyed || c.owner.gameObject.destroyed) { coroutines.Remove(c); continue; }
				if (c.frame == Time.frameCount) continue;
				if (c.waiting is float t && Time.time < t - 0.0001f) continue;
				Step(c);
			}
		}

		internal static void Awake(IEnumerable<GameObject> created)
		{
			foreach (var g in created.ToArray())
			{
				if (g.awake) continue;
				g.awake = true;
				foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) { Call(b, "Awake", null); Call(b, "Main", null); }
			}
		}

		/// <summary>Runs one frame of 0.02 s (scaled by Time.timeScale).</summary>
		public static void Frame()
		{
			Each("Start", false);
			if (Time.timeScale > 0) { Physics.Begin(); Each("FixedUpdate"); Physics.Step(); }
			Each("Update");
			RunCoroutines();
			Each("LateUpdate");
			foreach (var a in SceneObjects().Select(g => g.GetComponent<Animation>()).Where(a => a != null && a.enabled).ToArray()) a.Advance(Time.deltaTime);
			GUI.BeginFrame();
			foreach (var b in Behaviours(true))
				if (!b.destroyed && b.enabled && !b.gameObject.destroyed) { GUI.BeginBehaviour(); Call(b, "OnGUI", null); }
			GUI.EndFrame();
			Time.Advance();
			foreach (var d in destroyQueue.ToArray())
				if (d.time <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.obj); }
			Input.EndFrame();
			LoadPending();
		}

		static void LoadPending()
		{
			if (pendingLevel == null) return;
			object level = pendingLevel;
			pendingLevel = null;
			int index = level is int i ? i : levels.FindIndex(l => l.name == (string)level);
			if (index < 0 || index >= levels.Count) { output.Add("Level '" + level + "' couldn't be loaded"); return; }
			foreach (var g in SceneObjects().Where(g => !g.transform.root.gameObject.keep).ToArray()) Kill(g);
			loadedLevel = index;
			Loads++;
			int before = objects.Count;
			levels[index].build();
			Awake(objects.Skip(before));
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			objects.Remove(g);
		}
		internal static void DestroyNow(Object obj)
		{
			if (obj is Transform tr) obj = tr.gameObject;
			if (obj is GameObject g)
			{
				if (g.destroyed) return;
				foreach (var t in Tree(g.transform).Reverse()) Kill(t.gameObject);
				if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
			}
			else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}

		static Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
		static FieldInfo[] Fields(Type type)
		{
			if (fields.TryGetValue(type, out var f)) return f;
			var list = new List<FieldInfo>();
			for (Type t = type; t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			return fields[type] = list.ToArray();
		}
		static readonly MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>Copies the hierarchy: references inside it point at the copies, others are kept.</summary>
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var created = new List<GameObject>();
			GameObject CopyObject(GameObject g, Transform parent)
			{
				var n = new GameObject(g.name) { tag = g.tag, active = g.active };
				created.Add(n);
				map[g] = n; map[g.transform] = n.transform;
				n.transform.localPosition = g.transform.localPosition; n.transform.localRotation = g.transform.localRotation; n.transform.localScale = g.transform.localScale;
				if (parent != null) { n.transform.parentT = parent; parent.children.Add(n.transform); }
				foreach (var c in g.components.Where(c => !(c is Transform)))
				{
					var k = (Component)clone.Invoke(c, null);
					k.gameObject = n;
					k.Cloned();
					if (k is MonoBehaviour mb) mb.started = false;
					n.components.Add(k);
					map[c] = k;
				}
				foreach (var child in g.transform.children) CopyObject(child.gameObject, n.transform);
				return n;
			}
			var root = CopyObject(source, null);
			root.name = source.name + "(Clone)";
			foreach (var k in created.SelectMany(g => g.components).Where(c => !(c is Transform)))
				foreach (var f in Fields(k.GetType()))
				{
					object v = f.GetValue(k);
					if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(k, m);
					else if (v is Array a && !(v is string))
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++) if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var me)) copy.SetValue(me, i);
						f.SetValue(k, copy);
					}
				}
			if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
			Awake(created);
			return map[original];
		}
	}

	public static class Time
	{
		public static float time, deltaTime = 0.02f, timeScale = 1;
		public static int frameCount;
		/// <summary>
		/// This stub returns deltaTime unsmoothed, unlike Unity's smoothDeltaTime, which averages
		/// recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float maximumDeltaTime = 0.3333333f;
		internal static void Reset() { time = 0; frameCount = 0; timeScale = 1; deltaTime = 0.02f; }
		/// <summary>
		/// Every frame advances a fixed 0.02 s times timeScale, unlike Unity, where deltaTime is
		/// the real time the last frame took.
		/// </summary>
		internal static void Advance() { deltaTime = 0.02f * timeScale; time += deltaTime; frameCount++; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1024 by 768 screen, unlike Unity, which reports the real window size. The GUI
		/// rectangles the tests check rest on it.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); axes.Clear(); mousePosition = Vector3.zero; }
		internal static void EndFrame() { down.Clear(); up.Clear(); }

		/// <summary>The host presses (true) or releases (false) a key, a button or "mouse 0".</summary>
		public static void Set(string name, bool pressed)
		{
			if (pressed && held.Add(name)) down.Add(name);
			if (!pressed && held.Remove(name)) up.Add(name);
		}
		public static void SetAxis(string name, float value) { axes[name] = value; }

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyUp(string name) { return up.Contains(name); }
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return down.Contains(name); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out var v) ? v : 0; }
		public static bool GetMouseButton(int button) { return held.Contains("mouse " + button); }
		public static bool GetMouseButtonDown(int button) { return down.Contains("mouse " + button); }
	}

	public static class PlayerPrefs
	{
		/// <summary>The file that keeps the keys.</summary>
		public static string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DareUp", "PlayerPrefs.txt");
		/// <summary>
		/// Keys are kept as escaped key=value lines in a text file that is read again on every
		/// call, where Unity keeps them in platform storage.
		/// </summary>
		static Dictionary<string, string> Read()
		{
			var d = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (var line in File.ReadAllLines(path))
				{
					int eq = line.IndexOf('=');
					if (eq > 0) d[Uri.UnescapeDataString(line.Substring(0, eq))] = Uri.UnescapeDataString(line.Substring(eq + 1));
				}
			return d;
		}
		public static bool HasKey(string key) { return Read().ContainsKey(key); }
		public static string GetString(string key) { return Read().TryGetValue(key, out var v) ? v : ""; }
		public static void SetString(string key, string value)
		{
			var d = Read();
			d[key] = value;
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
			File.WriteAllLines(path, d.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
		}
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>Posts the form with HttpClient (which follows the http_proxy setting); done when the coroutine resumes.</summary>
	public class WWW
	{
		public string text = "", error;
		/// <summary>
		/// The request runs to the end inside the constructor and blocks the frame, unlike Unity's
		/// WWW, which downloads in the background while isDone is false.
		/// </summary>
		public WWW(string url, WWWForm form)
		{
			try
			{
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				var response = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
				text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception ex) { error = ex.Message; }
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
	}
}
