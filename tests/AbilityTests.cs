// The 24 abilities, each used as a player does (its slot, then a tap on the field) and its effect read back.
using System.Linq;
using Footlol;
using UnityEngine;
using Xunit;

public class AbilityTests : Play {
	static int Charges(int slot) { return AWE_trueGlobal.SelectedAbilsCount7[slot - 1]; }
	static Vector3 At(string name) { return GameObject.Find(name + "(Clone)").transform.position; }
	static A_Ball[] Balls() { return GameObject.FindGameObjectsWithTag("Ball").Select(g => g.GetComponent<A_Ball>()).ToArray(); }
	static float Flat(Component c, Vector3 at) { return AWE.FindDistance2D(new Vector2(c.transform.position.x, c.transform.position.z), new Vector2(at.x, at.z)); }
	static void Near(float x, float z, Vector3 at, float by = 0.01f) {
		Assert.InRange(at.x, x - by, x + by);
		Assert.InRange(at.z, z - by, z + by);
	}

	[Fact]
	public void MinesMeteorsAndBombsThrowThePlayersTheyHit() {
		Match(0, 0, 7, 20);
		KickOff();
		A_PlayerAI keeper = Team(2)[0];
		Use(1, keeper.transform.position.x, keeper.transform.position.z);
		Assert.NotEqual(0, keeper.fly);
		Assert.Null(GameObject.Find("Mine(Clone)"));
		Assert.Equal(19, Charges(1));
		A_PlayerAI p = Team(1)[1];
		Vector3 hit = p.transform.position;
		Use(2, hit.x, hit.z);
		Game.Wait(0.5f);
		Near(hit.x, hit.z, At("Crater"), 0.06f);
		Assert.True(p.fly != 0 && p.Burning > 0);
		Assert.InRange(AWE_trueGlobal.Ach_MeteorHit, 1, 14);
		Use(3, 0, 0);
		Assert.NotNull(GameObject.Find("Plane(Clone)"));
		Game.Wait(3);
		Assert.Null(GameObject.Find("Plane(Clone)"));
		Assert.InRange(AWE_trueGlobal.Ach_BombsHit, 1, 70);
		Assert.Equal(new[] { 19, 9, 14 }, AWE_trueGlobal.SelectedAbilsCount7.Take(3));
	}

	[Fact]
	public void ShieldSpeedSpartaAndRedCardGoToTheNearestPlayerForTheirTime() {
		Match(0, 1, 2, 14, 12);
		KickOff();
		A_PlayerAI[] t2 = Team(2);
		Use(1, t2[3].transform.position.x + 0.02f, t2[3].transform.position.z);
		Use(2, t2[4].transform.position.x, t2[4].transform.position.z);
		Use(3, t2[5].transform.position.x, t2[5].transform.position.z);
		Use(4, t2[6].transform.position.x, t2[6].transform.position.z);
		Use(1, t2[3].transform.position.x, t2[3].transform.position.z);
		Assert.True(t2[3].InShield && t2[4].InSpeed && t2[5].Sparta > 0 && t2[6].RedCard > 0);
		Assert.Equal(new[] { 19, 14, 9, 4 }, AWE_trueGlobal.SelectedAbilsCount7.Take(4));
		Assert.Equal(t2[3].transform.position + new Vector3(0, 0.04f, 0.02f), At("Shield"));
		Assert.Equal(t2[4].Speed + 0.3f, t2[4].SpeedInCalc, 4);
		Assert.True(t2[5].transform.GetChild(6).gameObject.activeSelf && t2[6].transform.GetChild(5).gameObject.activeSelf);
		Game.Wait(5);
		Assert.InRange(t2[6].transform.position.z, -1.13f, -1f);
		Game.Wait(6.5f);
		Assert.False(t2[4].InSpeed);
		Assert.True(t2[3].InShield);
		Game.Wait(5);
		Assert.False(t2[3].InShield);
		Assert.Equal(0, t2[5].Sparta);
		Assert.False(t2[5].transform.GetChild(6).gameObject.activeSelf);
		Assert.Null(GameObject.Find("Sparta(Clone)"));
	}

