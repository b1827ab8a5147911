// The rules of AWE, the game's own engine core, that the whole game rests on.
using Footlol;
using UnityEngine;
using Xunit;

public class AweTests : Play {
	[Fact]
	public void EasingStopsExactlyOnItsTargetAndAnglesTakeTheShortestArc() {
		Game.Frames(1);
		float v = 0;
		for(int i = 0; i < 30; i++) AWE.Fade(ref v, 0.5f, 1.5f);
		Assert.Equal(0.5f, v);
		AWE.Fade(ref v, 0, 1);
		Assert.Equal(0.48f, v, 5);
		v = 1;
		AWE.Flow(ref v, 3, 1, 2);
		Assert.Equal(2, v);
		v = 6.1f;
		AWE.AngularFlow_RAD(ref v, 0.1f, 1, 2);
		Assert.InRange(v, 6.24f, 6.25f);
		v = 0.1f;
		AWE.AngularInterpol_RAD(ref v, 6.2f, 100);
		Assert.Equal(6.2f - AWE.PI2, v, 4);
	}

	[Fact]
	public void DistancesComeTrueOrSquaredAndAnglesPointFromTheSecondPoint() {
		Assert.Equal(5, AWE.FindDistance2D(new Vector2(0, 0), new Vector2(3, 4)), 4);
		Assert.Equal(25, AWE.FindDistance2D_opt(new Vector2(0, 0), new Vector2(3, 4)), 4);
		Assert.Equal(4, AWE.FindDistance3D_opt(new Vector3(1, 1, 1), new Vector3(1, 3, 1)), 4);
		Assert.Equal(AWE.PI05, AWE.GetAngle2D(1, 0, 0, 0), 4);
		Assert.Equal(0, AWE.GetAngle2D(0, 1, 0, 0), 4);
		Assert.True(AWE.In(5, 1, 5, 9));
		Assert.False(AWE.In(4, 1, 5, 9));
	}

	[Fact]
	public void LoadLeavesTheValueWhenTheKeyIsMissingAndGainedAchievementsAreKept() {
		int n = 7;
		AWE.LOAD_int("nothing", ref n);
		Assert.Equal(7, n);
		AWE.SAVE_int("something", 3);
		AWE.GainAhive(6);
		Restart();
		AWE.LOAD_int("something", ref n);
		Assert.Equal(3, n);
		Assert.True(AWE.AchivesGained[6]);
		Assert.False(AWE.AchivesGained[5]);
	}

	[Fact]
	public void AClickReachesOnlyTheTopmostEnabledVisibleButton() {
		AWE_guiProc_button under = null, top = null, disabled = null, hidden = null;
		Engine.Scenes[9] = () => {
			Build.Awe();
			Build.MainCamera();
			under = Build.Button("Under", null, 0, 0);
			top = Build.Button("Top", null, 0, 0);
			disabled = Build.Button("Disabled", null, 0, 0);
			disabled.Enabled = false;
			hidden = Build.Button("Hidden", null, 0, 0, 0.1f, 0.05f, false);
		};
		AWE.SetRenderMode(9);
		Game.Frames(2);
		Game.Tap(new Vector3(512, 384, 0));
		Assert.True(top.Action);
		Assert.False(under.Action);
		Assert.False(disabled.RemoteAction || hidden.RemoteAction);
		Assert.True(AWE.Input_click[0] && AWE.Input_OnGui[0]);
		Assert.Equal(9, AWE.RenderMode);
	}
}
