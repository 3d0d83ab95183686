using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Billing;
using GameStart;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game the README's way, from a fresh save in a temporary folder,
/// and drives it with the start's own commands.</summary>
public abstract class GameTest : IDisposable
{
	readonly string dataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		GC.KeepAlive(initialStatics);
		Environment.SetEnvironmentVariable("UNITY_STANDIN_DATA", dataFolder);
		Console.SetOut(log);
		Launch();
	}

	/// <summary>Starts the program again on the same save, as after a restart.</summary>
	protected void Launch()
	{
		Host.Reset();
		BillingService.Reset();
		Advertisement.Ready = true;
		Advertisement.Result = ShowResult.Finished;
		ResetGameStatics();
		Game.Register();
		Host.LoadScene("MenuScene");
		Host.Step();
	}

	static readonly Dictionary<FieldInfo, object> initialStatics = Snapshot();

	/// <summary>The game's static fields as a new process has them (read from an empty save).</summary>
	static Dictionary<FieldInfo, object> Snapshot()
	{
		Environment.SetEnvironmentVariable("UNITY_STANDIN_DATA", Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")));
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
		foreach (Type type in typeof(UserPrefs).Assembly.GetTypes())
			if (!type.ContainsGenericParameters)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsLiteral && !field.IsInitOnly)
						values[field] = Copy(field.GetValue(null));
		return values;
	}

	static object Copy(object value)
	{
		return value is Array ? ((Array)value).Clone() : value;
	}

	/// <summary>The game's static state starts as in a new process, then UserPrefs reads the save.</summary>
	static void ResetGameStatics()
	{
		foreach (KeyValuePair<FieldInfo, object> pair in initialStatics)
			pair.Key.SetValue(null, Copy(pair.Value));
		UserPrefs.Load();
	}

	/// <summary>Like Unity, the host logs a script's exception and goes on; a test takes none.</summary>
	public void Dispose()
	{
		Console.SetOut(console);
		string errors = string.Join("\n", Host.Errors);
		Host.Reset();
		if (Directory.Exists(dataFolder))
			Directory.Delete(dataFolder, true);
		Assert.Equal("", errors);
	}

	protected string Log { get { return log.ToString(); } }

	protected static void Click(string name) { Assert.Null(Game.Click(name)); }
	protected static void Wait(float seconds) { Host.Run(seconds); }
	protected static GameManager.GameState State { get { return SingeltonBase<GameManager>.Instance.GetCurrentGameState(); } }
	protected static GameObject Find(string tag) { return GameObject.FindWithTag(tag); }
	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
	protected static Text Label(string name) { return GameObject.Find(name).GetComponent<Text>(); }
	protected static GameObject Player { get { return GameObject.FindWithTag("Player"); } }

	/// <summary>From mode selection to the dolphin selection menu of a career level (0-based).</summary>
	protected static void OpenCareerLevel(int level)
	{
		Click("btn_Career");
		Wait(2);
		OpenLevelFromMap(level);
	}

	/// <summary>From the level map to the dolphin selection menu of a level.</summary>
	protected static void OpenLevelFromMap(int level)
	{
		Click("btn_Level" + (level + 1));
		Wait(0.5f);
		Click("btn_Begin");
		Wait(2);
	}

	/// <summary>From the dolphin selection menu through loading into the race, then Begin and the
	/// countdown.</summary>
	protected static void PlayAndBegin()
	{
		Click("btn_Play");
		Wait(5);
		Click("btn_Begin");
		Wait(3.2f);
	}

	/// <summary>Straight into the race scene in a mode, as the loading menu would take it.</summary>
	protected static void LoadRace(Variables.ModeType mode, int level)
	{
		Variables.currentModeType = mode;
		UserPrefs.currentLevel = level;
		Host.LoadScene("Dolphin_Race 1");
		Wait(2.1f);
		Click("btn_Begin");
		Wait(3.2f);
	}

	/// <summary>Marks the tutorials as done, so that career races run without them.</summary>
	protected static void TutorialsDone()
	{
		for (int i = 0; i < 3; i++)
			Variables.TutorialTypeID[i] = true;
		Variables.isTutorialFinished = true;
	}

	/// <summary>Swims until the race is decided and its popup is open.</summary>
	protected static void FinishRace()
	{
		for (int i = 0; i < 60 && !Find("LevelComplete") && !Find("LevelFail") && !Find("RateUsConfirmation"); i++)
			Wait(1);
	}
}
