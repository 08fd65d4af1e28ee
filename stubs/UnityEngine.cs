// Stand-in for the Unity engine, which can't be had here: only the members the game's scripts call,
// and the engine's part as host: Awake on a new component or a loaded scene (built by Scenes.cs),
// Update on each frame of Application.Frame, and level loading.
namespace UnityEngine
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Reflection;

	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// Destruction takes effect at once and sends no OnDestroy, unlike Unity, which defers it
		/// to the end of the frame and calls OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			var gameObject = obj as GameObject;
			if (gameObject != null)
			{
				foreach (var child in gameObject.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
				gameObject.components.ForEach(component => component.destroyed = true);
				GameObject.all.Remove(gameObject);
			}
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Component
		{
			return GameObject.all.SelectMany(go => go.components).OfType<T>().Where(c => includeInactive || c.gameObject.activeInHierarchy).ToArray();
		}

		/// <summary>
		/// As in the engine, a destroyed object equals null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Awake is sent even when the GameObject is inactive, unlike Unity, which waits until the
		/// object first becomes active.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			var component = Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			Application.Awake(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return new T[0];
			}
			return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}

		/// <summary>
		/// Only the flag changes here, unlike Unity, which also sends OnEnable or OnDisable and a
		/// still pending Awake.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Transform : Component
	{
		public readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get; private set; }

		public Vector3 position
		{
			// Adds the parent's position only, ignoring its rotation and scale, unlike Unity's
			// Transform.
			get { return parent == null ? localPosition : parent.position + localPosition; }
		}

		/// <summary>
		/// localPosition is kept as is, unlike Unity's SetParent, which by default changes it so
		/// the world position stays.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			if (parent != null)
			{
				parent.children.Remove(this);
			}
			parent = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		/// <summary>
		/// Only sets the flag, which nothing clears, and returns nothing, unlike Unity, which plays
		/// the default clip and returns whether it started.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}
	}

	/// <summary>
	/// An orthographic camera centred on its transform's position.
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// Unity's default orthographic size is 5, not 1; ScreenToWorldPoint here also ignores the
		/// point's z and any camera rotation.
		/// </summary>
		public float orthographicSize = 1f;

		public Vector3 ScreenToWorldPoint(Vector3 screenPoint)
		{
			var unitsPerPixel = 2f * orthographicSize / Screen.height;
			return transform.position + new Vector3((screenPoint.x - Screen.width / 2f) * unitsPerPixel, (screenPoint.y - Screen.height / 2f) * unitsPerPixel, 0f);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>
	/// A blank picture: the renderer is not rebuilt.
	/// </summary>
	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public byte[] EncodeToJPG()
		{
			var stream = new MemoryStream();
			new StbImageWriteSharp.ImageWriter().WriteJpg(new byte[width * height * 3], width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream, 75);
			return stream.ToArray();
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public bool Contains(Vector3 point)
		{
			return Math.Abs(point.x - center.x) <= size.x / 2f && Math.Abs(point.y - center.y) <= size.y / 2f && Math.Abs(point.z - center.z) <= size.z / 2f;
		}
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		/// <summary>
		/// Set by the host before a frame.
		/// </summary>
		public static Touch[] touches = new Touch[0];
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Mathf
	{
		public static int Abs(int value)
		{
			return Math.Abs(value);
		}

		public static float Abs(float value)
		{
			return Math.Abs(value);
		}
	}

	public static class Random
	{
		private static readonly System.Random _random = new System.Random();

		/// <summary>
		/// Never returns max, unlike Unity's float Range, whose max is inclusive.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)_random.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float unscaledDeltaTime { get; internal set; }

		public static float deltaTime
		{
			get { return unscaledDeltaTime * timeScale; }
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return _values.TryGetValue(key, out value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			_values[key] = value;
		}

		public static string GetString(string key)
		{
			object value;
			return _values.TryGetValue(key, out value) ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			_values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return _values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			_values.Clear();
		}

		public static void Save()
		{
		}
	}

	/// <summary>
	/// Reads Resources/PATH.txt beside the assembly.
	/// </summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : TextAsset, new()
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new T { text = File.ReadAllText(file) } : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Editor drawing: nothing to do at run time.
	/// </summary>
	public static class Gizmos
	{
		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}
	}

	public class UnassignedReferenceException : Exception
	{
		public UnassignedReferenceException(string message) : base(message)
		{
		}
	}

	public static class Application
	{
		/// <summary>
		/// The components of the scene being built, whose Awake waits until the scene is whole.
		/// </summary>
		private static List<Component> _loading;

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, then loads the scene.
		/// </summary>
		public static void LoadLevel(string name)
		{
			// The old objects go and the new scene is built within this call, unlike Unity, where
			// a level load completes on the next frame.
			foreach (var gameObject in GameObject.all.Where(go => go.transform.parent == null && !go.kept).ToArray())
			{
				Object.Destroy(gameObject);
			}
			LoadLevelAdditive(name);
		}

		public static void LoadLevelAdditive(string name)
		{
			var outer = _loading;
			_loading = new List<Component>();
			Scenes.Build(name);
			var loaded = _loading;
			_loading = outer;
			loaded.ForEach(component => Send(component, "Awake"));
		}

		/// <summary>
		/// The host's frame: sets Time's deltas and sends Update to enabled behaviours whose
		/// GameObject is active in the hierarchy.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			// Only Update is sent: no Start before the first Update and no LateUpdate, unlike
			// Unity.
			foreach (var behaviour in Object.FindObjectsOfType<Behaviour>(false))
			{
				if (!behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					Send(behaviour, "Update");
				}
			}
		}

		internal static void Awake(Component component)
		{
			if (_loading != null)
			{
				_loading.Add(component);
			}
			else
			{
				Send(component, "Awake");
			}
		}

		/// <summary>
		/// Calls the message on the most derived class that declares it, private or not.
		/// </summary>
		private static void Send(Component component, string message)
		{
			for (var type = component.GetType(); type != null; type = type.BaseType)
			{
				var method = type.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}
}
