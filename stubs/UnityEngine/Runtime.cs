// Stand-in for the game engine (UnityEngine): time, log, saved preferences, resources, application
// and device state. PlayerPrefs are kept in a JSON file (PLAYERPREFS_FILE, default under the home
// folder), written at the end of a frame that changed them and on Save, so progress survives a
// restart as on a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
	}

	public static class Debug
	{
		public static bool quiet = Environment.GetEnvironmentVariable("GAME_LOG") == "off";
		public static void Log(object message) { if (!quiet) Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string path;
		static bool dirty;

		/// <summary>The file that holds the preferences; setting it reloads them from there.</summary>
		public static string FilePath
		{
			get
			{
				return path ?? (path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".endless-runner", "playerprefs.json"));
			}
			set { Flush(); path = value; values = null; }
		}

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
						: new Dictionary<string, JsonElement>();
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			dirty = true;
		}

		/// <summary>Writes the changes not yet in the file (the engine calls it after each frame).</summary>
		internal static void Flush()
		{
			if (dirty) Save();
		}

		public static void Save()
		{
			dirty = false;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); dirty = true; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? (int) v.GetDouble() : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? (float) v.GetDouble() : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Where the game's data files are: the build copies src/Resources beside the program.</summary>
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(GameObject)); }

		public static Object Load(string path, Type type)
		{
			if (type == typeof(TextAsset))
			{
				foreach (var ext in new[] { ".xml", ".txt", ".json", "" })
				{
					var file = Path.Combine(folder, path + ext);
					if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
				}
				return null;
			}
			if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(1, 1) { name = Path.GetFileName(path) };
			// Prefabs and art are not files here: a prefab is a blank placeholder with a renderer.
			return Engine.Asset(() =>
			{
				var go = new GameObject(Path.GetFileName(path));
				go.AddComponent<MeshRenderer>();
				return go;
			});
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction
	{
		internal string sceneName;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Application
	{
		internal static bool reachable = true;
		internal static bool quitRequested;
		internal static readonly List<AsyncOperation> pendingLoads = new List<AsyncOperation>();
		public static bool runInBackground;

		/// <summary>Set by the host: whether the device is online.</summary>
		public static bool online { get { return reachable; } set { reachable = value; } }
		public static bool isQuitting { get { return quitRequested; } }

		public static NetworkReachability internetReachability
		{
			get { return reachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); }

		public static void Quit() { Console.WriteLine("[quit]"); quitRequested = true; }

		public static AsyncOperation LoadLevelAsync(string sceneName)
		{
			var op = new AsyncOperation { sceneName = sceneName };
			pendingLoads.Add(op);
			return op;
		}
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return 2048; } }
	}

	public static class QualitySettings
	{
		public static int antiAliasing;
		public static int level;
		public static void SetQualityLevel(int index) { level = index; }
	}
}
