// Test helper: each test starts the game afresh through the start (play/), as `dotnet run --project play` does.
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share statics and a process-wide environment variable, so parallel runs are disabled.
/// </summary>
public static class PlaySession
{
	static string prefsFile;

	// A first launch: empty save, fresh statics, Menu loaded.
	public static void Fresh()
	{
		// Each test gets its own prefs file so that no save carries over; the variable has to be
		// set before Reload reads it.
		prefsFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "playerprefs_" + System.Guid.NewGuid().ToString("N") + ".txt");
		System.Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
		PlayerPrefs.Reload();
		PlayerPrefs.DeleteAll();
		Restart();
	}

	// A new run of the program on the same save file.
	public static void Restart()
	{
		// Saving before Reset keeps this run's prefs for the next run, as a quit would, and Reload
		// then reads them back.
		PlayerPrefs.Save();
		Engine.Reset();
		PlayerPrefs.Reload();
		// Every static is cleared so that Boot rebuilds it as on a real launch, instead of reusing
		// objects from the last run.
		Player.player = null;
		Market.market = null;
		MainMenu.menu = null;
		Warning.WarningManager = null;
		SetionSelect.setion = null;
		SetionGun.setionGun = null;
		Site.site = null;
		Achievement.Ach = null;
		Achievement.isSpe = false;
		Achievement.que = null;
		BeingMode.BMode = null;
		Billing.billing = null;
		About_and_Help.about_and_help = null;
		GameMenu.Menu = null;
		GameInfor.gameInfor = null;
		LoadGunInfor.listArrays.Clear();
		GlobeLoadData.LoadName = null;
		GlobeLoadData.isGame = false;
		GlobeLoadData.LevelID = 0;
		GlobeLoadData.Difficulty = 0;
		GlobeLoadData.GameMode = MODE.MODE_BATTLE_OF;
		GlobeLoadData.PistolID = GlobeLoadData.SMGID = GlobeLoadData.SnipeID = 0;
		GlobeLoadData.BrPanelName = null;
		GlobeLoadData.StarLevel = 0;
		GlobeLoadData.isBilling = true;
		GlobeLoadData.isFirstBrGame = true;
		GlobeLoadData.isLifeWin = false;
		GlobeLoadData.isGameExit = false;
		GlobeLoadData.isCurrentBilling = false;
		// These fields are set through reflection.
		SetStatic(typeof(MonoSingletonDontDestroy<MusicManager>), "instance", null);
		SetStatic(typeof(Achievement), "AchSpe", null);
		SetStatic(typeof(CmBillingAndroid), "instance", null);
		Play.Boot();
	}

	// A fresh save holding these ints ("Key=1 Other=2"), then a new run on it.
	public static void Saved(string ints)
	{
		Fresh();
		foreach (string kv in ints.Split(' '))
			PlayerPrefs.SetInt(kv.Split('=')[0], int.Parse(kv.Split('=')[1]));
		Restart();
	}

	static void SetStatic(System.Type t, string field, object v)
	{
		t.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, v);
	}

	public static string Do(string command) { return Play.Do(command); }

	public static string Screen() { return Play.Screen(); }

	// Runs the commands, one a line, and returns the screen after them.
	public static string Run(params string[] commands)
	{
		foreach (string c in commands)
		{
			string o = Play.Do(c);
			// Any output from a command other than show fails the test, naming the command.
			Assert.True(o == "" || c == "show", c + ": " + o);
		}
		return Play.Screen();
	}

	// The part of the screen under a panel's header (up to the next header).
	public static string Panel(string screen, string name)
	{
		string[] lines = screen.Split('\n');
		// A header is the exact line "name:" and its body is the lines indented two spaces; this
		// gives null when the panel is absent and "" when it is empty.
		int i = System.Array.IndexOf(lines, name + ":");
		if (i < 0) return null;
		string body = "";
		for (int k = i + 1; k < lines.Length && lines[k].StartsWith("  "); k++) body += lines[k] + "\n";
		return body;
	}

	public static T Find<T>() where T : Component
	{
		foreach (GameObject r in Engine.Roots)
		{
			// Inactive objects are included; the first match in root order wins.
			T[] all = r.GetComponentsInChildren<T>(true);
			if (all.Length > 0) return all[0];
		}
		return null;
	}
}
