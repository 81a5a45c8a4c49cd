// Stands in for the Unity engine: the player loop, scenes, input, physics, prefs and Resources.
// Engine is not Unity's: it is how the example and the tests run frames, as the Unity player does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Scene builders by name; Unity's scene names are not case-sensitive.
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, object> Prefs = new Dictionary<string, object>();
		// What the last frame drew: "kind name x,y,w,h", in screen pixels.
		public static List<string> ScreenList = new List<string>();
		public static bool Quit;

		internal static string pendingLevel;
		internal static Vector2? click;
		internal static KeyCode? key;
		static readonly List<Action> messages = new List<Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int frame;
			public float until;
		}

		public static void Reset()
		{
			Objects.Clear();
			Prefs.Clear();
			messages.Clear();
			routines.Clear();
			ScreenList = new List<string>();
			pendingLevel = null;
			Quit = false;
			Time.timeScale = 1;
			Time.time = 0;
		}

		// A tap at a point given as the GUI gives it (origin top left), for one frame.
		public static void Click(float x, float y)
		{
			click = new Vector2(x, y);
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Frame();
		}

		public static void Key(KeyCode code)
		{
			key = code;
			Frame();
		}

		// Queued for the next frame, as an answer from outside the engine arrives.
		internal static void Post(Action message) { messages.Add(message); }

		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			if (pendingLevel != null)
				Load();
			Action[] queued = messages.ToArray();
			messages.Clear();
			foreach (Action message in queued)
				message();
			ForEach(b => { b.started = true; Call(b, "Start"); }, false);
			ForEach(b => Call(b, "Update"));
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && Time.time >= r.until && r.owner.gameObject.active)
					Step(r);
			routines.RemoveAll(r => !r.owner.gameObject);
			GUI.screen = new List<string>();
			GUI.clickTaken = false;
			ForEach(b => { GUI.Reset(); Call(b, "OnGUI"); GUI.DrawWindows(); });
			ScreenList = GUI.screen;
			Objects.RemoveAll(o => !o);
			click = null;
			key = null;
		}

		static void Load()
		{
			string name = pendingLevel;
			pendingLevel = null;
			if (!Scenes.TryGetValue(name, out Action build))
			{
				Debug.Log("no scene " + name);
				return;
			}
			foreach (GameObject o in Objects)
				o.destroyed = true;
			Objects.Clear();
			routines.Clear();
			Application.loadedLevelName = name;
			build();
			foreach (GameObject o in Objects.ToArray())
				if (o.active)
					o.Awake();
		}

		// Each awoken behaviour of each active object, started or not as asked, checked again just before its call.
		static void ForEach(Action<MonoBehaviour> call, bool started = true)
		{
			foreach (GameObject o in Objects.ToArray())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
					if (o.active && o && b.awoken && b.started == started)
						call(b);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.steps.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.until = r.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}

		// Messages are found by name, public or not, as Unity finds them.
		internal static void Call(MonoBehaviour b, string name, params object[] args)
		{
			if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
				methods[(b.GetType(), name)] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != args.Length)
				return;
			try
			{
				method.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				// Unity logs a script's exception and plays on.
				Debug.Log(e.InnerException);
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		// The only platform the game is made for.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// Takes effect at the start of the next frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation();
		}

		public static void OpenURL(string url) { Console.WriteLine("open " + url); }

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.Quit = true;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.click != null; }

		public static bool GetMouseButton(int button) { return GetMouseButtonDown(button); }

		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			return Engine.Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value) { Engine.Prefs[key] = value; }

		public static float GetFloat(string key, float defaultValue)
		{
			return Engine.Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}

		public static void SetFloat(string key, float value) { Engine.Prefs[key] = value; }
	}

	public static class Physics
	{
		// The nearest active collider that the ray meets within distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject o in Engine.Objects)
			{
				Collider c = o.GetComponent<Collider>();
				Vector3 p = o.transform.position;
				if (!o.active || !o || c == null || Math.Abs(ray.origin.x - p.x) > c.size / 2 || Math.Abs(ray.origin.y - p.y) > c.size / 2)
					continue;
				float d = p.z - c.size / 2 - ray.origin.z;
				if (d >= 0 && d <= distance)
				{
					distance = d;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// Loads Resources/<path>.* from beside the build output.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null;
			switch (Path.GetExtension(file))
			{
				case ".png":
					// A PNG holds its width and height, big-endian, at bytes 16 and 20.
					byte[] png = File.ReadAllBytes(file);
					return new Texture2D(BigEndian(png, 16), BigEndian(png, 20)) { name = name };
				case ".guiskin":
					return new GUISkin { name = name };
				case ".prefab":
					// A prefab file names its components' types, one a line.
					GameObject go = new GameObject(name);
					Engine.Objects.Remove(go);
					foreach (string type in File.ReadAllLines(file).Where(l => l.Trim() != ""))
						go.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type.Trim())).First(t => t != null));
					return go;
			}
			return null;
		}

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}
}
