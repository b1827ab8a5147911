// A two-player match through the Photon stand-in, the other player being its scripted peer.
using System.Linq;
using Footlol;
using UnityEngine;
using Xunit;

public class MultiplayerTests : Play {
	// A profile that has won level 10 (multiplayer opens then), from the main menu through the map to the match.
	void Multiplayer() {
		PlayerPrefs.SetInt("Firstrun", 1);
		PlayerPrefs.SetInt("Flag", 3);
		PlayerPrefs.SetInt("lev0", 3);
		// Grid index 9 is level 10, and only ability 0 is open; the path from the main menu
		// through the multiplayer mode reaches scene 3 in the lobby.
		PlayerPrefs.SetInt("lev9", 7);
		PlayerPrefs.SetInt("Pla0", 1);
		for(int i = 0; i < 24; i++) PlayerPrefs.SetInt("Abil" + i, i == 0 ? 1 : 0);
		Restart();
		MainMenu();
		Click("Play");
		Click("PlayMulty");
		Click("PlayButton");
		Click("UsePointsYes");
		Game.Wait(1);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(PeerState.JoinedLobby, PhotonNetwork.connectionStateDetailed);
	}

	[Fact]
	public void ARandomRoomMadeHereIsJoinedByThePeerAndBothSidesPlay() {
		Multiplayer();
		Click("MultRandom");
		Game.Wait(0.2f);
		// Creating the random room makes this side master, with a room name the peer can join.
		Assert.True(PhotonNetwork.isMasterClient);
		Assert.StartsWith("flRnkz2_", PhotonNetwork.room.name);
		Assert.True(PhotonPeer.JoinRoom(PhotonNetwork.room.name));
		Game.Wait(0.2f);
		// On the join, the master sends its server info and pause state, in that order.
		Assert.Equal(new[] { "SendServerInfo", "SendPause" }, PhotonPeer.ReceivedRPCs.Select(r => r.method));
		// The peer's client info sets team 2's speed to its first value, 0.4.
		PhotonPeer.SendRPC("SendClientsInfo", 0.4f, 0.05f, 1f, 5, 2, 1);
		Game.Wait(3.5f);
		Assert.True(AWE_trueGlobal.BeginMatch);
		Assert.All(Team(2), p => Assert.Equal(0.4f, p.Speed));

		// Using slot 1 sends the mine to the peer, and the peer's own mine at x −0.5 is placed
		// here.
		Use(1, 0.5f, 0.3f);
		Game.Wait(0.1f);
		PeerRPC mine = PhotonPeer.ReceivedRPCs.Last();
		Assert.Equal("PutMine", mine.method);
		Assert.Equal(0.5f, (float)mine.args[0], 2);
		PhotonPeer.SendRPC("PutMine", -0.5f, 0.2f);
		Click("GuardModeButton");
		Game.Wait(0.1f);
		Assert.Contains(Object.FindObjectsOfType(typeof(A_MineProc)), m => Mathf.Abs(((A_MineProc)m).transform.position.x + 0.5f) < 0.01f);
		// Guard mode goes out as an RPC, and the stream's second value carries team 1's points.
		Assert.Equal("SendGuardModeTeam1(True)", PhotonPeer.ReceivedRPCs.Last().ToString());
		Assert.Equal(AWE_trueGlobal.team1_points, PhotonPeer.ReceivedStream.Last()[1]);
		PhotonPeer.SendRPC("SendPause", true);
		Game.Wait(0.1f);
		Assert.True(AWE_trueGlobal.Pause);
	}

	[Fact]
	public void ANamedRoomIsJoinedTheMasterPeerStreamsAndItsLeavingEndsTheMatch() {
		Multiplayer();
		Click("MultPrivate");
		Click("JoinBar");
		Game.Type("Nowhere");
		Click("MultJoin");
		Game.Wait(0.2f);
		// A room that doesn't exist shows a join error.
		Assert.Contains("Can't join / Nowhere", Game.Screen_());
		Click("MultWaitBack");

		Assert.True(PhotonPeer.CreateRoom("DuelRoom", false, true, 2));
		Click("JoinBar");
		// Seven backspaces clear "Nowhere" before the peer's room name is typed.
		Game.Type("\b\b\b\b\b\b\bDuelRoom");
		Click("MultJoin");
		Game.Wait(0.2f);
		Assert.False(PhotonNetwork.isMasterClient);
		// As a client, this side answers the master's server info with its own client info and
		// saves the room name as the most recent.
		PhotonPeer.SendRPC("SendServerInfo", 0.3f, 0.09f, 0.95f, 5, 2, 1, 2, 1, 3, 0);
		Game.Wait(0.2f);
		Assert.Equal("SendClientsInfo", PhotonPeer.ReceivedRPCs.Last().method);
		Assert.Equal("DuelRoom", AWE_trueGlobal.RecentName1);
		Game.Wait(3.5f);
		Assert.True(AWE_trueGlobal.BeginMatch);

		// The frame's second and third values become the two scores (2:1), followed by six values
		// for each player and then the ball's entry.
		object[] frame = { 1f, 2, 1, 2, 30f };
		foreach(A_PlayerAI p in Team(1).Concat(Team(2))) frame = frame.Concat(new object[] { p.transform.position, p.targRun, p.ExplosionDir, 0, 0f, 0f }).ToArray();
		frame = frame.Concat(new object[] { 1, new Vector3(0.3f, 0.0235f, 0), new Vector3(0, 0, 0), 0f, 0f, 0 }).ToArray();
		PhotonPeer.SendStream(frame);
		Game.Wait(0.1f);
		Assert.Equal(2, AWE_trueGlobal.team1_points);
		Assert.Equal(1, AWE_trueGlobal.team2_points);

		// When the master leaves, the match ends with a notice whose button returns to scene 2.
		PhotonPeer.Leave();
		Game.Wait(0.2f);
		Assert.True(Shown("MultLostLeave"));
		Click("MultLostLeave");
		Assert.Equal(2, Application.loadedLevel);
	}
}
