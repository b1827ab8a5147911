// The `peer` command: drives the Photon stand-in's scripted peer, the other player of a multiplayer match.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace Footlol {
	public static class Peer {
		/// <summary>
		/// a[0] is the command word itself. With nothing after it, the state is shown. Each action
		/// returns an empty string on success and an error line otherwise, and an unknown action
		/// returns the usage line.
		/// </summary>
		public static string Do(string[] a) {
			if(a.Length < 2) return Show();
			switch(a[1]) {
			// The room is made visible unless the fourth word is "hidden".
			case "create": return PhotonPeer.CreateRoom(a[2], a.Length < 4 || a[3] != "hidden", true, 2) ? "" : "peer: can't create " + a[2] + "\n";
			// With no name given, the peer joins the room the game is in, or asks for "" when
			// there is none.
			case "join": return PhotonPeer.JoinRoom(a.Length > 2 ? a[2] : PhotonNetwork.room == null ? "" : PhotonNetwork.room.name) ? "" : "peer: can't join\n";
			case "leave": PhotonPeer.Leave(); return "";
			case "rpc": PhotonPeer.SendRPC(a[2], Values(a, 3)); return "";
			case "stream": PhotonPeer.SendStream(Values(a, 2)); return "";
			}
			return "peer: create NAME [hidden] | join [NAME] | leave | rpc METHOD ARGS... | stream VALUES... (1 int, 1.5 float, true, 1,2 Vector2, 1,2,3 Vector3)\n";
		}

		// 3 is an int, 3.0 a float, true a bool, 1,2 a Vector2 and 1,2,3 a Vector3, as the game sends them.
		static object[] Values(string[] a, int from) {
			List<object> values = new List<object>();
			for(int i = from; i < a.Length; i++) {
				string[] v = a[i].Split(',');
				if(v.Length == 3) values.Add(new Vector3(F(v[0]), F(v[1]), F(v[2])));
				else if(v.Length == 2) values.Add(new Vector2(F(v[0]), F(v[1])));
				else if(a[i] == "true" || a[i] == "false") values.Add(a[i] == "true");
				else if(a[i].Contains(".")) values.Add(F(a[i]));
				else values.Add(int.Parse(a[i], CultureInfo.InvariantCulture));
			}
			return values.ToArray();
		}
		/// <summary>
		/// The invariant culture makes "." the decimal point whatever the machine's locale.
		/// </summary>
		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static string Show() {
			StringBuilder sb = new StringBuilder("photon " + PhotonNetwork.connectionStateDetailed + (PhotonNetwork.isMasterClient ? " master" : "")
				+ " | room " + (PhotonNetwork.room == null ? "-" : PhotonNetwork.room.name + " (" + PhotonNetwork.playerList.Length + " players)")
				+ " | peer in " + (PhotonPeer.CurrentRoom == null ? "-" : PhotonPeer.CurrentRoom.name) + "\n");
			foreach(Room r in PhotonPeer.Rooms) sb.Append("room " + r.name + (r.visible ? "" : " hidden") + " " + r.playerCount + "/" + r.maxPlayers + "\n");
			// Only the last ten RPCs are shown: with 14 received, entries 4 to 13 print.
			int from = System.Math.Max(0, PhotonPeer.ReceivedRPCs.Count - 10);
			for(int i = from; i < PhotonPeer.ReceivedRPCs.Count; i++) sb.Append("peer got " + PhotonPeer.ReceivedRPCs[i] + "\n");
			sb.Append("peer got " + PhotonPeer.ReceivedStream.Count + " stream packets\n");
			return sb.ToString();
		}
	}
}
