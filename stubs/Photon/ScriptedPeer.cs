// A plain in-process stand-in for Photon PUN classic (and the Photon cloud server), written for this project.
// The other player: a scripted peer driven by the host (the example program or a test) between frames.
// It joins and leaves rooms, records what the game sends to Others, and sends RPCs and stream packets back.
using System.Collections.Generic;
using UnityEngine;

public class PeerRPC {
	public readonly string method;
	public readonly object[] args;

	public PeerRPC(string method, object[] args) {
		this.method = method;
		this.args = args;
	}

	public override string ToString() => method + "(" + string.Join(", ", args) + ")";
}

public static class PhotonPeer {
	public static readonly PhotonPlayer Player = new PhotonPlayer(2);
	public static readonly List<PeerRPC> ReceivedRPCs = new List<PeerRPC>();
	public static readonly List<List<object>> ReceivedStream = new List<List<object>>();

	static PhotonPeer() {
		PhotonNetwork.Hook();
	}

	public static Room CurrentRoom => Player.room;
	public static Room[] Rooms => PhotonNetwork.rooms.ToArray();

	public static bool CreateRoom(string name, bool visible, bool open, int maxPlayers) {
		if (Player.room != null || string.IsNullOrEmpty(name) || PhotonNetwork.FindRoom(name) != null) return false;
		PhotonNetwork.NewRoom(name, visible, open, maxPlayers, Player);
		return true;
	}

	public static bool JoinRoom(string name) {
		Room r = PhotonNetwork.FindRoom(name);
		if (Player.room != null || r == null || !r.open || r.full) return false;
		r.players.Add(Player);
		Player.room = r;
		PhotonNetwork.Later(PhotonNetwork.Latency, () => {
			if (PhotonNetwork.PeerWithUs) Engine.Broadcast("OnPhotonPlayerConnected", Player);
		});
		return true;
	}

	public static void Leave() {
		if (Player.room == null) return;
		Room r = PhotonNetwork.LeaveServerRoom(Player);
		PhotonNetwork.Later(PhotonNetwork.Latency, () => {
			if (PhotonNetwork.connectionStateDetailed != PeerState.Joined || PhotonNetwork.player.room != r) return;
			Engine.Broadcast("OnPhotonPlayerDisconnected", Player);
		});
	}

	// Next frame: calls the [RPC] method of that name on the behaviours of every PhotonView's GameObject.
	public static void SendRPC(string method, params object[] args) {
		args = args ?? new object[0];
		PhotonNetwork.Later(PhotonNetwork.Latency, () => {
			if (!PhotonNetwork.PeerWithUs) return;
			bool found = false;
			foreach (PhotonView view in PhotonView.All())
				foreach (Component c in view.Behaviours())
					found |= PhotonNetwork.Call(c, method, args, true);
			if (!found) PhotonNetwork.Error("PhotonPeer: no [RPC] method " + method + " taking those arguments");
		});
	}

	// Next frame, when the peer is master: the observed components read these values from a PhotonStream.
	public static void SendStream(params object[] values) {
		List<object> data = new List<object>(values ?? new object[0]);
		double sent = PhotonNetwork.time;
		PhotonNetwork.Later(PhotonNetwork.Latency, () => {
			if (!PhotonNetwork.PeerWithUs || !Player.isMasterClient) return;
			foreach (PhotonView view in PhotonView.All())
				foreach (Component c in view.Observed())
					PhotonNetwork.Call(c, "OnPhotonSerializeView", new object[] { new PhotonStream(false, new List<object>(data)), new PhotonMessageInfo(sent) }, false);
		});
	}

	public static void Reset() {
		PhotonNetwork.Reset();
		ReceivedRPCs.Clear();
		ReceivedStream.Clear();
	}
}