	[Fact]
	public void FireballLightsTheBallRainPutsItOutFirewallBurnsAndSlimeSlows() {
		Match(0, 8, 11, 10, 3);
		KickOff();
		A_Ball ball = Balls()[0];
		Use(1, 0.1f, 0.1f);
		Assert.Equal(5, ball.Burning, 1);
		Assert.Contains("burning", Game.State());
		Use(2, ball.transform.position.x, ball.transform.position.z);
		Assert.True(ball.Burning <= 0);
		Assert.Contains(Team(1).Concat(Team(2)), p => p.AccuracyInCalc == 2);
		A_PlayerAI keeper = Team(2)[0];
		Use(3, keeper.transform.position.x, keeper.transform.position.z);
		Assert.Equal(2, keeper.Burning, 1);
		keeper = Team(1)[0];
		Use(4, keeper.transform.position.x, keeper.transform.position.z);
		Assert.Equal(0.05f, keeper.SpeedInCalc);
		Game.Wait(8.5f);
		Assert.Null(GameObject.Find("Slime(Clone)"));
		Assert.NotNull(GameObject.Find("Rain(Clone)"));
	}

	[Fact]
	public void SlowMotionSlowsTimeAndTheClockForSevenSeconds() {
		Match(0, 6);
		KickOff();
		Click("AbilButtons0");
		Click("AbilButtons0");
		Assert.Equal(9, Charges(1));
		Game.Wait(2);
		Assert.Equal(0.35f, Time.timeScale);
		float sec = AWE_trueGlobal.sec;
		Game.Wait(2);
		Assert.Equal(sec - 0.7f, AWE_trueGlobal.sec, 2);
		Game.Wait(5);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ABallDroppedIntoAPortalComesOutOfTheMirroredOne() {
		Match(0, 9, 4);
		KickOff();
		Use(1, 0.8f, 0.5f);
		Near(-0.8f, 0.5f, At("PortalExit"));
		Use(2, 0.8f, 0.5f);
		Assert.Equal(2, Balls().Length);
		Game.Wait(0.6f);
		Assert.Contains(Balls(), b => b.transform.position.x < -0.7f);
		Assert.Equal(1, AWE_trueGlobal.Ach_PortalBallOnly);
		Assert.Equal(4, Charges(2));
		Game.Wait(4);
		Assert.Null(GameObject.Find("Portal(Clone)"));
	}

	[Fact]
	public void TheCannonFiresBallsAndTheFlareGunShootsThemDown() {
		Match(0, 16, 21);
		KickOff();
		Use(1, 0.6f, -0.7f);
		Use(2, 0.1f, -0.7f);
		Game.Wait(2.8f);
		Assert.Equal(2, Balls().Length);
		Assert.Equal(0.065f, At("Cannon").y);
		bool shot = false;
		for(int i = 0; i < 50 && !shot; i++) {
			Game.Frames(1);
			shot = Balls().Any(b => b.RocketCatch > 0 && b.Burning > 0);
		}
		Assert.True(shot);
	}

	[Fact]
	public void TheGoalShiftsWhileHeldForAChargeASecond() {
		Match(0, 17);
		KickOff();
		Use(1, 1, 0.6f, 2.1f);
		Assert.Equal(0.6f, GameObject.Find("Gate2").transform.position.z, 2);
		Assert.Equal(0, GameObject.Find("Gate1").transform.position.z);
		Assert.Equal(3, Charges(1));
		Game.TapField(-1, -0.95f, 0.5f);
		Assert.Equal(-0.9f, GameObject.Find("Gate1").transform.position.z, 2);
		Assert.Equal(3, Charges(1));
	}

	[Fact]
	public void ACowWalksAcrossUntilTheUfoAbductsIt() {
		Match(0, 18, 19);
		KickOff();
		Use(1, -0.6f, 0.9f);
		Game.Wait(1);
		Near(-0.24f, 0.9f, At("Cow"), 0.05f);
		Use(2, 0.2f, 0.9f);
		Game.Wait(0.5f);
		Near(0.2f, 0.9f, At("UFO"), 0.02f);
		Game.Wait(4);
		Assert.Null(GameObject.Find("Cow(Clone)"));
		Assert.Equal(1, AWE_trueGlobal.Ach_CowsInUfoCnt);
	}

	// How far the turrets' next bullet flies in so many frames, in lengths of its DirMove.
	float BulletTravel(int frames) {
		Object[] before = Object.FindObjectsOfType(typeof(A_TurretBlt));
		A_TurretBlt b = null;
		while(b == null) {
			Game.Frames(1);
			b = (A_TurretBlt)Object.FindObjectsOfType(typeof(A_TurretBlt)).FirstOrDefault(o => !before.Contains(o));
		}
		Vector3 from = b.transform.position;
		Game.Frames(frames);
		return AWE.FindDistance3D(from, b.transform.position) / AWE.FindDistance3D(Vector3.zero, b.DirMove);
	}

	[Fact]
	public void TheTurretShootsTheEnemyOnItsHalfUntilATornadoSweepsItAway() {
		Match(0, 23, 22);
		KickOff();
		Use(1, 0.5f, 0.3f);
		Game.TapField(0.5f, -0.3f);
		Game.TapField(0.5f, 0);
		Assert.Equal(0, Charges(1));
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("TheTuret").Length);
		Game.Wait(2);
		Assert.Contains(Team(2), p => p.fly != 0);
		Assert.All(Team(1), p => Assert.Equal(0, p.fly));
		float travel = BulletTravel(2);
		Engine.FrameTime = 0.01f;
		Assert.Equal(travel, BulletTravel(4), 3);
		Engine.FrameTime = Game.Step;
		Use(2, 0.7f, 0.3f);
		Game.Wait(0.5f);
		Assert.True(At("Tornado").y < 1);
		Game.Wait(2.5f);
		Assert.Single(GameObject.FindGameObjectsWithTag("TheTuret"));
		Assert.Contains(Team(1), p => p.fly != 0 && p.transform.position.y > 0.1f);
	}

