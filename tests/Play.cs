using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Launches the example's scene with a fresh PlayerPrefs file, and plays it as a player would.
public abstract class Play : IDisposable
{
	// No script may have thrown.
	public void Dispose() => Assert.Empty(Engine.errors);

	public static string NewPrefs() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

	public static GameManager Launch(string prefs = null, params (string key, object value)[] saved)
	{
		prefs ??= NewPrefs();
		PlayerPrefs.Open(prefs);
		foreach (var (key, value) in saved)
			PlayerPrefs.SetString(key, value.ToString());
		// Each launch is a new process to the game, whose static options start unset.
		GameManager.playerUIOptions = new bool[7];
		Scene.Load(prefs);
		Engine.Frame();
		return GameManager.get;
	}

	// A player who has played before.
	public static GameManager Veteran(int coins, int cakes = 10, params (string, object)[] more) => Launch(null, new (string, object)[]
		{ ("doubleCheckFR", 1), ("playerUIOptions", "1100000"), ("applesTotal", coins), ("cakesTotal", cakes), ("forkTotal", 3), ("planeTotal", 5), ("currentLevel", 1), ("bestScore", 100) }
		.Concat(more).ToArray());

	// Starts a run and waits until the cow runs at speed 20.
	public static GameManager Run(GameManager game = null)
	{
		game ??= Launch();
		Scene.Click("button_StartGame");
		Engine.Run(5.5f);
		return game;
	}

	public static void Press(KeyCode key)
	{
		Input.PressKey(key);
		Engine.Frame();
	}

	// An obstacle beside the cow in the left lane as it moves there.
	public static void SideHit()
	{
		Scene.Put("Obstacol", -1, 3);
		Press(KeyCode.A);
		Engine.Run(1);
	}

	public static void Crash()
	{
		Scene.Put("Obstacol", 0, 5);
		Engine.Run(1);
	}

	public static GameObject Find(string name) => GameObject.Find(name);
	public static bool Shown(string name) => GameObject.Find(name) != null;
	public static string Text(string name) => Find(name).GetComponent<Text>().text;
	public static float Fill(string name) => Find(name).GetComponent<Image>().fillAmount;
	public static Transform Cow => Find("cowbase").transform;
	public static T Field<T>(string name) => (T) typeof(GameManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).GetValue(GameManager.get);

	// The names of the parts below a model that are shown.
	public static string[] Wears(string model) => Scene.Parts(Find(model)).Select(part => part.name).ToArray();
}
