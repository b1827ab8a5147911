// A plain in-process stand-in for Photon PUN classic (and the Photon cloud server), written for this project.
// The client side: connection states, the room table, callbacks by name, RPCs and the OnPhotonSerializeView stream.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public enum PeerState {
	Uninitialized = 0, PeerCreated = 1, Connecting = 2, Connected = 3, Queued = 4, Authenticated = 5, JoinedLobby = 6,
	DisconnectingFromMasterserver = 7, ConnectingToGameserver = 8, ConnectedToGameserver = 9, Joining = 10, Joined = 11,
	Leaving = 12, DisconnectingFromGameserver = 13, ConnectingToMasterserver = 14, ConnectedComingFromGameserver = 15,
	QueuedComingFromGameserver = 16, Disconnecting = 17, Disconnected = 18, ConnectedToMaster = 19
}

public enum PhotonTargets {
	Others = 1
}

public class PhotonPlayer {
	public readonly int ID;
	internal Room room;

	public PhotonPlayer(int id) {
		ID = id;
	}

	public bool isMasterClient => room != null && room.master == this;
}

public class Room {
	public string name;
	public bool visible;
	public bool open;
	public int maxPlayers;
	public readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	public PhotonPlayer master;

	public int playerCount => players.Count;
	internal bool full => maxPlayers > 0 && players.Count >= maxPlayers;
}

public class PhotonMessageInfo {
	public double timestamp { get; }

	public PhotonMessageInfo(double timestamp) {
		this.timestamp = timestamp;
	}
}

public class PhotonStream {
	readonly bool writing;
	int next;
	public List<object> data;

	public PhotonStream(bool writing, List<object> data) {
		this.writing = writing;
		this.data = data ?? new List<object>();
	}

	public bool isWriting => writing;

	public void SendNext(object obj) {
		if (writing) data.Add(obj);
	}

	public object ReceiveNext() {
		if (writing) throw new InvalidOperationException("PhotonStream: ReceiveNext while writing");
		return data[next++];
	}
}

public class PhotonView : MonoBehaviour {
	public Component observed;

	public static PhotonView Get(Component component) => component.GetComponent<PhotonView>();

	/// <summary>
	/// target is ignored: the call is queued for the single simulated peer only while PeerWithUs
	/// holds, whereas PUN routes it by PhotonTargets to the other players in the room.
	/// </summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters) {
		PhotonNetwork.SendToPeer(methodName, parameters ?? new object[0]);
	}

	internal List<Component> Behaviours() {
		List<Component> list = new List<Component>();
		foreach (UnityEngine.Object o in FindObjectsOfType(typeof(MonoBehaviour))) {
			Component c = (Component)o;
			if (c != this && c.gameObject == gameObject) list.Add(c);
		}
		return list;
	}

	internal List<Component> Observed() {
		if (observed == null) return Behaviours();
		return new List<Component> { observed };
	}

	internal static List<PhotonView> All() {
		List<PhotonView> list = new List<PhotonView>();
		foreach (UnityEngine.Object o in FindObjectsOfType(typeof(PhotonView))) list.Add((PhotonView)o);
		return list;
	}
}

public static class PhotonNetwork {
	internal static readonly PhotonPlayer player = new PhotonPlayer(1);
	internal static readonly List<Room> rooms = new List<Room>();
	static readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();
	static PeerState state = PeerState.PeerCreated;
	static int frame;
	static double lastSend = double.NegativeInfinity;
	const double SendInterval = 0.1;
	// Frames a server answer or a message takes to arrive.
	internal const int Latency = 2;

	static PhotonNetwork() {
		Hook();
	}

	internal static void Hook() {
		Engine.BeforeFrame -= OnFrame;
		Engine.BeforeFrame += OnFrame;
	}

	public static PeerState connectionStateDetailed => state;
	public static bool connected => state >= PeerState.Connected && state != PeerState.Disconnecting && state != PeerState.Disconnected;
	public static bool isMasterClient => state == PeerState.Joined && player.isMasterClient;
	public static Room room => state == PeerState.Joined ? player.room : null;
	public static PhotonPlayer[] playerList => room != null ? room.players.ToArray() : new PhotonPlayer[0];
	/// <summary>
	/// Local time since start; in PUN, PhotonNetwork.time is the server-synchronised time shared by
	/// all clients.
	/// </summary>
	public static double time => Time.realtimeSinceStartup;

	/// <summary>
	/// gameVersion is ignored, and reaching Connected or JoinedLobby sends no callback, unlike PUN,
	/// which sends OnConnectedToPhoton and OnJoinedLobby.
	/// </summary>
	public static void ConnectUsingSettings(string gameVersion) {
		if (state != PeerState.PeerCreated && state != PeerState.Disconnected && state != PeerState.Uninitialized) return;
		state = PeerState.Connecting;
		Later(Latency, () => Step(PeerState.Connecting, PeerState.Connected, null));
		Later(Latency + 1, () => Step(PeerState.Connected, PeerState.JoinedLobby, null));
	}

	public static void Disconnect() {
		if (state == PeerState.PeerCreated || state == PeerState.Disconnected || state == PeerState.Disconnecting) return;
		if (player.room != null) LeaveServerRoom(player);
		state = PeerState.Disconnecting;
		Later(Latency, () => Step(PeerState.Disconnecting, PeerState.PeerCreated, "OnDisconnectedFromPhoton"));
	}

