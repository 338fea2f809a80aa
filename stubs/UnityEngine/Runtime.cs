// Stand-in for the Unity engine, not the engine: time, screen, input, platform, JSON, log and scene loading.
using System;
using System.IO;
using System.Text.Json;
using UnityEngine.StandIn;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime => Host.FrameTime * timeScale;
	}

	public static class Screen {
		/// <summary>
		/// The screen is fixed at 1280 by 720, whereas Unity reports the size of the actual window
		/// or display.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public enum KeyCode { None, UpArrow, DownArrow, RightArrow, LeftArrow, F9, F10, F12 }

	public static class Input {
		public static bool GetKey(KeyCode key) => Host.held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);
	}

	public enum RuntimePlatform { LinuxPlayer, Android, WindowsEditor }

	// UNITY_PLATFORM names the platform to play (LinuxPlayer by default); UNITY_PERSISTENT_DATA_PATH the save folder.
	public static class Application {
		public static RuntimePlatform platform => Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.LinuxPlayer;
		public static bool isEditor => platform == RuntimePlatform.WindowsEditor;

		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "SNW");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}

	public static class JsonUtility {
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

		public static T FromJson<T>(string json) {
			try {
				return JsonSerializer.Deserialize<T>(json, options);
			} catch (JsonException e) {
				throw new ArgumentException("JSON parse error: " + e.Message, e);
			}
		}
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);
	}
}