	[Fact]
	public void FansJoinTheNearerGoalsSide() {
		Match(0, 13);
		KickOff();
		Use(1, -0.8f, 0.3f);
		Game.TapField(0.8f, 0.3f);
		GameObject[] fans = GameObject.FindGameObjectsWithTag("FAN1").Concat(GameObject.FindGameObjectsWithTag("FAN2")).ToArray();
		Assert.Equal(new[] { "FAN1", "FAN2" }, fans.Select(f => f.tag));
		Assert.Equal(-1.674581f, fans[0].GetComponent<A_PlayerFAN>().Gates.transform.position.x);
		Assert.All(fans, f => Assert.Equal(1.2f, f.transform.position.z, 1));
		Game.Wait(2);
		Assert.All(fans, f => Assert.True(f.transform.position.z < 0.9f));
	}

	[Fact]
	public void TheCageHoldsThePlayersItFallsOnAndKeepsTheOthersOutFor20Seconds() {
		Match(0, 15);
		KickOff();
		Vector3 ball = Balls()[0].transform.position;
		A_PlayerAI p = Team(1).Concat(Team(2)).OrderBy(q => AWE.FindDistance3D_opt(q.transform.position, ball)).First();
		Use(1, p.transform.position.x, p.transform.position.z);
		Game.Wait(1);
		Vector3 cage = At("Cage");
		Assert.Equal(0.065f, cage.y);
		for(int i = 0; i < 18; i++) {
			Game.Wait(1);
			Assert.All(Team(1).Concat(Team(2)), q => Assert.InRange(Flat(q, cage), q == p ? 0 : 0.195f, q == p ? 0.197f : 9));
		}
		Game.Wait(1.5f);
		Assert.Null(GameObject.Find("Cage(Clone)"));
		Game.Wait(3);
		Assert.True(Flat(p, cage) > 0.2f);
	}

	[Fact]
	public void TheBlockPushesThePlayersAndTheBallOutOfItsRadiusThenGoes() {
		Match(0, 5);
		KickOff();
		Transform ball = Balls()[0].transform;
		System.Func<Transform[]> all = () => Team(1).Concat(Team(2)).Select(q => q.transform).Append(ball).ToArray();
		while(all().Count(q => AWE.FindDistance3D(q.position, ball.position) < 0.1f) < 3) Game.Frames(1);
		Use(1, ball.position.x, ball.position.z);
		Vector3 block = At("Block");
		Assert.Equal(3, all().Count(q => AWE.FindDistance3D(q.position, block) < 0.1f));
		Game.Wait(0.5f);
		Assert.All(all(), q => Assert.True(AWE.FindDistance3D(q.position, block) > 0.195f));
		Game.Wait(7);
		Assert.Null(GameObject.Find("Block(Clone)"));
	}
}
