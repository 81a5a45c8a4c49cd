// Stands in for the Unity engine: objects, components and the assets the scripts touch.
// Plain members only, as the scripts call them; no rendering, sound or physics of Unity's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False for null and for a destroyed object, as Unity's objects test.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static Object Instantiate(Object original)
		{
			GameObject go = (GameObject)original;
			return Instantiate(go, go.transform.position, go.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return ((GameObject)original).Clone(position, rotation);
		}

		public static void Destroy(Object o)
		{
			if (o) o.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		bool isActive = true;

		// A new object is in the scene being built or played; Resources and the example take templates out of it.
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Objects.Add(this);
		}

		public bool active
		{
			get { return isActive; }
			set { isActive = value; if (value && Engine.Objects.Contains(this)) Awake(); }
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.FirstOrDefault(o => o.active && o && o.name == name);
		}

		public Component AddComponent(Type type)
		{
			Screen.constructing = true;
			Component c;
			try { c = (Component)Activator.CreateInstance(type); }
			finally { Screen.constructing = false; }
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(b, methodName, value);
		}

		internal void Awake()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken && this)
				{
					b.awoken = true;
					Engine.Call(b, "Awake");
				}
		}

		internal GameObject Clone(Vector3 position, Quaternion rotation)
		{
			GameObject go = new GameObject(name + "(Clone)") { isActive = isActive };
			go.transform.position = position;
			go.transform.rotation = rotation;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			if (go.active) go.Awake();
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		Vector3 euler;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		// Kept in 0..360, as Unity reads them back.
		public Vector3 eulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Angle(value.x), Angle(value.y), Angle(value.z)); }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { euler = euler }; }
			set { eulerAngles = value.euler; }
		}

		static float Angle(float a) { return (a % 360 + 360) % 360; }

		// Turns the forward axis (+z) toward the target.
		public void LookAt(Transform target)
		{
			float dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
			float deg = 180f / (float)Math.PI;
			eulerAngles = new Vector3(-(float)Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz)) * deg, (float)Math.Atan2(dx, dz) * deg, 0);
		}
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get { return Engine.Objects.Where(o => o.active && o).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		// One world unit a pixel: the ray starts at the point, at the camera's depth, and runs along +z.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z));
		}
	}

	// A box of the given size around its object's position.
	public class Collider : Component
	{
		public float size = 1;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;

		// A source with a clip plays from the start, as one set to play on awake.
		public bool isPlaying { get { return clip != null; } }

		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
	}

	public class Animation : Component
	{
		public void Play(string animation) { Console.WriteLine("animation " + animation); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUISkin : Object { }
}
