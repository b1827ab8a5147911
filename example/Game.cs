// The host: what Unity's player does for footlol. It builds each scene when Application.LoadLevel asks for it,
// runs frames at a fixed step, turns typed commands into input and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using UnityEngine;

namespace Footlol {
	public class Game {
		public const float Step = 0.02f;
		public static readonly string[] SceneNames = { "logos", "main menu", "map", "match", "credits" };
		public static readonly string[] LangNames = { "RU", "EN", "DE", "FR", "ES" };

		// A fresh start of the program: the scripts' statics as at launch, the saved prefs read again, scene 0.
		public Game(int seed = 1) {
			Engine.Clear();
			// Open generic definitions are skipped because their statics belong to each
			// constructed type, not to the definition.
			foreach(Type t in typeof(AWE).Assembly.GetTypes())
				if(!t.IsGenericTypeDefinition) Relaunch(t);
			PlayerPrefs.Reload();
			PhotonPeer.Reset();
			UnityEngine.Random.Seed(seed);
			Time.timeScale = 1;
			// The player starts in the size and mode it was last left in (1024 x 768 full screen at the first start).
			Screen.SetResolution(PlayerPrefs.HasKey("Screen width") ? PlayerPrefs.GetInt("Screen width") : 1024,
				PlayerPrefs.HasKey("Screen height") ? PlayerPrefs.GetInt("Screen height") : 768, !PlayerPrefs.HasKey("Screen full") || PlayerPrefs.GetInt("Screen full") == 1);
			QualitySettings.antiAliasing = 0;
			AudioListener.volume = 1;
			Engine.QuitRequested = false;
			Engine.Errors.Clear();
			Engine.FrameTime = Step;
			// The indices follow SceneNames, which Status reads by Application.loadedLevel, so a
			// scene added here needs a name there too.
			Engine.Scenes[0] = Scenes.Logos;
			Engine.Scenes[1] = Scenes.MainMenu;
			Engine.Scenes[2] = Scenes.Map;
			Engine.Scenes[3] = Scenes.Match;
			Engine.Scenes[4] = Scenes.Credits;
			Engine.LoadLevel(0);
		}

