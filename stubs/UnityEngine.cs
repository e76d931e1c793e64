// Stand-in for the Unity engine: a plain scene of objects and components with the members that the scripts
// call, and Host.Frame for the program that plays Unity's part. It renders nothing; the missing art loads as
// blank placeholder objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static readonly List<Object> all = new List<Object>();
		internal bool kept;
		public string name;

		public Object()
		{
			all.Add(this);
		}

		internal virtual bool active { get { return true; } }

		public static void DontDestroyOnLoad(Object target)
		{
			target.kept = true;
		}

		public static void DestroyImmediate(Object obj)
		{
			obj.destroy();
		}

		internal virtual void destroy()
		{
			all.Remove(this);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return all.OfType<T>().Where(o => o.active).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal override bool active { get { return activeInHierarchy; } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		internal override void destroy()
		{
			base.destroy();
			transform.parent = null;
			transform.destroy();
			foreach (Component component in components.ToArray())
				component.destroy();
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.destroy();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal override bool active { get { return gameObject.activeInHierarchy; } }

		internal override void destroy()
		{
			base.destroy();
			gameObject.components.Remove(this);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform _parent;
		public Vector3 localPosition;
		public Quaternion localRotation;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		/// <summary>
		/// Finds a descendant by a child path such as "a/b"; null when there is none.
		/// </summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
				found = found?.children.Find(child => child.gameObject.name == part);
			return found;
		}
	}

	public class MonoBehaviour : Component
	{
		internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
		internal bool started;

		/// <summary>
		/// Runs the routine to its first yield now, then one step a frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add(routine);
		}

		internal void Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, null);
		}
	}

	/// <summary>
	/// The host's side of the engine: what the platform posts, and the frames it runs.
	/// </summary>
	public static class Host
	{
		private static readonly Queue<Action> posted = new Queue<Action>();

		/// <summary>
		/// Delivers an answer from outside the scene at the end of the frame, as Unity delivers the
		/// messages of native plug-ins.
		/// </summary>
		internal static void Post(Action message)
		{
			posted.Enqueue(message);
		}

		/// <summary>
		/// One frame: Start for new behaviours, Update, one step of each coroutine, then the posted answers.
		/// </summary>
		public static void Frame()
		{
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Send("Update");

			foreach (IEnumerator routine in MonoBehaviour.coroutines.ToArray())
			{
				if (!routine.MoveNext())
					MonoBehaviour.coroutines.Remove(routine);
			}

			for (int n = posted.Count; n > 0; --n)
				posted.Dequeue()();
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public static class Resources
	{
		/// <summary>
		/// A TextAsset from the Resources folder beside the build, null when absent; a GameObject is a new
		/// blank placeholder for the missing art.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(GameObject))
				return new GameObject(path) as T;

			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
		}
	}

	public struct LayerMask
	{
		/// <summary>
		/// The project's layers: Unity's built-in ones, then the user layers from 8 on.
		/// </summary>
		private static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "NPC", "Player" };

		public static int NameToLayer(string name)
		{
			return Array.IndexOf(layers, name);
		}
	}

	public class AudioListener : Component
	{
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3();
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };
	}

	public enum LogType
	{
		Error = 0,
		Log = 3
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		internal static void log(string message, LogType type)
		{
			Console.WriteLine(message);
			if (logMessageReceived != null)
				logMessageReceived(message, string.Empty, type);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Application.log(message.ToString(), LogType.Log);
		}

		public static void LogError(object message)
		{
			Application.log(message.ToString(), LogType.Error);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
	}

	public enum LoadSceneMode
	{
		Single = 0
	}

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>
		/// Destroys the roots that DontDestroyOnLoad did not keep, then tells that the scene loaded.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject root in Object.all.OfType<GameObject>().Where(go => go.transform.parent == null && !go.kept).ToArray())
				Object.DestroyImmediate(root);
			if (sceneLoaded != null)
				sceneLoaded(new Scene(), LoadSceneMode.Single);
		}
	}
}
