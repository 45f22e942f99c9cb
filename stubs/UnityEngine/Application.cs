// Stand-in for the Unity engine: Application, Resources, Time, Screen, Input and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Application {
		/// <summary>
		/// Settings the host sets: folders on this machine.
		/// </summary>
		public static string persistentDataPath = Path.GetTempPath();
		public static string streamingAssetsPath = Path.GetTempPath();
		public static string loadedLevelName = string.Empty;

		public static SystemLanguage systemLanguage {
			get {
				SystemLanguage language;
				string name = CultureInfo.CurrentCulture.IsNeutralCulture || CultureInfo.CurrentCulture.Parent == CultureInfo.InvariantCulture ? CultureInfo.CurrentCulture.EnglishName : CultureInfo.CurrentCulture.Parent.EnglishName;
				return Enum.TryParse(name, out language) ? language : SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// The scene changes at the end of the frame; the host then builds the new one.
		/// </summary>
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Player.levelRequested = true;
		}

		public static void Quit() {
			Debug.Log("Application.Quit");
		}

		public static void OpenURL(string url) {
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public static class Time {
		public const float deltaTime = 0.02f;

		public static float time {
			get { return (float)Player.now; }
		}
	}

	public static class Screen {
		public static int width = 1190;
		public static int height = 640;

		public static Resolution currentResolution {
			get { return new Resolution { width = width, height = height }; }
		}
	}

	public static class Input {
		/// <summary>
		/// Host: the keys held, the pointer, and the text typed in this frame.
		/// </summary>
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static string inputString = string.Empty;

		public static bool GetKey(KeyCode key) {
			return keysHeld.Contains(key);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public class Texture2D : Object {
	}

	/// <summary>
	/// The art is missing: every sprite is a blank placeholder one unit square, named by its resource
	/// path; its texture has the path's last segment as name.
	/// </summary>
	public class Sprite : Object {
		public Texture2D texture { get; internal set; }

		public Bounds bounds {
			get { return new Bounds(Vector3.zero, new Vector3(1, 1, 0)); }
		}
	}

	public static class Resources {
		/// <summary>
		/// A TextAsset from Resources/&lt;path&gt;.json or .txt in the output folder, else null.
		/// </summary>
		public static Object Load(string path) {
			foreach (string extension in new[] { ".json", ".txt" }) {
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
				if (File.Exists(file)) {
					return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
				}
			}
			return null;
		}

		public static T Load<T>(string path) where T : Object {
			if (typeof(T) == typeof(Sprite)) {
				return (T)(Object)new Sprite { name = path, texture = new Texture2D { name = path.Substring(path.LastIndexOf('/') + 1) } };
			}
			return Load(path) as T;
		}
	}
}
