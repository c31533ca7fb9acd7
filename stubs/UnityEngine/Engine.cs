// Stand-in for the Unity engine (UnityEngine): values, assets and the engine's static services that
// the game's scripts call. There is no sound device, browser or APK: see each class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 one {
			get { return new Vector3(1, 1, 1); }
		}
	}

	public struct Quaternion {
		public static Quaternion identity {
			get { return new Quaternion(); }
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class SerializeField : Attribute {
	}

	public class Sprite : Object {
	}

	public class Font : Object {
	}

	public class AudioClip : Object {
	}

	// No sound device: Play only marks the source playing.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		public void Play() {
			isPlaying = clip != null;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1;
		public bool interactable = true;
	}

	public enum KeyCode {
		None,
		Escape
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return key == PlayerLoop.keyDown;
		}
	}

	public static class Time {
		// A power of two, so that frames add up to whole seconds exactly.
		public const float deltaTime = 1f / 64;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		// max is excluded, as in Unity.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Application {
		public static string identifier = "com.wordsearch.game";
		// The output folder, which holds assets/ as the APK does.
		public static string dataPath = Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);
		// No browser: the last address opened is kept here and printed.
		public static string openedURL;
		static string persistentPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "WordSearch");

		// A writable folder that stays between runs; a host may point it elsewhere.
		public static string persistentDataPath {
			get {
				Directory.CreateDirectory(persistentPath);
				return persistentPath;
			}
			set { persistentPath = value; }
		}

		// Takes effect at the next frame.
		public static void LoadLevel(int index) {
			PlayerLoop.nextLevel = index;
		}

		public static void Quit() {
			Debug.Log("Application.Quit");
			PlayerLoop.quit = true;
		}

		public static void OpenURL(string url) {
			Debug.Log("OpenURL " + url);
			openedURL = url;
		}
	}

	/// <summary>
	/// Save writes the values to a file in persistentDataPath; the first read after a start, or after
	/// persistentDataPath changes, reads them back.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> values;
		static string loadedFrom;

		static string FilePath {
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, int> Values {
			get {
				if (loadedFrom != Application.persistentDataPath) {
					loadedFrom = Application.persistentDataPath;
					values = new Dictionary<string, int>();
					if (File.Exists(FilePath)) {
						foreach (string[] line in File.ReadAllLines(FilePath).Select(l => l.Split('\t'))) values[line[0]] = int.Parse(line[1]);
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
		}

		public static void Save() {
			File.WriteAllLines(FilePath, Values.Select(v => v.Key + "\t" + v.Value));
		}
	}

	/// <summary>
	/// "jar:file://A!/B" reads entry B of archive A. Here A is a folder, so it reads the file A/B, at
	/// once.
	/// </summary>
	public class WWW {
		public byte[] bytes = new byte[0];
		// As in Unity, a failed load sets error and leaves bytes empty.
		public string error;

		public WWW(string url) {
			string[] archiveAndEntry = url.Substring("jar:file://".Length).Split("!/");
			try {
				bytes = File.ReadAllBytes(Path.Combine(archiveAndEntry[0], archiveAndEntry[1]));
			} catch (IOException e) {
				error = e.Message;
			}
		}

		public bool isDone {
			get { return true; }
		}
	}
}
