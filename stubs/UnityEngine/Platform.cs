// Plain stand-in for UnityEngine's platform services (Unity 4 API): Input (set by the host each frame), Screen, Time,
// Application, QualitySettings, PlayerPrefs (kept in a file, path from the FOOTLOL_PREFS setting), Debug, and the attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public enum KeyCode {
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input {
		static Vector3 mouse;
		static bool held, wasHeld;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), wasKeys = new HashSet<KeyCode>();
		static float scroll;
		public static string inputString = "";

		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is tracked, so buttons 1 and 2 always read as not pressed, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool anyKey { get { return held || keys.Count > 0; } }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && !keys.Contains(key) && wasKeys.Contains(key); }
		/// <summary>
		/// Every axis name other than the scroll wheel gives 0, unlike Unity, where configured axes
		/// such as Horizontal report input and an unset name throws.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? scroll : 0; }

		// Host side: the state for the next frame.
		public static void SetMouse(Vector3 position, bool down) { mouse = position; held = down; }
		public static void SetKey(KeyCode key, bool down) { if(down) keys.Add(key); else keys.Remove(key); }
		public static void Scroll(float amount) { scroll = amount; }
		internal static void EndFrame() {
			wasHeld = held;
			wasKeys = new HashSet<KeyCode>(keys);
			scroll = 0;
			inputString = "";
		}
	}

	public struct Resolution {
		public int width, height;
	}

	public static class Screen {
		public static int width = 1024, height = 768;
		static bool full = true;
		public static bool fullScreen { get { return full; } set { SetResolution(width, height, value); } }
		public static Resolution[] resolutions = {
			new Resolution { width = 640, height = 480 }, new Resolution { width = 800, height = 600 },
			new Resolution { width = 1024, height = 768 }, new Resolution { width = 1280, height = 720 },
			new Resolution { width = 1366, height = 768 }, new Resolution { width = 1920, height = 1080 }
		};
		public static void SetResolution(int w, int h, bool full) {
			Resolution max = resolutions[resolutions.Length - 1];
			width = Math.Min(w, max.width);
			height = Math.Min(h, max.height);
			Screen.full = full;
			// As Unity's player, the size and mode are kept for the next start.
			PlayerPrefs.SetInt("Screen width", width);
			PlayerPrefs.SetInt("Screen height", height);
			PlayerPrefs.SetInt("Screen full", full ? 1 : 0);
		}
	}

	public static class Time {
		/// <summary>
		/// Plain fields written from outside, where Unity's are read-only properties the engine
		/// advances and only timeScale can be set.
		/// </summary>
		public static float deltaTime, unscaledDeltaTime, time, realtimeSinceStartup, timeScale = 1;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class QualitySettings {
		public static int antiAliasing;
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;
		static bool dirty;
		public static string Path {
			get { return Environment.GetEnvironmentVariable("FOOTLOL_PREFS") ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".footlol.prefs"); }
		}
		static Dictionary<string, string> All {
			get {
				if(prefs == null) {
					prefs = new Dictionary<string, string>();
					if(File.Exists(Path))
						foreach(string line in File.ReadAllLines(Path)) {
							int tab = line.IndexOf('\t');
							if(tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
						}
				}
				return prefs;
			}
		}
		public static bool HasKey(string key) { return All.ContainsKey(key); }
		public static int GetInt(string key) { string v; int i; return All.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : 0; }
		public static float GetFloat(string key) { string v; float f; return All.TryGetValue(key, out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0; }
		public static string GetString(string key) { string v; return All.TryGetValue(key, out v) ? v : ""; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		static void Set(string key, string value) { All[key] = value; dirty = true; }
		public static void Save() {
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> p in All) lines.Add(p.Key + "\t" + p.Value.Replace("\n", "\\n"));
			File.WriteAllLines(Path, lines);
			dirty = false;
		}
		internal static void Flush() { if(dirty) Save(); }
		// Host side: forget what is in memory, so the next read comes from the file (a restart).
		public static void Reload() { prefs = null; dirty = false; }
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		internal static void LogException(Exception e, string where) {
			string error = where + ": " + e.Message;
			if(!Engine.Errors.Contains(error)) Console.Error.WriteLine(where + ": " + e);
			Engine.Errors.Add(error);
		}
	}

	[AttributeUsage(AttributeTargets.Method)] public class RPC : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
}
