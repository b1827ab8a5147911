// Each test starts the program afresh on its own saved-prefs file and drives it as a player would.
using System;
using System.IO;
using Footlol;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds one instance per test, so the constructor and Dispose bracket each test.
/// </summary>
public abstract class Play : IDisposable {
	/// <summary>
	/// A new Guid per instance gives every test its own prefs file, and Dispose deletes it.
	/// </summary>
	protected readonly string Prefs = Path.Combine(Path.GetTempPath(), "footlol-test-" + Guid.NewGuid() + ".prefs");
	protected Game Game;

	protected Play() {
		// This must be set before the Game is built so that it reads and writes this file.
		Environment.SetEnvironmentVariable("FOOTLOL_PREFS", Prefs);
		Game = new Game();
	}

	// The program closed and started again on the same prefs.
	protected void Restart() {
		// Saving first lets keys set by the test or the game reach the next Game.
		PlayerPrefs.Save();
		Game = new Game();
	}

	protected void Click(string name) { Assert.True(Game.Click(name), "no visible " + name + "\n" + Game.Screen_()); }
	protected static bool Shown(string name) { return Game.Find(name) != null; }
	protected void MainMenu() {
		// 18 s lets every logo run out with no key pressed.
		Game.Wait(18);
		Assert.Equal(1, Application.loadedLevel);
	}

	// A match started as the map's Play starts it (A_menu_map.Update): the level, its game type, the slots with
	// their charges, then scene 3; straight from the main menu, as MapTests covers the map's own way there.
	protected void Match(int level, params int[] abilities) {
		MainMenu();
		A_MapPoints.PointSelected = level;
		AWE_trueGlobal.GameModeType = AWE_trueGlobal.TournamentTypeTime[level][0];
		for(int i = 0; i < 7; i++) {
			// Slots past the given abilities get type 25 with no charge; a given one gets its
			// abilsCountPick charge.
			AWE_trueGlobal.SelectedAbilsType7[i] = i < abilities.Length ? abilities[i] : 25;
			AWE_trueGlobal.SelectedAbilsCountSaveOnStart7[i] = i < abilities.Length ? AWE_trueGlobal.abilsCountPick[abilities[i]] : 0;
		}
		AWE.SetRenderMode(3);
		Game.Frames(1);
		Assert.Equal(3, Application.loadedLevel);
	}
	protected void KickOff() {
		Game.Wait(7.1f);
		Assert.True(AWE_trueGlobal.BeginMatch);
	}
	// Clicks the ability's slot (1-7), then taps the field there.
	protected void Use(int slot, float x, float z, float hold = 0) {
		Click("AbilButtons" + (slot - 1));
		Game.TapField(x, z, hold);
	}
	protected void Tap(Component c) { Game.TapField(c.transform.position.x, c.transform.position.z); }
	protected static A_PlayerAI[] Team(int t) {
		GameObject[] all = GameObject.FindGameObjectsWithTag("team" + t);
		return Array.ConvertAll(all, g => g.GetComponent<A_PlayerAI>());
	}

	public void Dispose() {
		// Any engine error logged during the test fails it.
		Assert.Empty(Engine.Errors);
		File.Delete(Prefs);
	}
}
