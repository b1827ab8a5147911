// The map with its levels, skills, store, wardrobe, achievements, tutorial and planets.
using System.Linq;
using Footlol;
using UnityEngine;
using Xunit;

public class MapTests : Play {
	// The map, entered from the main menu by one of its mode buttons.
	void Map(string mode = "PlayTournament") {
		MainMenu();
		Click("Play");
		Click(mode);
		Game.Wait(1);
		// Scene 2 is the map; a mode button reaches it within a second.
		Assert.Equal(2, Application.loadedLevel);
	}
	// The profile a first start saves on the map, with a kit chosen and these keys set ("key value ..."), then a restart.
	void Saved(string keysAndValues) {
		Map();
		// "Flag 0" goes first so the profile has a kit, and a later pair can still override it.
		// For example, "Flag -1 Money 2000" becomes "Flag 0 Flag -1 Money 2000", which leaves Flag
		// at -1.
		string[] kv = ("Flag 0 " + keysAndValues).Split(' ');
		// Pairs are read two at a time, so an odd count throws on kv[i + 1]. Every value must
		// parse as an int.
		for(int i = 0; i < kv.Length; i += 2) PlayerPrefs.SetInt(kv[i], int.Parse(kv[i + 1]));
		Restart();
	}
	// A click and the frame after it, in which a forwarded click (a slot's overlay, Yes starting Play) takes effect.
	new void Click(string name) {
		base.Click(name);
		Game.Frames(1);
	}
	static string Screen() { return Game.Screen_(); }
	static bool Enabled(string name) { return Game.Find(name).GetComponent<AWE_guiProc_button>().Enabled; }
	static void AtTheMiddle(string level) {
		Vector3 p = Game.Find(level).transform.position;
		// Both screen coordinates must be within 0.01 of the middle (0.5, 0.5).
		Assert.True(Mathf.Abs(p.x - 0.5f) < 0.01f && Mathf.Abs(p.y - 0.5f) < 0.01f, level + " at " + p);
	}

	[Fact]
	public void TheTournamentMapTurnsToTheLastOpenLevelAndShowsItsBriefing() {
		// Level names count from 1 and the keys from 0. lev2 1 makes index 2 the last open level,
		// so Level3 is centred. Level1's value 4 shows as "states4", and Level4 has no key, so it
		// stays closed.
		Saved("lev0 4 lev1 2 lev2 1");
		Map();
		Assert.Equal(2, A_MapPoints.PointSelected);
		AtTheMiddle("Level3");
		Assert.Equal("states4", Game.Find("Level1").guiTexture.texture.name);
		Assert.False(Enabled("Level4"));
		Assert.Contains("Coach: \"The opponent is quickly / adjusting...\"", Screen());
		Assert.Contains("enemy Armor |", Game.State());
	}

	[Fact]
	public void ClickingAnOpenLevelSelectsItAndRefreshesTheBriefing() {
		Saved("lev0 2 lev1 2 lev2 2 lev3 1");
		Map();
		Assert.Contains("Coach: \"We have intel", Screen());
		Click("Level3");
		Game.Wait(1);
		Assert.Equal(2, A_MapPoints.PointSelected);
		AtTheMiddle("Level3");
		Assert.Contains("Coach: \"The opponent is quickly", Screen());
		Assert.Contains("enemy Armor |", Game.State());
		// Level5 has no key and is closed, so clicking it keeps the selection at index 2.
		Click("Level5");
		Assert.Equal(2, A_MapPoints.PointSelected);
	}

	[Fact]
	public void PicksFillTheSlotsAPointEachClearAndRandomStartAgain() {
		// Sllt 2 opens two slots with five points. Each pick puts 20 into the slot and spends a
		// point, so two Mine picks and one Armor pick give Mine 40, Armor 20 and 2/5 points left.
		Saved("lev0 2 lev1 2 lev2 1 Sllt 2 Abil1 1");
		Map();
		Click("Slot1");
		Click("Mine");
		Click("Mine");
		Click("Armor");
		Assert.Contains("points 2/5\nslots Mine 40, Armor 20, closed", Game.State());
		// Clicking a filled slot takes back one pick: Mine goes from 40 to 20 and the point
		// returns.
		Click("Slot1");
		Assert.Contains("points 3/5\nslots Mine 20, Armor 20", Game.State());
		Click("Speed boost");
		Assert.Contains("SkillHint: \"This skill will be unlocked after you complete level 3.\"", Screen());
		Click("ClearAbils");
		Assert.Contains("points 5/5\nslots empty, empty", Game.State());
		Click("RandomAbils");
		Assert.Contains("points 0/5", Game.State());
	}

