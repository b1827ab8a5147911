// Each test starts the program afresh on its own saved-prefs file and drives it as a player would.
using System;
using System.IO;
using Footlol;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable {
	protected readonly string Prefs = Path.Combine(Path.GetTempPath(), "footlol-test-" + Guid.NewGuid() + ".prefs");
	protected Game Game;

	protected Play() {
		Environment.SetEnvironmentVariable("FOOTLOL_PREFS", Prefs);
		Game = new Game();
	}

	// The program closed and started again on the same prefs.
	protected void Restart() {
		PlayerPrefs.Save();
		Game = new Game();
	}

	protected void Click(string name) { Assert.True(Game.Click(name), "no visible " + name + "\n" + Game.Screen_()); }
	protected static bool Shown(string name) { return Game.Find(name) != null; }
	protected void MainMenu() {
		Game.Wait(18);
		Assert.Equal(1, Application.loadedLevel);
	}

	public void Dispose() {
		Assert.Empty(Engine.Errors);
		File.Delete(Prefs);
	}
}
