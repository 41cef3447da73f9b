// Stand-in for the Unity engine: not the engine, only the members that the game and its host call.
// One static world of objects, with no frames and no rendering. It keeps the engine behaviours that
// the game relies on: Find sees only objects active in the hierarchy, a Single scene load destroys
// every object not kept by DontDestroyOnLoad, PlayerPrefs persist to a file in the working folder,
// and a coroutine runs through at once. Debug.Log and a played sound print a line.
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
		public virtual string name { get; set; }

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.world.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
		}

		public static void DontDestroyOnLoad(GameObject target)
		{
			target.keep = true;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> world = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			world.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			return world.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls the named method, public or not, on every component that has it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
				{
					method.Invoke(component, null);
				}
			}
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
	}

	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 position;

		public Transform parent { get; private set; }

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform newParent)
		{
			if (parent != null)
			{
				parent.children.Remove(this);
			}
			parent = newParent;
			newParent.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Runs the coroutine, and any coroutine it yields, through at once: every wait passes.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
				if (routine.Current is IEnumerator nested)
				{
					StartCoroutine(nested);
				}
			}
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class Sprite : Object
	{
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("error: " + message);
		}
	}

	public static class Mathf
	{
		public static int Min(int a, int b)
		{
			return Math.Min(a, b);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int minInclusive, int maxExclusive)
		{
			return random.Next(minInclusive, maxExclusive);
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working folder, one key and value a line, read and written on
	/// every call.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string PATH = "PlayerPrefs.txt";

		private static Dictionary<string, string> Load()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (File.Exists(PATH))
			{
				foreach (string line in File.ReadAllLines(PATH))
				{
					string[] pair = line.Split('\t');
					values[pair[0]] = pair[1];
				}
			}
			return values;
		}

		private static void Save(string key, string value)
		{
			Dictionary<string, string> values = Load();
			values[key] = value;
			File.WriteAllLines(PATH, values.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static string GetString(string key)
		{
			return Load().TryGetValue(key, out string value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			Save(key, value);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Load().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Save(key, value.ToString());
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Text : Component
	{
		public string text;
		public Font font;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public static class SceneManager
	{
		/// <summary>
		/// Only unloads: Single destroys every object whose root is not kept by DontDestroyOnLoad.
		/// Building the new scene is the host's part.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			Console.WriteLine("scene: " + sceneName + " " + mode);
			if (mode == LoadSceneMode.Single)
			{
				GameObject.world.RemoveAll(o => !Root(o).keep);
			}
		}

		private static GameObject Root(GameObject o)
		{
			while (o.transform.parent != null)
			{
				o = o.transform.parent.gameObject;
			}
			return o;
		}
	}
}
