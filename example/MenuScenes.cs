// Scenes 0 (logos), 1 (main menu) and 4 (credits), as the scripts expect them.
using UnityEngine;
using static Footlol.Build;

namespace Footlol {
	public static partial class Scenes {
		/// <summary>
		/// The five logos are all centred at one size and start hidden.
		/// </summary>
		public static void Logos() {
			Awe();
			MainCamera();
			Add<AWE_Logos>("Logos");
			for(int i = 1; i <= 5; i++) Image("Logo" + i, null, 0, 0, 0.6f, 0.3f, false);
		}

		public static void MainMenu() {
			Awe();
			MainCamera().gameObject.AddComponent<CameraAlign>();
			// Unlike Match, nothing here goes through Script, so only the fields set on these
			// lines have art.
			Add<A_menu_TV>("Frigate_TV").TVcolor = Mat("TVcolor");
			Add<A_menu_tv_screen>("TV_screen").gameObject.AddComponent<Renderer>().material = Mat("TV_screen");
			A_MainMenuProc m = Add<A_MainMenuProc>("MainMenu");

			// LogoAndPlay is the only window shown at start.
			m.LogoAndPlay = Window("LogoAndPlay", true);
			Image("GameLogo", m.LogoAndPlay, 0, 0.6f, 0.5f, 0.2f);
			m.Play = Button("Play", m.LogoAndPlay, 0, 0, 0.2f, 0.08f);
			m.OptionsButton = Button("OptionsButton", m.LogoAndPlay, 0, -0.3f, 0.15f, 0.05f);
			m.Credits = Button("Credits", m.LogoAndPlay, 0, -0.5f, 0.15f, 0.05f);

			m.Options = Window("Options", false);
			Label("OptionsTitle", m.Options, 0, 0.8f, Langs("Настройки", "Options", "Optionen", "Options", "Opciones"));
			// The five language buttons sit on one row, from x -0.4 to 0.4 in steps of 0.2.
			m.Lang0 = Button("Lang0", m.Options, -0.4f, -0.8f, 0.06f, 0.04f);
			m.Lang1 = Button("Lang1", m.Options, -0.2f, -0.8f, 0.06f, 0.04f);
			m.Lang2 = Button("Lang2", m.Options, 0, -0.8f, 0.06f, 0.04f);
			m.Lang3 = Button("Lang3", m.Options, 0.2f, -0.8f, 0.06f, 0.04f);
			m.Lang4 = Button("Lang4", m.Options, 0.4f, -0.8f, 0.06f, 0.04f);
			// Anti-aliasing starts unchecked and mute starts checked.
			m._Opt_AA = Check("_Opt_AA", m.Options, -0.3f, 0.5f, false);
			Label("AALabel", m.Options, -0.2f, 0.5f, Langs("Сглаживание", "Anti-aliasing", "Kantenglättung", "Anticrénelage", "Antialiasing"));
			m._Opt_Mute = Check("_Opt_Mute", m.Options, -0.3f, 0.3f, true);
			Label("SoundLabel", m.Options, -0.2f, 0.3f, Langs("Звук", "Sound", "Ton", "Son", "Sonido"));

			m.OptionsPC = Window("OptionsPC", false);
			m._Opt_Windowed = Check("_Opt_Windowed", m.OptionsPC, 0.3f, 0.5f, false);
			Label("WindowedLabel", m.OptionsPC, 0.4f, 0.5f, Langs("В окне", "Windowed", "Fenster", "Fenêtré", "Ventana"));
			for(int i = 0; i < 5; i++) {
				// Rows step down by 0.15: i 0 is at y 0.3 and i 4 at -0.3. Each label sits 0.1 to
				// the right of its check.
				m.Reso[i] = Check("Reso" + i, m.OptionsPC, 0.3f, 0.3f - 0.15f * i, false);
				m.Reso_Label[i] = Label("Reso_Label" + i, m.OptionsPC, 0.4f, 0.3f - 0.15f * i, Same(""));
			}

			m.ModeSelection = Window("ModeSelection", false);
			m.PlayTournament = Button("PlayTournament", m.ModeSelection, -0.5f, 0, 0.2f, 0.1f);
			m.PlayQuick = Button("PlayQuick", m.ModeSelection, 0, 0, 0.2f, 0.1f);
			m.PlayMulty = Button("PlayMulty", m.ModeSelection, 0.5f, 0, 0.2f, 0.1f);
			// Image objects also carry the AWE_gui that Gui added, and these fields want that
			// component.
			m.LockHint_1_locker = Image("LockHint_1_locker", m.ModeSelection, 0, 0.1f, 0.05f, 0.05f).GetComponent<AWE_gui>();
			m.LockHint_2_locker = Image("LockHint_2_locker", m.ModeSelection, 0.5f, 0.1f, 0.05f, 0.05f).GetComponent<AWE_gui>();
			m.LockHint_1 = Image("LockHint_1", m.ModeSelection, 0, -0.4f, 0.3f, 0.1f, false).GetComponent<AWE_gui>();
			m.LockHint_2 = Image("LockHint_2", m.ModeSelection, 0.5f, -0.4f, 0.3f, 0.1f, false).GetComponent<AWE_gui>();
			// These labels are passed active false, so they start deactivated and update
			// themselves every frame.
			m.LockHint_1_lockerLabel = Label("LockHint_1_lockerLabel", m.ModeSelection, 0, -0.4f,
				Langs("Пройдите уровень 5", "Win level 5 to unlock", "Gewinne Level 5", "Gagnez le niveau 5", "Gana el nivel 5"), false).gameObject;
			m.LockHint_2_lockerLabel = Label("LockHint_2_lockerLabel", m.ModeSelection, 0.5f, -0.4f,
				Langs("Пройдите уровень 10", "Win level 10 to unlock", "Gewinne Level 10", "Gagnez le niveau 10", "Gana el nivel 10"), false).gameObject;

			// Exit and Back belong to no window; Back starts hidden.
			m.ExitButton = Button("ExitButton", null, 0.9f, -0.9f);
			m.BackButton = Button("BackButton", null, -0.9f, -0.9f, 0.1f, 0.05f, false);
		}

		public static void Credits() {
			Awe();
			MainCamera();
			AWE_cast c = Add<AWE_cast>("Credits");
			c.Title = Mat("Title");
			c.Text = Mat("Text");
			c.Credits = new string[] {
				"_FOOTLOL", "football with abilities", " ", "_Game design", "the footlol team", " ", "_Programming", "the footlol team", " ",
				"_Art", "the footlol team", " ", "_Music and sound", "the footlol team", " ", "_Testers", "our friends", " ",
				"_Thanks", "everyone who played", " ", "_See you on the field!"
			};
			// Fifteen labels share the centre with text " " and update every frame. AWE_cast is
			// their parent.
			for(int i = 0; i < 15; i++) Label("Line" + i, c, 0, 0, Same(" ")).SelfUpdateEveryFrame = true;
		}
	}
}