	[Fact]
	public void NoPointsLeftNoFreeSlotAndAClosedSlotEachSayWhy() {
		Saved("lev0 2 lev1 2 lev2 1 Sllt 2 Abil1 1 Abil2 1");
		Map();
		Click("Slot2");
		// Five Mine picks spend all five points, so the sixth pick, Armor, opens the no-points
		// notice.
		for(int i = 0; i < 5; i++) Click("Mine");
		Click("Armor");
		Assert.True(Shown("NoPointsClose"));
		Assert.Contains("points 0/5\nslots Mine 100, empty", Game.State());
		Click("NoPointsClose");
		Click("Slot2");
		// Slot2 is among the two opened by Sllt 2, so it shows no closed-slot notice.
		Assert.False(Shown("ClosedSlotClose"));
		// Two clicks on Slot1 return two points, and Armor then fills the second slot. With both
		// slots holding a skill, Speed boost has nowhere to go.
		Click("Slot1");
		Click("Slot1");
		Click("Armor");
		Click("Speed boost");
		Assert.True(Shown("NoFreeSlotClose"));
		Click("NoFreeSlotClose");
		Click("SkillListClose");
		Game.Wait(1);
		// Slot3 lies past the two opened slots.
		Click("Slot3");
		Assert.Contains("ClosedSlotText: \"This slot opens at level 10.\"", Screen());
	}

	[Fact]
	public void TheStoreSellsUpgradesAndRefusesWhenTheMoneyIsShort() {
		// The points upgrade costs 4000 (6000 down to 2000) and raises the points to 6/6. The
		// slots upgrade is refused with 2000 left, and the money stays unchanged.
		Saved("lev0 2 lev1 2 lev2 1 Money 6000");
		Map();
		Click("Store");
		Click("PointsUpgrade");
		Assert.Contains("UpgradeText: \"+1 skill point.\"", Screen());
		Click("Buy");
		Assert.Equal(2000, AWE_trueGlobal.Money);
		Assert.Contains("points 6/6", Game.State());
		Click("SlotsUpgrade");
		Click("Buy");
		Assert.Equal(2000, AWE_trueGlobal.Money);
		Assert.Equal("NoMoneySound", AudioSource.Played.Last());
		// Only the fourth upgrade counter moved, and it is saved as Grade3.
		Assert.Contains("upgrades 0 0 0 1 0 0", Game.State());
		Assert.Equal(1, PlayerPrefs.GetInt("Grade3"));
	}

	[Fact]
	public void TheWardrobeStaysUntilAKitIsChosenAndSellsLockedItems() {
		// Flag -1 leaves no kit chosen, so closing the wardrobe keeps Choose on screen.
		Saved("Flag -1 Money 2000");
		Map();
		Click("WardrobeClose");
		Assert.True(Shown("Choose"));
		Click("CountryPrev");
		Click("HatNext");
		Assert.Contains("Kit: \"Pirates / 3500$\"", Screen());
		// The Pirates kit costs 3500, more than the 2000 held, so Choose is refused and nothing is
		// spent.
		Click("Choose");
		Assert.True(Shown("Choose"));
		Assert.Equal(2000, AWE_trueGlobal.Money);
		Click("HatPrev");
		// The kit one hat back costs the whole 2000. Its choice is saved as Flag 39.
		Click("Choose");
		Game.Wait(1);
		Assert.False(Shown("Choose"));
		Assert.Equal(0, AWE_trueGlobal.Money);
		Assert.Contains("kit Pirates hat -1", Game.State());
		Assert.Equal(39, PlayerPrefs.GetInt("Flag"));
	}

