// Stand-in for the Unity engine's Application and PlayerPrefs (UnityEngine), which can't run here:
// scenes are not loaded, and the preferences are kept in a file under persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {

	public static class Application {
		public static string persistentDataPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "Game");
		public static string loadedLevelName { get; private set; }

		/// <summary>Destroys every object of the scene and records the level's name.</summary>
		public static void LoadLevel (string name) {
			foreach (GameObject go in Engine.Objects) {
				go.destroyed = true;
			}
			Engine.Objects.Clear();
			loadedLevelName = name;
		}
	}

	public static class PlayerPrefs {
		private static Dictionary<string, string> prefs;
		private static string loadedFrom;

		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		private static Dictionary<string, string> Prefs {
			get {
				if (loadedFrom != FilePath) {
					loadedFrom = FilePath;
					prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static string GetString (string key, string defaultValue) {
			return Prefs.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString (string key, string value) {
			Prefs[key] = value;
		}

		public static void Save () {
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
		}
	}
}