		// A type's statics as at launch: cleared, then its static constructor run again (reflection's Invoke of a
		// type initializer does not run it a second time on .NET 10, so a call is emitted).
		static void Relaunch(System.Type t) {
			foreach(FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if(!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if(t.TypeInitializer == null) return;
			// The method is attached to the type's module and skips visibility checks, so it can
			// call a private static constructor.
			DynamicMethod init = new DynamicMethod("init", null, System.Type.EmptyTypes, t.Module, true);
			ILGenerator il = init.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			((Action)init.CreateDelegate(typeof(Action)))();
		}

		public bool Quit { get { return Engine.QuitRequested; } }

		public void Frames(int n) {
			// Stops as soon as the scripts ask to quit, and the remaining frames are dropped.
			for(int i = 0; i < n && !Quit; i++) Engine.Frame();
		}
		/// <summary>
		/// At 0.02 s a step, 1 s is 50 frames. A wait under half a step can round to no frame at
		/// all.
		/// </summary>
		public void Wait(float seconds) { Frames(Mathf.RoundToInt(seconds / Step)); }

		// One pointer press and release at a screen point (pixels, y from the bottom), held for some frames.
		public void Tap(Vector3 at, int heldFrames = 1) {
			Input.SetMouse(at, true);
			Frames(heldFrames);
			// The release is followed by one more frame, so the scripts see the button go up
			// before the next command.
			Input.SetMouse(at, false);
			Frames(1);
		}
		public bool Click(string name) {
			GameObject g = Find(name);
			if(g != null) {
				Vector3 p = g.transform.position;
				// An element's position is a fraction of the screen, so it is scaled to pixels
				// here. For example, x 0.5 on a 1024-wide screen is 512.
				Tap(new Vector3(p.x * Screen.width, p.y * Screen.height, 0));
				return true;
			}
			// A text bar's area is where its OnGUI draws it: in GUI units of its font size, y from the top.
			foreach(AWE_guiProcTextBar bar in UnityEngine.Object.FindObjectsOfType(typeof(AWE_guiProcTextBar)))
				if(bar.name == name && bar.Enabled) {
					Rect r = (Rect)Private(bar, "TexBarArea");
					float sx = (float)Private(bar, "FontSizeX"), sy = (float)Private(bar, "FontSizeY");
					// The area's y runs from the top, while Tap wants y from the bottom, hence the
					// flip.
					Tap(new Vector3((r.x + r.width / 2) * sx, Screen.height - (r.y + r.height / 2) * sy, 0));
					return true;
				}
			return false;
		}
		static object Private(object o, string field) {
			return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}
		public void TapField(float x, float z, float hold = 0) {
			// A hold of 0 still presses for one frame.
			Tap(Camera.main.WorldToScreenPoint(new Vector3(x, 0, z)), Math.Max(1, Mathf.RoundToInt(hold / Step)));
		}
		public void Key(KeyCode key) {
			Input.SetKey(key, true);
			Frames(1);
			Input.SetKey(key, false);
			Frames(1);
		}
		public void Type(string text) {
			Input.inputString = text;
			Frames(1);
		}

		// A visible element by name, the topmost if several share it.
		public static GameObject Find(string name) {
			GameObject found = null;
			foreach(AWE_gui gui in UnityEngine.Object.FindObjectsOfType(typeof(AWE_gui)))
				if(gui.name == name && gui.Visible) found = gui.gameObject;
			return found;
		}

		public string Do(string line) {
			string[] a = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if(a.Length == 0 || a[0].StartsWith("#")) return "";
			// The rest keeps inner spaces, so click can take names with spaces in them.
			string rest = line.Trim().Substring(a[0].Length).Trim();
			try {
				switch(a[0]) {
				case "click": return Click(rest) ? "" : "no visible element " + rest + "\n";
				// The command takes y from the top, as Help says, and Tap takes it from the
				// bottom.
				case "tap": Tap(new Vector3(F(a[1]), Screen.height - F(a[2]), 0)); return "";
				case "field": TapField(F(a[1]), F(a[2]), a.Length > 3 ? F(a[3]) : 0); return "";
				case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); return "";
				// Writing \n and \b as two characters in a command line gives a newline and a
				// backspace.
				case "type": Type(rest.Replace("\\n", "\n").Replace("\\b", "\b")); return "";
				case "zoom": Input.Scroll(F(a[1])); Frames(1); return "";
				case "wait": Wait(F(a[1])); return "";
				case "screen": return Screen_();
				case "state": return State();
				case "peer": return Peer.Do(a);
				case "quit": Application.Quit(); Frames(1); return "";
				case "help": return Help;
				}
			} catch(Exception e) when(e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
				return "bad command: " + line + "\n";
			}
			return "unknown command: " + a[0] + " (help lists them)\n";
		}
		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		public const string Help = "commands: click NAME | tap X Y (pixels from the top left) | field X Z [SECONDS held] | key KEY | type TEXT | zoom AMOUNT\n"
			+ "  | wait SECONDS | screen | state | peer [...] | quit\n";

		// What the screen shows: every visible element from the top down, buttons [x], images <x>, labels with their text.
		public static string Screen_() {
			List<KeyValuePair<Vector3, string>> items = new List<KeyValuePair<Vector3, string>>();
			foreach(AWE_gui gui in UnityEngine.Object.FindObjectsOfType(typeof(AWE_gui))) {
				if(!gui.Visible) continue;
				AWE_guiProc_button b = gui.GetComponent<AWE_guiProc_button>();
				string s = b == null ? "<" + gui.name + ">" : "[" + gui.name + (b.CheckStateON != null ? (b.State ? " x" : " -") : "") + (b.Enabled ? "" : " off") + "]";
				items.Add(new KeyValuePair<Vector3, string>(gui.transform.position, s));
			}
			foreach(GUIText t in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
				if(t.text.Trim() != "") items.Add(new KeyValuePair<Vector3, string>(t.transform.position, t.name + ": \"" + t.text.Replace("\n", " / ") + "\""));
			foreach(AWE_guiProcTextBar bar in UnityEngine.Object.FindObjectsOfType(typeof(AWE_guiProcTextBar)))
				if(bar.Enabled) items.Add(new KeyValuePair<Vector3, string>(new Vector3(bar.alignHorizontal * 0.5f + 0.5f, bar.alignVertical * 0.5f + 0.5f, 0), bar.name + ": [" + bar.text + "]"));
			// Higher rows come first, and items within a row go left to right.
			items.Sort((x, y) => Row(x) != Row(y) ? Row(y).CompareTo(Row(x)) : x.Key.x.CompareTo(y.Key.x));
			StringBuilder sb = new StringBuilder("== " + Status() + " ==\n");
			float row = float.NaN;
			foreach(KeyValuePair<Vector3, string> i in items) {
				// A new row starts a new line, and items sharing a row are joined by two spaces.
				if(!float.IsNaN(row) && row != Row(i)) sb.Append('\n');
				else if(!float.IsNaN(row)) sb.Append("  ");
				row = Row(i);
				sb.Append(i.Value);
			}
			return sb.Append('\n').ToString();
		}
		// The screen's rows, 0.02 of its height each.
		static float Row(KeyValuePair<Vector3, string> i) { return Mathf.RoundToInt(i.Key.y / 0.02f); }

		public static string Status() {
			// Both indices must be in range, so loadedLevel must be 0 to 4 and LANG 0 to 4.
			return "scene " + Application.loadedLevel + " (" + SceneNames[Application.loadedLevel] + ") | money " + AWE_trueGlobal.Money
				+ " | lang " + LangNames[AWE.LANG];
		}

		public static string State() {
			StringBuilder sb = new StringBuilder(Status() + "\n");
			sb.Append("screen " + Screen.width + " x " + Screen.height + (Screen.fullScreen ? " full" : " windowed") + " | anti-aliasing " + QualitySettings.antiAliasing
				+ " | volume " + AudioListener.volume + " | camera " + Camera.main.transform.position + "\n");
			sb.Append("mode " + AWE_trueGlobal.MapMenuMode + " | name " + AWE_trueGlobal.Name + " | wins " + AWE_trueGlobal.WinsCounter + " | planet " + AWE_trueGlobal.PlanetSelectedInSpace + "\n");
			sb.Append("levels ");
			// The 60 levels print in six groups of ten.
			for(int i = 0; i < 60; i++) sb.Append(AWE_trueGlobal.LevelsGRID[i]).Append(i % 10 == 9 ? " " : "");
			sb.Append("\n");
			sb.Append(Scenes.MapState());
			sb.Append(Scenes.MatchState());
			foreach(string e in Engine.Errors) sb.Append("error: " + e + "\n");
			return sb.ToString();
		}
	}
}
