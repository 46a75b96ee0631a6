using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as example/ does, on PlayerPrefs of the tests' own, and types its commands.
/// </summary>
static class Play
{
	public static StringWriter Output;

	static Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(AppContext.BaseDirectory, "TestPlayerPrefs.txt"));
	}

	public static void Begin(string lang = "en_US.UTF-8")
	{
		Environment.SetEnvironmentVariable("LANG", lang);
		Console.SetOut(Output = new StringWriter());
		// The statics as a new process has them.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		GUIMenu.LevelChoose = 0;
		GUIMenu.LoadSave = false;
		GUIMenu.Difficulty = 0;
		GameConfig.SMS_VERSION = false;
		Player.quit = false;
		typeof(RanManager).GetField("ranManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Program.Start();
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	public static T Get<T>() where T : Component
	{
		return Player.Components().OfType<T>().First();
	}

	/// <summary>
	/// Resumes a saved game from the menu; rows like "AA../..../..../....", a letter a tile's kind.
	/// </summary>
	public static Map Resume(string rows, int difficulty = 1, int level = 0, float time = 0)
	{
		PlayerPrefs.SetInt("SaveDifficulty", difficulty);
		PlayerPrefs.SetInt("SaveLevel", level);
		PlayerPrefs.SetFloat("SaveTime", time);
		PlayerPrefs.SetInt("SaveScore", 0);
		PlayerPrefs.SetString("SaveBoard", string.Join(",", rows.Replace("/", "").Select(c => c == '.' ? "" : c.ToString())));
		PlayerPrefs.SetInt("SAVE", 1);
		Run("LoadSaveGameButton", "wait 0.02");
		return Map.GamePlay;
	}
}
