// The match, its rules and results, the quick match's enemy, pause, guard mode, camera, achievements.
using System.Linq;
using Footlol;
using UnityEngine;
using Xunit;

public class MatchTests : Play {
	/// <summary>
	/// Writes both totals straight into the global score without any goal being played, so each
	/// test can reach a result line at once; the match checks its rules only when a frame runs,
	/// hence the `Game.Frames(1)` after each call.
	/// </summary>
	static void Score(int team1, int team2) {
		AWE_trueGlobal.team1_points = team1;
		AWE_trueGlobal.team2_points = team2;
	}
	/// <summary>
	/// `GameObject.Find` gives null for a missing or inactive object, so a hidden label throws here
	/// instead of returning empty text.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).GetComponent<GUIText>().text; }
	// The map isn't built yet: a stand-in scene 2 for the buttons that go back to it.
	// The kinds of things on the field now, as `state` lists them.
	static string[] Placed() {
		// `First` throws if `state` has no "field:" line, which fails the test rather than
		// reporting an empty field.
		string field = Game.State().Split('\n').First(l => l.StartsWith("field:"));
		// `Substring(6)` drops "field:", entries split on ';' and the first word of each is its
		// kind, blanks and balls dropped, duplicates removed; "field: mine 0.1 0; ball 0 0; mine
		// 0.3 0" gives ["mine"].
		return field.Substring(6).Split(';').Select(t => t.Trim().Split(' ')[0]).Where(t => t != "" && t != "ball").Distinct().ToArray();
	}

