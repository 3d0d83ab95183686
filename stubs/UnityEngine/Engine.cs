// Stand-in for the engine services that the scripts call: Time, Input, Screen, Application (scenes,
// URLs, quit), Resources, Debug, PlayerPrefs, SystemInfo, QualitySettings, Shader and the yield
// instructions. The host sets the input of each frame.
using System;
using System.Collections.Generic;
using System.IO;
using UnityStandIn;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public enum ThreadPriority
	{
		Low,
		BelowNormal,
		Normal,
		High
	}

	public static class Time
	{
		static float scaledDelta;
		internal static bool inFixedStep;

		public static float timeScale = 1;
		public static float time { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : scaledDelta; } }

		internal static void BeginFrame(float frameTime)
		{
			unscaledDeltaTime = frameTime;
			scaledDelta = frameTime * timeScale;
			time += scaledDelta;
		}

		internal static void Reset()
		{
			timeScale = 1;
			time = 0;
			scaledDelta = 0;
			inFixedStep = false;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Space = 32,
		Escape = 27
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.KeysDown.Contains(key); }

		public static bool GetKeyDown(string name)
		{
			KeyCode key;
			// An unknown key name gives false here, unlike Unity, which throws an
			// ArgumentException.
			return Enum.TryParse(name, true, out key) && GetKeyDown(key);
		}

		/// <summary>
		/// Only Horizontal is fed by the host, so every other name gives 0, including Vertical,
		/// which Unity defines by default.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? Host.HorizontalAxis : 0; }
		public static Vector3 acceleration { get { return Host.Acceleration; } }
		public static Touch[] touches { get { return (Touch[])Host.Touches.Clone(); } }
		public static Touch GetTouch(int index) { return Host.Touches[index]; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is always 1280 by 720 here, whereas Unity reports the actual window or
		/// display size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;

		[Obsolete("Use SceneManager to load scenes.")]
		public static int loadedLevel { get { return Host.loadedLevel; } }
		public static string loadedLevelName { get { return Host.loadedLevelName; } }

		[Obsolete("Use SceneManager to load scenes.")]
		public static void LoadLevel(string name) { Host.RequestLoad(name, -1); }
		[Obsolete("Use SceneManager to load scenes.")]
		public static void LoadLevel(int index) { Host.RequestLoad(null, index); }
		[Obsolete("Use SceneManager to load scenes.")]
		public static AsyncOperation LoadLevelAsync(string name) { return Host.RequestLoad(name, -1); }
		[Obsolete("Use SceneManager to load scenes.")]
		public static AsyncOperation LoadLevelAsync(int index) { return Host.RequestLoad(null, index); }

		/// <summary>No browser here: the address is logged.</summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Host.QuitRequested = true;
		}
	}

	public static class Resources
	{
		/// <summary>The prefab the host registered under the path; else a blank placeholder named and
		/// tagged after the path's last part (missing art).</summary>
		public static Object Load(string path) { return Host.LoadResource(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Host.LoadResource(path, typeof(T)) as T; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in a file in the data folder (environment variable UNITY_STANDIN_DATA, by default
	/// the folder "save" under the working directory).</summary>
	public static class PlayerPrefs
	{
		static readonly PrefsFile store = new PrefsFile("PlayerPrefs.txt");

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return store.Get(key, defaultValue); }
		public static void SetInt(string key, int value) { store.Set(key, value); }
		public static string GetString(string key) { return store.Get(key, ""); }
		public static void SetString(string key, string value) { store.Set(key, value); }
		public static bool HasKey(string key) { return store.Has(key); }
		public static void Save() { store.Save(); }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		/// <summary>
		/// No graphics device is queried, so video memory always reads 0 and shadow support always
		/// reads true.
		/// </summary>
		public static int graphicsMemorySize { get { return 0; } }
		public static bool supportsShadows { get { return true; } }
	}

	public static class QualitySettings
	{
		public static int currentLevel { get; private set; }

		/// <summary>
		/// Only the index is stored and applyExpensiveChanges is ignored, so nothing changes,
		/// unlike Unity, which applies the quality level.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { currentLevel = index; }
	}

	public static class Shader
	{
		public static void WarmupAllShaders() { }
	}
}

namespace UnityStandIn
{
	/// <summary>A key/value store in a text file of the data folder, read on first use and written
	/// on Save. Shared by the engine's PlayerPrefs and the PreviewLabs stand-in.</summary>
	public sealed class PrefsFile
	{
		readonly string fileName;
		Dictionary<string, string> values;
		string loadedFrom;

		public PrefsFile(string fileName) { this.fileName = fileName; }

		public static string DataFolder
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("UNITY_STANDIN_DATA");
				return string.IsNullOrEmpty(dir) ? Path.Combine(Directory.GetCurrentDirectory(), "save") : dir;
			}
		}

		string FilePath { get { return Path.Combine(DataFolder, fileName); } }

		Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = new Dictionary<string, string>();
					if (File.Exists(loadedFrom))
						foreach (string line in File.ReadAllLines(loadedFrom))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
								values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		public bool Has(string key) { return Values.ContainsKey(key); }

		public T Get<T>(string key, T defaultValue)
		{
			string text;
			if (!Values.TryGetValue(key, out text))
				return defaultValue;
			return (T)Convert.ChangeType(text, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
		}

		public void Set<T>(string key, T value)
		{
			Values[key] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public void Save()
		{
			Directory.CreateDirectory(DataFolder);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
				lines.Add(pair.Key + "\t" + pair.Value.Replace("\n", " "));
			File.WriteAllLines(FilePath, lines);
		}
	}
}