	[Fact]
	public void AchievementsShowTheWinsTheRankAndWhatEachIs() {
		// Achive5 opens Achievement6, because names are one-based; Achievement5 stays closed.
		Saved("lev0 2 lev1 2 lev2 1 winsCnt 12 Achive5 1");
		Map();
		Click("Achievements");
		Assert.Contains("Wins: \"12\"", Screen());
		Assert.Contains("Rank: \"Substitute\"", Screen());
		Assert.Equal("AchiveOpened", Game.Find("Achievement6").guiTexture.texture.name);
		Assert.NotEqual("AchiveOpened", Game.Find("Achievement5").guiTexture.texture.name);
		Click("Achievement6");
		Assert.Contains("AchievementText: \"First wins / Win 3 matches in a row. / +1000$\"", Screen());
	}

	[Fact]
	public void TheMapRewardsLevel15TheEarthFinalAndAllAchievements() {
		// This sets Achive0 to Achive12 except 9, with level 15 won and the Earth final won at 7.
		// The map grants achievements 9, 13 and 14 itself, which takes the money from 500 to 1500.
		Saved("lev14 2 lev29 7" + string.Concat(Enumerable.Range(0, 13).Where(i => i != 9).Select(i => " Achive" + i + " 1")));
		Map();
		Assert.True(AWE.AchivesGained[13] && AWE.AchivesGained[9] && AWE.AchivesGained[14]);
		Assert.Equal(1500, AWE_trueGlobal.Money);
		Assert.Equal(20, AWE_trueGlobal.abilsCountPick[19]);
		// The restart shows that the 7 ability points were saved, not only held in memory.
		Restart();
		Map();
		Assert.Equal(7, AWE_trueGlobal.OpenedAbilPoints);
	}

	[Fact]
	public void TheCoachTakesTheFirstLevelFromTheKitToThePlayArrow() {
		// This is a fresh profile with no kit, so the coach starts at the kit and the Store stays
		// disabled.
		Map();
		Assert.Contains("Coach: \"Choose kit.\"", Screen());
		Assert.False(Enabled("Store"));
		Click("Choose");
		Game.Wait(1);
		Assert.Contains("Coach: \"Hi, I'm your coach!\"", Screen());
		Click("TapAnywhereBG");
		Game.Wait(1);
		Assert.Contains("slots Mine 100", Game.State());
		Assert.Contains("Coach: \"These are your skills", Screen());
		Click("TapAnywhereBG");
		Game.Wait(1);
		Assert.Contains("Coach: \"Press the indicated button", Screen());
		Assert.True(Shown("Arrow") && Enabled("PlayButton"));
	}

	[Fact]
	public void OnTheSecondLevelTheCoachGuidesMinesThenShields() {
		// Level 2 is open, so the coach runs its skills lesson and keeps Level1 disabled.
		Saved("lev0 2 lev1 1 Sllt 2 Abil1 1");
		Map();
		Assert.False(Enabled("Level1"));
		Click("Slot1");
		Assert.Contains("Coach: \"Press a skill icon to add", Screen());
		// The coach allows Mine first; Armor stays disabled until the Mine picks are done.
		Assert.False(Enabled("Armor"));
		Click("Mine");
		Assert.Contains("Coach: \"Great!", Screen());
		Game.Tap(new Vector3(20, 200, 0));
		Click("Mine");
		Click("Mine");
		Assert.Contains("Coach: \"Use the remaining skill", Screen());
		Assert.False(Enabled("Mine"));
		Click("Armor");
		Click("Armor");
		Game.Wait(1);
		// Three Mine picks and two Armor picks at 20 each give Mine 60, Armor 40.
		Assert.Contains("slots Mine 60, Armor 40", Game.State());
		Assert.Contains("Coach: \"Press the indicated button", Screen());
	}

	[Fact]
	public void WithMoneyForUpgradesTheCoachPointsAtTheStore() {
		// language 2 selects the German texts. Money 3000 with level 6 open is enough for the
		// store hint.
		Saved("lev0 2 lev1 2 lev2 2 lev3 2 lev4 2 lev5 1 Money 3000 language 2");
		Map();
		Assert.Contains("Coach: \"Du hast genug Geld / um Upgrades zu kaufen.\"", Screen());
	}