	[Fact]
	public void ATournamentLevelIsPlayedToAWinThatPaysStarsOpensTheNextLevelAndSaves() {
		Match(0, 14, 12);
		Game.Wait(6);
		// Six seconds into the countdown that `KickOff` ends at 7.1 s, one second is left, and the
		// ability bar is still hidden.
		Assert.Contains("kick-off in 1.0", Game.State());
		Assert.False(Shown("AbilButtons0"));
		Assert.Equal(14, Team(1).Length + Team(2).Length);
		KickOff();
		// Only the two filled slots get buttons, and guard mode is not offered on level 0.
		Assert.True(Shown("AbilButtons0") && Shown("AbilButtons1") && !Shown("AbilButtons2") && !Shown("GuardModeButton"));
		for(int round = 0; round < 2; round++) {
			Click("AbilButtons0");
			// Slot 1 gives three team-1 field players Sparta and slot 2 a red card to one rival;
			// the second round taps the same three, so the count stays 3.
			foreach(A_PlayerAI p in Team(1).Skip(1).Take(3)) Tap(p);
			Click("AbilButtons1");
			Tap(Team(2)[0]);
			Assert.Equal(3, Team(1).Count(p => p.Sparta > 0));
			Assert.True(Team(2)[0].RedCard > 0);
			Game.Wait(15);
		}
		// Two rounds of 15 s plus 61 s is 91 s of play, past the 1:29 the clock shows at kick-off.
		Game.Wait(61);
		Assert.Equal(1, AWE_trueGlobal.WinLose);
		Assert.True(AWE_trueGlobal.team1_points > AWE_trueGlobal.team2_points);
		Assert.Equal(AWE_trueGlobal.team1_points + ":" + AWE_trueGlobal.team2_points, Text("pointsOut"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
		// 1000 is the fresh profile's 500 plus the 500 reward shown below.
		Assert.Equal(1000, AWE_trueGlobal.Money);
		// Level 0 goes from 1 to 4 and level 1 opens from 0 to 1.
		Assert.Equal(new[] { 4, 1, 0 }, AWE_trueGlobal.LevelsGRID.Take(3));
		Assert.True(AWE_trueGlobal.ProfileOpenedAbilities[1]);
		Assert.Equal(2, AWE_trueGlobal.SlotsOpened);
		Game.Wait(5);
		Assert.True(Shown("Star1") && Shown("Star2") && Shown("Star3"));
		Assert.Equal("Reward: 500$", Text("Reward"));
		Assert.Equal("Total: 500$", Text("Total"));
		Click("Win_next");
		Assert.Equal(2, Application.loadedLevel);
		// Restarting on the same prefs shows the win, money, grid and slots were all saved.
		Restart();
		MainMenu();
		Assert.Equal(1000, AWE_trueGlobal.Money);
		Assert.Equal(new[] { 4, 1, 0 }, AWE_trueGlobal.LevelsGRID.Take(3));
		Assert.Equal(1, AWE_trueGlobal.WinsCounter);
		Assert.Equal(2, AWE_trueGlobal.SlotsOpened);
	}

	[Fact]
	public void WhenTheClockRunsOutADrawLosesAndRestartPlaysTheLevelAgain() {
		Match(0);
		KickOff();
		Game.Wait(2);
		// Two seconds after kick-off the clock reads 1:27, so it starts from 1:29.
		Assert.Equal("1:27", Text("TimerLabel"));
		Assert.True(Shown("byTime"));
		// One second left with a 2:2 tie: time runs out on a draw, which counts as a loss, so no
		// reward is paid and level 1 stays shut.
		AWE_trueGlobal.min = 0;
		AWE_trueGlobal.sec = 1;
		Score(2, 2);
		Game.Wait(1);
		Assert.Equal(-1, AWE_trueGlobal.WinLose);
		Assert.Equal(500, AWE_trueGlobal.Money);
		Assert.Equal(0, AWE_trueGlobal.LevelsGRID[1]);
		Game.Wait(3);
		Assert.False(Shown("Star1"));
		Click("Win_restart");
		Game.Frames(1);
		// A restart sets the countdown back to 7 s and the score to 0:0.
		Assert.Contains("kick-off in 7.0 | score 0:0", Game.State());
		KickOff();
		Assert.Equal("1:29", Text("TimerLabel"));
	}

	[Fact]
	public void AnExactScoreLevelIsWonOnTheScoreAndLostByGoingOver() {
		Match(4);
		KickOff();
		Assert.True(Shown("Zakaz") && !Shown("byTime"));
		Assert.Null(GameObject.Find("TimerLabel"));
		int t1 = AWE_trueGlobal.team1_TargPoints, t2 = AWE_trueGlobal.team2_TargPoints;
		Assert.True(t1 > t2);
		// One short of the target keeps the match going (0), the exact score wins and opens level
		// 5 in the grid.
		Score(t1, t2 - 1);
		Game.Frames(1);
		Assert.Equal(0, AWE_trueGlobal.WinLose);
		Score(t1, t2);
		Game.Frames(1);
		Assert.Equal(1, AWE_trueGlobal.WinLose);
		Assert.Equal(1, AWE_trueGlobal.LevelsGRID[5]);
		Game.Wait(3);
		Click("Win_restart");
		KickOff();
		// A replay shows that going one past team 1's target loses.
		Score(AWE_trueGlobal.team1_TargPoints + 1, 0);
		Game.Frames(1);
		Assert.Equal(-1, AWE_trueGlobal.WinLose);
	}

	[Fact]
	public void ALeadByFiveLevelIsLostOnlyFromSixBehind() {
		Match(15);
		KickOff();
		Assert.True(Shown("Otriv"));
		// Five behind is still play, six behind loses; a 5:0 lead wins.
		Score(0, 5);
		Game.Frames(1);
		Assert.Equal(0, AWE_trueGlobal.WinLose);
		Score(0, 6);
		Game.Frames(1);
		Assert.Equal(-1, AWE_trueGlobal.WinLose);
		Game.Wait(3);
		Click("Win_restart");
		KickOff();
		Score(5, 0);
		Game.Frames(1);
		Assert.Equal(1, AWE_trueGlobal.WinLose);
	}

	[Fact]
	public void ACupLevelPutsBothGoalsOnOneSideAndAddsTwoBallsEveryFiveSeconds() {
		Match(9);
		// Both goals share one x and sit 0.5 either side of z 0, and team 1 starts entirely on the
		// negative-z half.
		Assert.Equal(new Vector3(-1.674581f, 0, 0.5f), GameObject.Find("Gate1").transform.position);
		Assert.Equal(new Vector3(-1.674581f, 0, -0.5f), GameObject.Find("Gate2").transform.position);
		Assert.NotNull(GameObject.Find("kubok"));
		Assert.Equal(-1.4f, Team(1)[0].transform.position.x);
		Assert.All(Team(1), p => Assert.True(p.transform.position.z < 0));
		KickOff();
		Assert.True(A_AbilProc.VerticalDivide);
		// After 5.1 s the one starting ball has become three, and the clock has dropped from 1:29
		// to 1:24.
		Game.Wait(5.1f);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Ball").Length);
		Assert.Equal("1:24", Text("TimerLabel"));
	}

	[Fact]
	public void ReachingABonusScorePaysAtOnceAndPassingItFails() {
		Match(13);
		KickOff();
		Assert.Equal("2:59", Text("TimerLabel"));
		Assert.True(Shown("target1") && Shown("target2"));
		// Hitting the first bonus score pays 250 at once (500 to 750) and marks it Done.
		Score(AWE_trueGlobal.team1_TargSmall1, AWE_trueGlobal.team2_TargSmall1);
		Game.Frames(1);
		Assert.Equal(750, AWE_trueGlobal.Money);
		Assert.Equal("Done", GameObject.Find("target1").GetComponent<GUITexture>().texture.name);
		// Going past team 2's second bonus score marks it Fail and pays nothing.
		Score(0, AWE_trueGlobal.team2_TargSmall2 + 1);
		Game.Frames(1);
		Assert.Equal("Fail", GameObject.Find("target2").GetComponent<GUITexture>().texture.name);
		Assert.Equal(750, AWE_trueGlobal.Money);
	}

	[Fact]
	public void TheQuickMatchEnemyPlaysUpToThreeAbilitiesThePlayerHasUnlocked() {
		PlayerPrefs.SetInt("Firstrun", 1);
		PlayerPrefs.SetInt("Sllt", 4);
		// Runs first with all 24 abilities open, then with all of them closed, on a saved profile,
		// as a quick match.
		for(int open = 1; open >= 0; open--) {
			for(int i = 0; i < 24; i++) PlayerPrefs.SetInt("Abil" + i, open);
			Restart();
			AWE_trueGlobal.MapMenuMode = 1;
			Match(3);
			KickOff();
			Assert.Contains("quick match | timed | playing | score 0:0 | clock 2:59", Game.State());
			System.Collections.Generic.HashSet<string> kinds = new System.Collections.Generic.HashSet<string>();
			for(int t = 0; t < 15; t++) {
				Game.Wait(1);
				// Explosions, craters, bombs and rockets are left out of the count.
				kinds.UnionWith(Placed().Except(new[] { "explosion", "crater", "bomb", "rocket" }));
				if(open == 0) Assert.All(Team(1), p => Assert.Equal(0, p.fly));
			}
			// With abilities open the enemy places one to three kinds, and with none open it
			// places nothing; `open * 3` makes the range 0 to 0 there.
			Assert.InRange(kinds.Count, open, open * 3);
		}
	}

	[Fact]
	public void PauseStopsPlayUntilResumedAndOffersRestartAndTheMap() {
		Match(1, 0);
		// Pausing 3 s into the countdown freezes it: five paused seconds plus 4.1 s of play make
		// the 7.1 s kick-off.
		Game.Wait(3);
		Click("Pause_Pause");
		Game.Wait(5);
		Assert.Contains("paused", Game.State());
		Assert.False(AWE_trueGlobal.BeginMatch);
		Click("Pause_Pause");
		Game.Wait(4.1f);
		Assert.True(AWE_trueGlobal.BeginMatch);
		Click("AbilButtons0");
		Click("Pause_Pause");
		Assert.True(Shown("Pause_Menu") && Shown("Pause_Restart"));
		Vector3 at = Team(1)[3].transform.position;
		float clock = AWE_trueGlobal.sec;
		// A tap while paused with slot 1 selected places no mine, moves no player and stops the
		// clock.
		Game.TapField(0.5f, 0.5f);
		Game.Wait(2);
		Assert.Equal(at, Team(1)[3].transform.position);
		Assert.Equal(clock, AWE_trueGlobal.sec);
		Assert.Null(GameObject.Find("Mine(Clone)"));
		Click("Pause_Pause");
		Game.Wait(0.5f);
		Assert.False(Shown("Pause_Menu"));
		// Half a second after resuming, the clock is 0.5 s lower, to two decimal places.
		Assert.Equal(clock - 0.5f, AWE_trueGlobal.sec, 2);
		Click("Pause_Pause");
		Click("Pause_Restart");
		Game.Frames(1);
		Assert.Contains("kick-off in 7.0", Game.State());
		Click("Pause_Pause");
		Click("Pause_Menu");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void GuardModeKeepsThePlayersHomeAndTheCameraSwitchesByButtonOrZoom() {
		Match(10);
		KickOff();
		Click("GuardModeButton");
		Assert.True(AWE_trueGlobal.Guard_team1);
		Game.Wait(4);
		// Four seconds of guard mode bring at least five team-1 players to positive x.
		Assert.True(Team(1).Count(p => p.transform.position.x > 0) >= 5);
		// Tab toggles guard mode off.
		Game.Key(KeyCode.Tab);
		Assert.False(AWE_trueGlobal.Guard_team1);
		Click("CameraButton");
		Game.Wait(2);
		Assert.True(AWE_trueGlobal.FixedCamera);
		// The button fixes the camera at a height of about 2.6, a zoom out frees it and lowers it
		// to about 1.9, and the choice outlives a restart.
		Assert.InRange(Camera.main.transform.position.y, 2.5f, 2.7f);
		Game.Do("zoom -1");
		Game.Wait(2);
		Assert.False(AWE_trueGlobal.FixedCamera);
		Assert.InRange(Camera.main.transform.position.y, 1.8f, 2);
		Game.Do("zoom 1");
		Restart();
		MainMenu();
		Assert.True(AWE_trueGlobal.FixedCamera);
	}

	[Fact]
	public void FourteenSpartansAtOnceEarnTheirAchievementAndAnAbilityPoint() {
		Match(1, 14, 14);
		KickOff();
		Click("AbilButtons0");
		// With 14 players on the field, the first ten get slot 1 and the last four slot 2, so all
		// 14 become spartans together.
		foreach(A_PlayerAI p in Team(1).Concat(Team(2)).Take(10)) Tap(p);
		Click("AbilButtons1");
		foreach(A_PlayerAI p in Team(1).Concat(Team(2)).Skip(10)) Tap(p);
		Game.Frames(1);
		// Achievement 10 raises the ability points to 6 and is saved.
		Assert.True(AWE.AchivesGained[10]);
		Assert.Equal(6, AWE_trueGlobal.OpenedAbilPoints);
		Assert.Equal(14, Object.FindObjectsOfType(typeof(_A_sparta)).Length);
		Restart();
		Assert.True(AWE.AchivesGained[10]);
	}
}
