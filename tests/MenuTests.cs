// The logos, the main menu and the credits.
using System.Collections.Generic;
using System.Linq;
using Footlol;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void LogosFadeAKeySkipsOneThenTheMainMenuOpens() {
		// Space skips the second logo, and `MainMenu` waits 18 s for the same logo run to end.
		Game.Wait(1.5f);
		Assert.True(Shown("Logo2"));
		Game.Key(KeyCode.Space);
		Game.Wait(2);
		Assert.False(Shown("Logo2"));
		Assert.True(Shown("Logo4"));
		Game.Wait(12);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("Play"));
	}

	[Fact]
	public void PlayShowsTheModesAndFliesToTheTvBackReturns() {
		MainMenu();
		Click("Play");
		Game.Wait(1);
		Assert.True(Shown("PlayTournament") && Shown("BackButton"));
		Assert.False(Shown("Play") || Shown("ExitButton"));
		// The camera moves to x near 0 for the modes and back to near 1.
		Assert.InRange(CameraAlign.CamCoord.x, 0, 0.05f);
		Click("BackButton");
		Game.Wait(1);
		Assert.True(Shown("Play") && Shown("ExitButton"));
		Assert.False(Shown("PlayTournament"));
		Assert.InRange(CameraAlign.CamCoord.x, 1, 1.05f);
	}

	[Fact]
	public void ALockedModeShowsItsHintForFourSeconds() {
		MainMenu();
		Click("Play");
		// A fresh profile has both locks on; each locked button shows its hint for four seconds
		// and stays on scene 1.
		Assert.True(Shown("LockHint_1_locker") && Shown("LockHint_2_locker"));
		Click("PlayQuick");
		Game.Wait(0.5f);
		Assert.True(Shown("LockHint_1"));
		Assert.Contains("Win level 5", Game.Screen_());
		Game.Wait(4);
		Assert.False(Shown("LockHint_1"));
		Click("PlayMulty");
		Game.Wait(0.5f);
		Assert.True(Shown("LockHint_2"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void OptionsSetAntiAliasingMuteWindowedAndASavedResolution() {
		MainMenu();
		Click("OptionsButton");
		Game.Wait(0.5f);
		// While options are open, the main menu's Play button is disabled.
		Assert.False(Game.Find("Play").GetComponent<AWE_guiProc_button>().Enabled);
		Click("_Opt_AA");
		Click("_Opt_Mute");
		Click("_Opt_Windowed");
		Click("Reso0");
		// AA sets 4×, Mute sets the volume to 0, Windowed clears full screen and `Reso0` is 800
		// wide.
		Assert.Equal(4, QualitySettings.antiAliasing);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Screen.fullScreen);
		Assert.Equal(800, Screen.width);
		Click("Reso4");
		Assert.Contains("screen 1920 x 1080 windowed | anti-aliasing 4 | volume 0 |", Game.State());
		Restart();
		MainMenu();
		// The resolution index and the windowed setting are saved.
		Assert.Equal(4, AWE_trueGlobal.ResolSelected);
		Assert.Contains("screen 1920 x 1080 windowed", Game.State());
	}

	[Fact]
	public void TheFlagsSwitchEveryLabelAndTheLanguageIsRestored() {
		MainMenu();
		Click("OptionsButton");
		// Each flag relabels the open screen at once, and the chosen index 4 is saved.
		Click("Lang2");
		Assert.Contains("OptionsTitle: \"Optionen\"", Game.Screen_());
		Assert.Contains("SoundLabel: \"Ton\"", Game.Screen_());
		Click("Lang4");
		Assert.Contains("OptionsTitle: \"Opciones\"", Game.Screen_());
		Restart();
		MainMenu();
		Assert.Equal(4, AWE.LANG);
		Click("OptionsButton");
		Assert.Contains("SoundLabel: \"Sonido\"", Game.Screen_());
	}

	[Fact]
	public void CreditsScrollInTheirOrderAndReturnAtTheirEndOrOnATap() {
		MainMenu();
		Click("Credits");
		AWE_cast cast = GameObject.Find("Credits").GetComponent<AWE_cast>();
		// Leading underscores and blank lines are dropped from the credit list.
		string[] credits = cast.Credits.Select(c => c.TrimStart('_')).Where(c => c.Trim() != "").ToArray();
		List<string> seen = new List<string>();
		// Every half second, up to 40 s or until the scene changes, the visible lines read from
		// top to bottom must form one run of the list, and the distinct lines seen must follow the
		// list's order.
		for(int i = 0; i < 80 && Application.loadedLevel == 4; i++, Game.Wait(0.5f)) {
			string[] shown = Enumerable.Range(0, 15).Select(n => cast.transform.GetChild(n)).Where(t => t.position.y > 0 && t.position.y < 1 && t.guiText.text.Trim() != "")
				.OrderByDescending(t => t.position.y).Select(t => t.guiText.text).ToArray();
			Assert.Contains(string.Join("|", shown), string.Join("|", credits));
			seen.AddRange(shown);
		}
		Assert.Equal(credits.Distinct(), seen.Distinct());
		Assert.Equal(1, Application.loadedLevel);
		Click("Credits");
		Game.Wait(8);
		// A tap eight seconds in ends the credits early.
		Game.Tap(new Vector3(500, 400, 0));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ExitQuitsTheProgram() {
		MainMenu();
		Click("ExitButton");
		Assert.True(Game.Quit);
		Assert.True(AWE.isQuitting);
	}

	[Fact]
	public void AFirstStartMakesANewProfileASavedOneIsRestored() {
		MainMenu();
		Assert.Equal(500, AWE_trueGlobal.Money);
		// A fresh profile starts with 500, level 0 at 1, level 1 at 0 and level 9 at 5.
		Assert.Equal(1, AWE_trueGlobal.LevelsGRID[0]);
		Assert.Equal(0, AWE_trueGlobal.LevelsGRID[1]);
		Assert.Equal(5, AWE_trueGlobal.LevelsGRID[9]);
		// `Firstrun` marks the prefs as existing, so their money, grid and name are loaded instead
		// of defaults.
		PlayerPrefs.SetInt("Firstrun", 1);
		PlayerPrefs.SetInt("Money", 4321);
		PlayerPrefs.SetInt("lev0", 3);
		PlayerPrefs.SetString("Name", "Saved");
		Restart();
		MainMenu();
		Assert.Equal(4321, AWE_trueGlobal.Money);
		Assert.Equal(3, AWE_trueGlobal.LevelsGRID[0]);
		Assert.Equal("Saved", AWE_trueGlobal.Name);
	}
}