	[Fact]
	public void AClosedPlanetIsBoughtFor5000AndOpensItsFirstLevel() {
		// The Earth final is won (lev29 7) with 7000. The Moon costs 5000, leaving 2000, and opens
		// level 31 (index 30), saved as Pla1.
		Saved("lev29 7 Achive9 1 Money 7000");
		Map();
		Click("PlanetNext");
		Click("PlanetLock");
		Click("PlanetBuyNo");
		Game.Wait(1);
		Click("PlanetLock");
		Click("PlanetBuyYes");
		Game.Wait(1);
		Assert.Equal(2000, AWE_trueGlobal.Money);
		Assert.Contains("level 31 | planet Moon | points", Game.State());
		Assert.Equal(1, AWE_trueGlobal.LevelsGRID[30]);
		Assert.Equal(1, PlayerPrefs.GetInt("Pla1"));
		Click("PlanetNext");
		// With 2000 left, buying Mars is refused and the planet stays closed.
		Click("PlanetLock");
		Click("PlanetBuyYes");
		Assert.Contains("planet Mars (closed)", Game.State());
		Click("PlanetBuyNo");
		// Going back to Earth recentres its last level, 30; going to the Moon recentres level 31.
		Click("PlanetPrev");
		Click("PlanetPrev");
		Game.Wait(1);
		Assert.Contains("level 30 | planet Earth | points", Game.State());
		AtTheMiddle("Level30");
		Click("PlanetNext");
		Game.Wait(1);
		Assert.Contains("level 31 | planet Moon | points", Game.State());
		AtTheMiddle("Level31");
		Click("PlanetPrev");
		Click("PlayButton");
		Click("UsePointsYes");
		Game.Frames(2);
		Assert.Equal(3, Application.loadedLevel);
		// Play from Earth starts index 29 in scene 3.
		Assert.Equal(29, A_MapPoints.PointSelected);
	}

	[Fact]
	public void PlayAsksAboutUnusedPointsThenStartsTheMatchAndExitLeaves() {
		Saved("lev0 2 lev1 2 lev2 1");
		Map();
		// Exit returns to the main menu, scene 1.
		Click("ExitButton");
		Assert.Equal(1, Application.loadedLevel);
		Click("Play");
		Click("PlayTournament");
		Game.Wait(1);
		Click("PlayButton");
		// No stays on the map; Yes goes on to the match.
		Click("UsePointsNo");
		Assert.Equal(2, Application.loadedLevel);
		Click("PlayButton");
		Click("UsePointsYes");
		Game.Frames(2);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(100, AWE_trueGlobal.SelectedAbilsCountSaveOnStart7[0]);
	}

	[Fact]
	public void QuickAndMultiplayerMapsHaveNoLevelsOnlyQuickSwitchesPlanets() {
		// lev4 2 opens the quick match and lev9 7 opens multiplayer, but the Moon is still closed.
		Saved("lev4 2 lev9 7");
		Map("PlayQuick");
		Assert.False(Shown("Level5") || Shown("Trener"));
		Click("PlanetNext");
		Assert.Contains("planet Moon (closed)", Game.State());
		Click("ExitButton");
		Click("Play");
		Click("PlayMulty");
		Game.Wait(1);
		Assert.False(Shown("PlanetNext"));
		Assert.Contains("planet Earth |", Game.State());
	}

	[Fact]
	public void TheThreeRecentRoomNamesAreKeptEachUnderItsOwnKey() {
		// The three names are set in memory, and opening the map saves them. After a restart each
		// must come back in its own place, not shifted or merged.
		MainMenu();
		AWE_trueGlobal.RecentName1 = "alpha";
		AWE_trueGlobal.RecentName2 = "beta";
		AWE_trueGlobal.RecentName3 = "gamma";
		Click("Play");
		Click("PlayTournament");
		Restart();
		MainMenu();
		Assert.Equal(new[] { "alpha", "beta", "gamma" }, new[] { AWE_trueGlobal.RecentName1, AWE_trueGlobal.RecentName2, AWE_trueGlobal.RecentName3 });
	}
}
