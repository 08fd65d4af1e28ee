namespace RalveNia
{
	using UnityEngine;
	using Railee;

	/// <summary>
	/// A behaviour placed in a scene; Instance is the one whose Awake ran last.
	/// </summary>
	public class MonoSingleton<T> : MonoBehaviourRL where T : MonoSingleton<T>
	{
		public static T Instance { get; private set; }

		protected virtual void Awake()
		{
			Instance = (T)this;
		}
	}

	/// <summary>
	/// A behaviour that lives in a scene of its own.
	/// </summary>
	public class MonoSingletonFromScene<T> : MonoSingleton<T> where T : MonoSingletonFromScene<T>
	{
		/// <summary>
		/// Adds the scene beside what is loaded, only while no instance exists.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			if (Instance == null)
			{
				Application.LoadLevelAdditive(sceneName);
			}
		}
	}

	/// <summary>
	/// Created on first use, on a GameObject of its own that level loads keep.
	/// </summary>
	public class MonoSingletonPersistent<T> : MonoBehaviourRL where T : MonoSingletonPersistent<T>
	{
		private static T _instance;

		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
					DontDestroyOnLoad(_instance);
				}
				return _instance;
			}
		}
	}
}
