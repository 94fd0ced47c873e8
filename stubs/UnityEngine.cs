// Stand-in for the Unity engine: only the members that the scripts, the start and the tests call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Takes effect at once here; Unity delays destruction until the end of the current frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			(o as GameObject)?.components.ForEach(c => c.destroyed = true);
		}

		/// <summary>
		/// Adds only fresh components of the same types, dropping position, rotation and field
		/// values, while Unity clones them.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name);
			foreach (var component in ((GameObject)original).components)
				copy.AddComponent(component.GetType());
			copy.SendMessage("Awake");
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Only logs here; Unity actually activates or deactivates the object.
		/// </summary>
		public void SetActive(bool value)
		{
			Debug.Log(name + (value ? " shown" : " hidden"));
		}

		public void SendMessage(string methodName, object value = null)
		{
			var receivers = components.Select(c => (c, m: c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))).Where(r => r.m != null).ToList();
			foreach (var (component, method) in receivers)
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			if (receivers.Count == 0)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Blocks the thread for the delay, while Unity schedules the call and returns at once.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			Thread.Sleep(TimeSpan.FromSeconds(time));
			gameObject.SendMessage(methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Debug.Log("AudioSource played");
		}
	}

	public class Camera
	{
		public static Camera main = new Camera();
		public float aspect;
	}

	public struct Vector3
	{
		public static Vector3 zero;
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		static readonly string[] levels = { "Main Menu", "Game Play" };
		public static int loadedLevel;
		public static string loadedLevelName = levels[0];

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.IndexOf(levels, name));
		}

		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + levels[index]);
			loadedLevel = index;
			loadedLevelName = levels[index];
			if (index == 0)
				MainMenu.Load();
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return prefs.TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
