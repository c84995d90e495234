// Stand-in for the game engine (UnityEngine): input, time, screen, saved preferences, scene loading,
// logging, web requests and immediate-mode GUI, as far as the scripts in src/ call them. The host
// (stubs/UnityEngine/Host.cs) sets the input and the screen. Not the engine's own code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	/// <summary>
	/// A key name that matches no key gives false in this stub, where Unity throws an
	/// ArgumentException. Names are lowercased before the lookup, so Host.Key("space", true) and
	/// GetKey("Space") both see the same entry.
	/// </summary>
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { N }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The device's state for this frame, as the host set it; presses and releases last one frame.</summary>
	public static class Input {
		internal static bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		internal static HashSet<string> keys = new HashSet<string>(), keysDown = new HashSet<string>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int b) { return held[b]; }
		public static bool GetMouseButtonDown(int b) { return down[b]; }
		public static bool GetMouseButtonUp(int b) { return up[b]; }
		public static bool GetKey(string key) { return keys.Contains(key.ToLowerInvariant()); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
		public static bool anyKey { get { return keys.Count > 0 || held.Any(h => h); } }
		public static bool anyKeyDown { get { return keysDown.Count > 0 || down.Any(d => d); } }
		internal static void EndFrame() {
			Array.Clear(down, 0, 3);
			Array.Clear(up, 0, 3);
			keysDown.Clear();
			touches = new Touch[0];
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	/// <summary>String preferences kept in a file, read at first use and written by Save() and on quit.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> data;
		internal static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Data {
			get {
				if (data == null) {
					data = new Dictionary<string, string>();
					if (File.Exists(file)) {
						foreach (string line in File.ReadAllLines(file)) {
							int tab = line.IndexOf('\t');
							if (tab > 0) { data[line.Substring(0, tab)] = line.Substring(tab + 1); }
						}
					}
				}
				return data;
			}
		}
		internal static void Forget() { data = null; }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static string GetString(string key, string defaultValue = "") { string v; return Data.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Data[key] = value; }
		public static void Save() { File.WriteAllLines(file, Data.Select(p => p.Key + "\t" + p.Value)); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static bool quit { get; internal set; }
		/// <summary>Loads the registered scene at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void LoadLevel(string name) {
			int index;
			if (Engine.sceneNames.TryGetValue(name, out index)) { LoadLevel(index); }
			else { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings"); }
		}
		public static void Quit() {
			PlayerPrefs.Save();
			quit = true;
		}
	}

	public static class Debug {
		public static List<string> logs = new List<string>();
		public static void Log(object message) { Write("" + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		public static void LogException(Exception e) { Write("Exception: " + e); }
		static void Write(string s) {
			logs.Add(s);
			Console.WriteLine(s);
		}
	}

	public class WWWForm {
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string field, int value) { AddField(field, value.ToString()); }
		public void AddField(string field, string value) { fields.Add(new KeyValuePair<string, string>(field, value)); }
	}

	/// <summary>Posts the form over HTTP for real; the standard http_proxy setting applies.</summary>
	public class WWW {
		static HttpClient client;
		internal static List<Task> pending = new List<Task>();
		volatile bool done;
		public bool isDone { get { return done; } }
		public string text = "";
		public string error;

		public WWW(string url, WWWForm form) {
			if (client == null) { client = new HttpClient(); }
			pending.Add(Task.Run(async () => {
				try {
					HttpResponseMessage answer = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
					text = await answer.Content.ReadAsStringAsync();
					if (!answer.IsSuccessStatusCode) { error = (int)answer.StatusCode + " " + answer.ReasonPhrase; }
				}
				catch (Exception e) { error = e.Message; }
				done = true;
			}));
		}
	}

	public static class GUI {
		public static GUISkin skin;
		/// <summary>The box texts drawn in this frame's OnGUI.</summary>
		public static List<string> boxes = new List<string>();
		/// <summary>
		/// This stub draws nothing, unlike Unity, which draws the box at the given Rect. It ignores
		/// the position and only records the text.
		/// </summary>
		public static void Box(Rect position, string text) { boxes.Add(text); }
	}

	public enum FullScreenMovieControlMode { CancelOnInput }

	public static class Handheld {
		/// <summary>The last movie asked for.</summary>
		public static string movie;
		/// <summary>
		/// Nothing plays in this stub, unlike Unity, which plays the movie full screen on handheld
		/// devices. It only keeps the path and ignores the colour and control mode.
		/// </summary>
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { movie = path; }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}

	public class ExecuteInEditMode : Attribute { }
}
