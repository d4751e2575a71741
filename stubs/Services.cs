// Stand-in for the engine's services and plain components (UnityEngine, UnityEngine.UI): Debug,
// Screen, Application, PlayerPrefs kept in a file the host names, Resources loaded from the
// Resources/ folder beside the build output, assets, Renderer, Animator, audio and the UI's Text and
// Image. They keep what they are told; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Screen
	{
		public static bool fullScreen = true;
	}

	public static class Application
	{
		// The host stops.
		public static void Quit() => Engine.quit = true;
	}

	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> values = new Dictionary<string, string>();

		// The host names the file; what it holds is loaded.
		public static void Open(string path)
		{
			file = path;
			values = File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
		}

		public static int GetInt(string key) => values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;
		public static string GetString(string key) => values.TryGetValue(key, out string value) ? value : "";
		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public static class Resources
	{
		// A .prefab gives a GameObject outside the scene, a .png a Sprite.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".prefab"))
				return new GameObject(path);
			if (File.Exists(file + ".png"))
				return new Sprite { name = path };
			return null;
		}

		public static T Load<T>(string path) where T : Object => Load(path) as T;
		public static void UnloadUnusedAssets() { }
	}

	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
	}

	public class Animator : Behaviour
	{
		public Dictionary<int, bool> bools = new Dictionary<int, bool>();
		public HashSet<int> triggers = new HashSet<int>();

		// Stable across runs.
		public static int StringToHash(string name) => name.Aggregate(17, (hash, c) => unchecked(hash * 31 + c));
		public void SetTrigger(int id) => triggers.Add(id);
		public void SetBool(int id, bool value) => bools[id] = value;

		internal override Component Clone()
		{
			Animator copy = (Animator) base.Clone();
			copy.bools = new Dictionary<int, bool>(bools);
			copy.triggers = new HashSet<int>(triggers);
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}
}