	public static void CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers) {
		if (state != PeerState.JoinedLobby) return;
		if (string.IsNullOrEmpty(roomName)) roomName = Guid.NewGuid().ToString();
		if (FindRoom(roomName) != null) {
			Later(Latency, () => Engine.Broadcast("OnPhotonCreateRoomFailed"));
			return;
		}
		Room r = NewRoom(roomName, isVisible, isOpen, maxPlayers, player);
		state = PeerState.Joining;
		Later(Latency, () => {
			if (state != PeerState.Joining || player.room != r) return;
			state = PeerState.Joined;
			Engine.Broadcast("OnJoinedRoom");
		});
	}

	public static void JoinRoom(string roomName) {
		if (state != PeerState.JoinedLobby) return;
		Room r = FindRoom(roomName);
		if (r == null || !r.open || r.full) Later(Latency, () => Engine.Broadcast("OnPhotonJoinRoomFailed"));
		else Join(r);
	}

	public static void JoinRandomRoom() {
		if (state != PeerState.JoinedLobby) return;
		Room r = rooms.Find(x => x.visible && x.open && !x.full);
		if (r == null) Later(Latency, () => Engine.Broadcast("OnPhotonRandomJoinFailed"));
		else Join(r);
	}

	public static void LeaveRoom() {
		if (player.room == null || (state != PeerState.Joined && state != PeerState.Joining)) return;
		LeaveServerRoom(player);
		state = PeerState.Leaving;
		Later(Latency, () => {
			if (state == PeerState.Leaving) state = PeerState.JoinedLobby;
			Engine.Broadcast("OnLeftRoom");
		});
	}

	/// <summary>
	/// Empty body; PUN removes this player's buffered RPCs from the server.
	/// </summary>
	public static void RemoveRPCs(PhotonPlayer targetPlayer) {
	}

	/// <summary>
	/// Empty body; PUN destroys the GameObjects this player instantiated over the network.
	/// </summary>
	public static void DestroyPlayerObjects(PhotonPlayer targetPlayer) {
	}

	static void Join(Room r) {
		r.players.Add(player);
		player.room = r;
		state = PeerState.Joining;
		Later(Latency, () => {
			if (state != PeerState.Joining || player.room != r) return;
			state = PeerState.Joined;
			Engine.Broadcast("OnJoinedRoom");
		});
	}

	static void Step(PeerState from, PeerState to, string callback) {
		if (state != from) return;
		state = to;
		if (callback != null) Engine.Broadcast(callback);
	}

	internal static Room FindRoom(string name) => rooms.Find(x => x.name == name);

	internal static Room NewRoom(string name, bool visible, bool open, int maxPlayers, PhotonPlayer creator) {
		Room r = new Room { name = name, visible = visible, open = open, maxPlayers = maxPlayers, master = creator };
		r.players.Add(creator);
		creator.room = r;
		rooms.Add(r);
		return r;
	}

	// Server side: takes p out of its room, hands the master role on and drops an empty room.
	internal static Room LeaveServerRoom(PhotonPlayer p) {
		Room r = p.room;
		r.players.Remove(p);
		p.room = null;
		if (r.master == p) r.master = r.players.Count > 0 ? r.players[0] : null;
		if (r.players.Count == 0) rooms.Remove(r);
		return r;
	}

	internal static bool PeerWithUs => state == PeerState.Joined && player.room != null && PhotonPeer.Player.room == player.room;

	internal static void Later(int frames, Action action) {
		pending.Add(new KeyValuePair<int, Action>(frame + frames, action));
	}

	internal static void SendToPeer(string method, object[] args) {
		if (!PeerWithUs) return;
		Later(Latency, () => {
			if (PeerWithUs) PhotonPeer.ReceivedRPCs.Add(new PeerRPC(method, args));
		});
	}

	internal static void Reset() {
		pending.Clear();
		foreach (Room r in rooms) foreach (PhotonPlayer p in r.players) p.room = null;
		rooms.Clear();
		state = PeerState.PeerCreated;
		lastSend = double.NegativeInfinity;
		Hook();
	}

	static void OnFrame() {
		frame++;
		for (int i = 0; i < pending.Count; i++) {
			if (pending[i].Key > frame) continue;
			Action a = pending[i].Value;
			pending.RemoveAt(i--);
			a();
		}
		if (PeerWithUs && isMasterClient) StreamToPeer();
	}

	/// <summary>
	/// Only the master client serialises here, and it does so for every PhotonView; in PUN, each
	/// client writes the views it owns.
	/// </summary>
	static void StreamToPeer() {
		double t = time;
		if (t - lastSend < SendInterval - 0.001 && t >= lastSend) return;
		lastSend = t;
		foreach (PhotonView view in PhotonView.All()) {
			PhotonStream stream = new PhotonStream(true, null);
			PhotonMessageInfo info = new PhotonMessageInfo(t);
			foreach (Component c in view.Observed()) Call(c, "OnPhotonSerializeView", new object[] { stream, info }, false);
			if (stream.data.Count > 0) PhotonPeer.ReceivedStream.Add(stream.data);
		}
	}

	// Calls the first method of that name whose parameters take args (inherited private ones too); false if none.
	internal static bool Call(object target, string name, object[] args, bool rpcOnly) {
		for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (m.Name != name || (rpcOnly && !m.IsDefined(typeof(RPC), true)) || !Fits(m.GetParameters(), args)) continue;
				try {
					m.Invoke(target, args);
				} catch (TargetInvocationException e) {
					Error(t.Name + "." + name + ": " + e.InnerException);
				}
				return true;
			}
		}
		return false;
	}

	// Logged as the engine logs a script's exception: it goes on.
	internal static void Error(string message) {
		Debug.Log(message);
		Engine.Errors.Add(message);
	}

	static bool Fits(ParameterInfo[] ps, object[] args) {
		if (ps.Length != args.Length) return false;
		for (int i = 0; i < ps.Length; i++) {
			Type pt = ps[i].ParameterType;
			if (args[i] == null ? pt.IsValueType : !pt.IsInstanceOfType(args[i])) return false;
		}
		return true;
	}
}
