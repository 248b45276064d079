// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call,
// written from those calls. Engine.cs beside it runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();
		private bool active = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		// The z rotation that iTween.RotateTo turns.
		public Vector3 localEulerAngles;
		public Transform parent;
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public T[] GetComponents<T>() where T : class { return gameObject.GetComponents<T>(); }

		// Calls the named method, private ones included, once the seconds have passed.
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Engine.time + time));
		}

		// Runs the named IEnumerator method: its first step now, then one step a frame.
		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.Method(this, methodName).Invoke(this, null);
			if (routine.MoveNext()) Engine.coroutines.Add(routine);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	// The art is blank: a sprite is only its name.
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	// The sounds are blank: a clip is only its name.
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	// Stands in for the speaker: playing a clip prints its name.
	public class AudioSource : Component
	{
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound: " + clip.name); }
	}

	public static class Screen
	{
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 1136;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Saved values live in a file in the working directory, so a saved game outlives the program.
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";
		private static Dictionary<string, object> values;

		private static Dictionary<string, object> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, object>();
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						string[] part = line.Split('\t');
						values[part[1]] = part[0] == "int" ? int.Parse(part[2]) : part[2];
					}
				}
			}
			return values;
		}

		private static void Save()
		{
			File.WriteAllLines(file, values.Select(pair => (pair.Value is int ? "int\t" : "string\t") + pair.Key + "\t" + pair.Value));
		}

		public static int GetInt(string key, int defaultValue) { return Values().TryGetValue(key, out object value) && value is int number ? number : defaultValue; }
		public static string GetString(string key, string defaultValue) { return Values().TryGetValue(key, out object value) && value is string text ? text : defaultValue; }
		public static void SetInt(string key, int value) { Values()[key] = value; Save(); }
		public static void SetString(string key, string value) { Values()[key] = value; Save(); }
		public static void DeleteAll() { Values().Clear(); Save(); }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.Load(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.Load(name); }
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
	}

	public class WaitForEndOfFrame
	{
	}
}
