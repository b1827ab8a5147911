/*
 * Runs the online two-player mode of the match scene over Photon, from menu windows and room
 * joining through match start, loss detection and live state sync. Start either removes the
 * component (when AWE_trueGlobal.MapMenuMode is not 2) or connects and opens the main window.
 * Update then polls button Action flags, switches windows through MultiplayerWin and issues room
 * requests. Once A_AbilProc.BeginWaitTimer equals 7 and a peer is present, the match starts with a
 * SendServerInfo / SendClientsInfo handshake. During the match it turns
 * A_AbilProc.SendMultiplayerInstrument into ability RPCs, while OnPhotonSerializeView streams the
 * clock, score, players, balls and tornados. Most shared state lives in static fields of
 * AWE_trueGlobal and A_AbilProc.
 */
using UnityEngine;

public class AWE_multiplayer : MonoBehaviour {

/// <summary>
/// The ability prefabs are instantiated by the RPC handlers below when the other player uses an
/// ability. BallPref is also used by the sync reader to create balls that exist only on the writing
/// side.
/// </summary>
public GameObject MinePref;
public GameObject ShldPref;
public GameObject SpedPref;
public GameObject SpeedPrefFX;
public GameObject GluePref;
public GameObject BallPref;
public GameObject BlokPref;
public GameObject MeteorPref;
public GameObject MeteorSmokePref;
public GameObject PortalPref;
public GameObject FirewallPref;
public GameObject RainPref;
public GameObject FansPrefab;
public GameObject SpartaPref;
public GameObject CagePref;
public GameObject CanonPref;
public GameObject CowPref;
public GameObject UfoPref;
public GameObject PlanePref;
public GameObject RocketPref;
public GameObject TornadoPref;
public GameObject TurretPref;

/// <summary>
/// Small target bonus scores shown as "team1:team2"; SendServerInfo rewrites both after it swaps
/// the received values.
/// </summary>
public GUIText targetsub1;
public GUIText targetsub2;
public GUITexture Pause_Menu;
public GUITexture Pause_Pause;
/// <summary>
/// Static player count, read again from PhotonNetwork.playerList on joining and on each connect or
/// disconnect, and reset to 0 on leaving a room or losing the connection. The match start and loss
/// checks compare it with 2.
/// </summary>
public static int PlayersCount = 0;
public Material EyesHappy;
public Material CastomEyes1;
public Material CastomEyes2;

/// <summary>
/// Holds the local team1 eye choice captured in Start. SendServerInfo overwrites eyeSelectedTeam1
/// with the peer's choice, and OnDestroy puts this value back unless it is -1.
/// </summary>
int WasClientEyes = -1;

	PhotonView photonView;

   /// <summary>
   /// The 14 player objects are read and written by index 0..13 in OnPhotonSerializeView, so every
   /// slot must be filled and both peers must hold the same players in the same order.
   /// </summary>
   public GameObject[] playersTeams = new GameObject[14];
   public GameObject AllMultiplayerGroup;

   public AWE_window w_Main;
   public AWE_window w_Privat;
   public AWE_window w_Random;
   public AWE_window w_WaitPrivat;
   public AWE_window w_Lost;

   public AWE_guiProc_image MultBG;
   public AWE_guiProcText[] Labella;
   public AWE_guiProc_button[] Buttona;

   /// <summary>
   /// Open window: 0 main, 1 random search, 2 lost, 3 private, 4 waiting for a private room, -1
   /// while all windows are hidden during play.
   /// </summary>
   int MulWinMode = -1;

   /// <summary>
   /// PutRedCard picks an index with Random.Range(0, 3), which gives 0, 1 or 2, so all three
   /// entries must be set.
   /// </summary>
   public AudioClip[] RedCard = new AudioClip[3];
   /// <summary>
   /// Entry 0 is the text bar for the player's own name, which also becomes the private room name;
   /// entry 1 is the text bar holding the room name to join.
   /// </summary>
   public GameObject[] MultText = new GameObject[2];

   /// <summary>
   /// Seconds left in a random-game search. MultiplayerWin clears it on every call, mode 1 sets it
   /// to 60, and Update counts it down.
   /// </summary>
   static float WaitRandomGame = 0;

   public void OnJoinedRoom(){
		AWE.log_out("Joined to Room");
		// Photon callback; the count is taken here so the master can tell as soon as a second
		// player is present.
		PlayersCount = PhotonNetwork.playerList.Length;


       if(MulWinMode == 3){
        AWE.log_out("joinedPrivate");
        }
    }


	/// <summary>
	/// No open room was found, so a visible, open room for 2 players is created under a random
	/// suffix. The integer Random.Range(1000, 9999) yields 1000 to 9998, always four digits.
	/// Recent-room saving is turned off so random rooms never enter the recent list.
	/// </summary>
	public void OnPhotonRandomJoinFailed(){
        AWE.log_out("fail rand");
     PhotonNetwork.CreateRoom("flRnkz2_" + Random.Range(1000,9999).ToString(),true, true, 2);
    this.SaveRecentRequest = false;
	}

    /// <summary>
    /// The error text depends on how the join started: a recent-room button shows only Buttona[7]'s
    /// text, while a typed name shows Buttona[10]'s text followed by that name.
    /// </summary>
    public void OnPhotonJoinRoomFailed(){
        AWE.log_out("fail");

        if(this.ConnectRecent){
        Labella[7].guiText.text = Buttona[7].TextLANG[AWE.LANG];
        }else{
        Labella[7].guiText.text = Buttona[10].TextLANG[AWE.LANG] + "\n" +  MultText[1].GetComponent<AWE_guiProcTextBar>().text;
        }
    }

    public void OnPhotonCreateRoomFailed(){
        AWE.log_out("fail");
        // Shows the attempted room name, taken from the name bar, above Buttona[6]'s text.
        Labella[7].guiText.text = MultText[0].GetComponent<AWE_guiProcTextBar>().text + '\n' + Buttona[6].TextLANG[AWE.LANG];
    }
	
	public void OnPhotonPlayerConnected(PhotonPlayer player){	
        // A third arrival is not allowed to stay in play: its buffered RPCs and network objects
        // are removed, but PlayersCount still counts it, which keeps the master's count above 2.
        if(PhotonNetwork.playerList.Length > 2){

			PhotonNetwork.RemoveRPCs(player);
			PhotonNetwork.DestroyPlayerObjects(player);
		} else {
            AWE.log_out("Clients=" + PhotonNetwork.playerList.Length);
		}

		PlayersCount = PhotonNetwork.playerList.Length;
	}

	public void OnPhotonPlayerDisconnected(PhotonPlayer player){

        PlayersCount = PhotonNetwork.playerList.Length;
        AWE.log_out("Clients="+PlayersCount);
			// Clears the leaver's buffered RPCs and network objects so they do not linger in the
			// room.
			PhotonNetwork.RemoveRPCs(player);
			PhotonNetwork.DestroyPlayerObjects(player);
	}

	public void OnLeftRoom(){
		PlayersCount = 0;
	}

    public void OnDisconnectedFromPhoton(){
        PlayersCount = 0;
    }

    /// <summary>
    /// Sets the window state. MulWinMode is set first and overwritten with -1 when hiding, and the
    /// search countdown is cleared before mode 1 sets it to 60. With Visiblity true, all five
    /// windows are hidden and then only the one for WinMode is shown; any other WinMode leaves just
    /// the background.
    /// </summary>
    void MultiplayerWin(bool Visiblity, int WinMode){
        WaitRandomGame = 0;

        MulWinMode = WinMode;

        MultBG.SetVisible(Visiblity);
		if(Visiblity){
        w_Main.SetVisible(false);
        w_Privat.SetVisible(false);
        w_Random.SetVisible(false);
        w_Lost.SetVisible(false);
        w_WaitPrivat.SetVisible(false);

		if(WinMode == 0){
        // Leaving for the main or random window cancels any pending save of a typed room name.
        SaveRecentRequest = false;
       w_Main.SetVisible(true);
	   }else if(WinMode == 1){
        SaveRecentRequest = false;
        WaitRandomGame = 60;
      w_Random.SetVisible(true);
	   }else if(WinMode == 2){
      w_Lost.SetVisible(true);
	   }else if(WinMode == 3){

        w_Privat.SetVisible(true);

        // Each of the three recent slots shows its name label, a second label and its join button
        // only when the stored name has at least 6 characters. A shorter name counts as empty; for
        // example, RecentName2 = "abc" keeps slot 2 hidden.
        Labella[1].SetVisible(false);
        Labella[2].SetVisible(false);
        Labella[3].SetVisible(false);
        Labella[4].SetVisible(false);
        Labella[5].SetVisible(false);
        Labella[6].SetVisible(false);
        Buttona[8].SetVisible(false);
        Buttona[9].SetVisible(false);
        Buttona[10].SetVisible(false);

        if(AWE_trueGlobal.RecentName1.Length >= 6){
            Labella[1].SetVisible(true);
            Labella[1].TextLANG[AWE.LANG] = AWE_trueGlobal.RecentName1;
            Labella[1].Refreh_Text_Lang();

            Labella[4].SetVisible(true);
            Buttona[8].SetVisible(true);
        }
        
        if(AWE_trueGlobal.RecentName2.Length >= 6){
            Labella[2].SetVisible(true);
            Labella[2].TextLANG[AWE.LANG] = AWE_trueGlobal.RecentName2;
            Labella[2].Refreh_Text_Lang();

            Labella[5].SetVisible(true);
            Buttona[9].SetVisible(true);
        }
        if(AWE_trueGlobal.RecentName3.Length >= 6){
            Labella[3].SetVisible(true);
            Labella[3].TextLANG[AWE.LANG] = AWE_trueGlobal.RecentName3;
            Labella[3].Refreh_Text_Lang();

            Labella[6].SetVisible(true);
            Buttona[10].SetVisible(true);
        }

        // Fills the name bar with the saved name and the join bar with Buttona[4]'s text as its
        // starting content.
        MultText[0].GetComponent<AWE_guiProcTextBar>().text = AWE_trueGlobal.Name;
        MultText[1].GetComponent<AWE_guiProcTextBar>().text = Buttona[4].TextLANG[AWE.LANG];

      }else if(WinMode == 4){
     w_WaitPrivat.SetVisible(true);
     }

	 }else{
        MulWinMode = -1;
        w_Main.SetVisible(false);
        w_Privat.SetVisible(false);
        w_Random.SetVisible(false);
        w_Lost.SetVisible(false);
        w_WaitPrivat.SetVisible(false);
	 }
    }

	void OnDestroy(){	
		// Cleanup runs only in online mode: it restores the local eye choice, leaves the room if
		// joined, then disconnects if still connected.
		if(AWE_trueGlobal.MapMenuMode == 2){
            if(this.WasClientEyes != -1){
                AWE_trueGlobal.eyeSelectedTeam1 = this.WasClientEyes;
            }
         if(PhotonNetwork.connectionStateDetailed == PeerState.Joined){
		    PhotonNetwork.LeaveRoom();
            AWE.log_out("Leave Room");
         }
        if(PhotonNetwork.connected){
        PhotonNetwork.Disconnect();
         AWE.log_out("Photon Dissconnect!");
        }
		}
	}
	
	/// <summary>
	/// The eye choice is captured before anything else so OnDestroy can restore it. Outside online
	/// mode the windows are hidden and Destroy(this) removes only this component. In online mode
	/// the connection starts with the game version "1.0", which Photon uses to keep clients with
	/// different versions apart.
	/// </summary>
	void Start () {
        this.WasClientEyes = AWE_trueGlobal.eyeSelectedTeam1;
		if(AWE_trueGlobal.MapMenuMode != 2){
		   MultiplayerWin(false, 0);
		   Destroy(this);
		}else{
        PhotonNetwork.ConnectUsingSettings("1.0");
		photonView = PhotonView.Get(this);

        MultiplayerWin(true, 0);
        }
	}

    /// <summary>
    /// Buttons are polled through their Action flags every frame. When several fire in the same
    /// frame they are handled in the order below.
    /// </summary>
    void Update () {

        if(Buttona[0].Action){
        // Leaves and disconnects only when inside a room; AWE.SetRenderMode(2) runs either way.
        if(PhotonNetwork.connectionStateDetailed == PeerState.Joined){
		    PhotonNetwork.LeaveRoom();
            PhotonNetwork.Disconnect();
         }
        AWE.SetRenderMode(2);
        }

        if(Buttona[1].Action){

            MultiplayerWin(true, 1);
            this.ConnectRecent = false;

        // The random join is requested only once the lobby has been reached; its failure callback
        // then creates a room.
        if(PhotonNetwork.connectionStateDetailed == PeerState.JoinedLobby){
        PhotonNetwork.JoinRandomRoom();
        }
        
        }
        if(Buttona[2].Action){
            MultiplayerWin(true, 3);
           
        }

        // Runs while the search window is open or time remains. The label shows the rounded
        // seconds, so 12.6 displays 13. At zero the main window returns and a joined or pending
        // room is left.
        if(MulWinMode == 1 || WaitRandomGame > 0){
            WaitRandomGame -= Time.deltaTime;
            Labella[0].guiText.text = Labella[0].TextLANG[AWE.LANG] + "\n" + Mathf.RoundToInt(WaitRandomGame) + Buttona[3].TextLANG[AWE.LANG];
        if(WaitRandomGame <= 0){
            WaitRandomGame = 0;
            MultiplayerWin(true, 0);

         if(PhotonNetwork.connectionStateDetailed == PeerState.Joined ||PhotonNetwork.connectionStateDetailed == PeerState.Joining ){
		    PhotonNetwork.LeaveRoom();
            AWE.log_out("Leave Room");
		}
        }
        }

        // Both buttons return to the main window. Buttona[5] also stores a new name if it has at
        // least 6 characters, so "abcde" is ignored and "abcdef" is saved under the key "Name".
        if(Buttona[3].Action || Buttona[5].Action){
            WaitRandomGame = 0;
            MultiplayerWin(true, 0);

            if(Buttona[5].Action){
                string newName = MultText[0].GetComponent<AWE_guiProcTextBar>().text;
                if(newName.Length >= 6){
                AWE_trueGlobal.Name = newName;
                AWE.SAVE_string("Name", AWE_trueGlobal.Name);
                }
            }
           
		if(PhotonNetwork.connectionStateDetailed == PeerState.Joined  ||PhotonNetwork.connectionStateDetailed == PeerState.Joining){
		    PhotonNetwork.LeaveRoom();
            AWE.log_out("Leave Room");
		}
        
        }

		// Returns to the private window and drops any room that was joined or being joined.
		if(Buttona[7].Action){
            WaitRandomGame = 0;
            MultiplayerWin(true, 3);
        
		if(PhotonNetwork.connectionStateDetailed == PeerState.Joined  ||PhotonNetwork.connectionStateDetailed == PeerState.Joining){
		    PhotonNetwork.LeaveRoom();
            AWE.log_out("Leave Room");
		}
        
        }
        
        // Needs a name of at least 6 characters. The room is created with isVisible false, so a
        // random join cannot find it and only a join by the exact name reaches it, with room for 2
        // players.
        if(Buttona[6].Action && MultText[0].GetComponent<AWE_guiProcTextBar>().text.Length >= 6){
           Labella[7].Refreh_Text_Lang();
            MultiplayerWin(true, 4);
            AWE_trueGlobal.Name = MultText[0].GetComponent<AWE_guiProcTextBar>().text;
            A_menu_map.SAVE();
		if(PhotonNetwork.connectionStateDetailed == PeerState.JoinedLobby){
		 PhotonNetwork.CreateRoom(MultText[0].GetComponent<AWE_guiProcTextBar>().text, false, true, 2);
         this.SaveRecentRequest = false;
	    }
        }

        // Joins by typed name. SaveRecentRequest makes the match-start block add this name to the
        // recent list, and ConnectRecent false picks the typed-name error text.
        if(Buttona[4].Action){
        Labella[7].Refreh_Text_Lang();
        MultiplayerWin(true, 4);
        this.ConnectRecent = false;
		if(PhotonNetwork.connectionStateDetailed == PeerState.JoinedLobby){
            PhotonNetwork.JoinRoom(MultText[1].GetComponent<AWE_guiProcTextBar>().text);
            this.SaveRecentRequest = true;
		}
        }

        // The three recent-slot buttons join the stored name for their slot. ConnectRecent picks
        // the shorter error text if the join fails.
        if(Buttona[8].Action){
            MultiplayerWin(true, 4);
            this.ConnectRecent = true;
            if(PhotonNetwork.connectionStateDetailed == PeerState.JoinedLobby){
            PhotonNetwork.JoinRoom(AWE_trueGlobal.RecentName1);
            }
        }

        if(Buttona[9].Action){
            MultiplayerWin(true, 4);
            this.ConnectRecent = true;
            if(PhotonNetwork.connectionStateDetailed == PeerState.JoinedLobby){
            PhotonNetwork.JoinRoom(AWE_trueGlobal.RecentName2);
            }
        }

        if(Buttona[10].Action){
            MultiplayerWin(true, 4);
            this.ConnectRecent = true;
            if(PhotonNetwork.connectionStateDetailed == PeerState.JoinedLobby){
            PhotonNetwork.JoinRoom(AWE_trueGlobal.RecentName3);
            }
        }

        
        if(Buttona[11].Action){
            if(PhotonNetwork.connectionStateDetailed == PeerState.Joined){
		    PhotonNetwork.LeaveRoom();
            PhotonNetwork.Disconnect();
         }
        AWE.SetRenderMode(2);
        }

        if(A_AbilProc.BeginWaitTimer == 7 && MulWinMode != 2){
        if((PhotonNetwork.connectionStateDetailed == PeerState.Joined && !PhotonNetwork.isMasterClient)
        || (PlayersCount == 2 && PhotonNetwork.isMasterClient && PhotonNetwork.connectionStateDetailed == PeerState.Joined)) {

         MultiplayerWin(false, 0);
         // A name already in a slot is not added again. Otherwise it fills the first slot shorter
         // than 6 characters. If all three are full they shift: with A, B, C stored, joining D
         // gives B, C, D.
         if(this.SaveRecentRequest){
         this.SaveRecentRequest = false;

            string roomName = MultText[1].GetComponent<AWE_guiProcTextBar>().text;
         if(roomName != AWE_trueGlobal.RecentName1 && roomName != AWE_trueGlobal.RecentName2 && roomName != AWE_trueGlobal.RecentName3){
            if(AWE_trueGlobal.RecentName1.Length < 6){
            AWE_trueGlobal.RecentName1 = roomName;
            }else if(AWE_trueGlobal.RecentName2.Length < 6){
            AWE_trueGlobal.RecentName2 = roomName;
            }else if(AWE_trueGlobal.RecentName3.Length < 6){
            AWE_trueGlobal.RecentName3 = roomName;
            }else{
            AWE_trueGlobal.RecentName1 = AWE_trueGlobal.RecentName2;
            AWE_trueGlobal.RecentName2 = AWE_trueGlobal.RecentName3;
            AWE_trueGlobal.RecentName3 = roomName;
            }
            A_menu_map.SAVE();
            }
         }

		// Moving the timer off 7 keeps this block from firing again on the next frame.
		A_AbilProc.BeginWaitTimer = 3f;

        // Only the master sends its team settings. Speed is 0.25 + GradesCur[4]*0.02, accuracy 0.1
        // - GradesCur[5]*0.008 and power 0.9 + GradesCur[5]*0.02. With both grades at 5 that gives
        // 0.35, 0.06 and 1.0. The client applies them in SendServerInfo and replies with
        // SendClientsInfo.
        if(PlayersCount == 2 && PhotonNetwork.isMasterClient && PhotonNetwork.connectionStateDetailed == PeerState.Joined){
        A_AbilProc.IsMultiplayer = false;


        photonView.RPC ("SendServerInfo", PhotonTargets.Others, 
                                     0.25f + AWE_trueGlobal.GradesCur[4]*0.02f,
                                     0.1f  - AWE_trueGlobal.GradesCur[5]*0.008f,
                                     0.9f  + AWE_trueGlobal.GradesCur[5]*0.02f,
                                      AWE_trueGlobal.CountrySelectedTeam1,
                                      AWE_trueGlobal.hatSelectedTeam1, 
                                      AWE_trueGlobal.eyeSelectedTeam1,
                                      AWE_trueGlobal.team1_TargSmall1,
                                      AWE_trueGlobal.team2_TargSmall1,
                                      AWE_trueGlobal.team1_TargSmall2,
                                      AWE_trueGlobal.team2_TargSmall2);
            // The master removes the Greenlight objects of team2 players, as the client does for
            // team1 in SendServerInfo.
            foreach(GameObject g in GameObject.FindGameObjectsWithTag("team2")){
           DestroyImmediate(g.GetComponent<A_PlayerAI>().Greenlight);
           }
        }else{
           A_AbilProc.IsMultiplayer = true;
    }
        // Each match starts unpaused on both peers.
        Pause_Pause.GetComponent<AWE_guiProc_button>().SetCheced(false);
        AWE_trueGlobal.Pause = false;
        photonView.RPC ("SendPause", PhotonTargets.Others, false);
		}
        }

        // Loss check during play: the connection is gone, the room is left, or the master no
        // longer has exactly 2 players. The ability selection is cleared. Acting only at
        // MulWinMode -1 and then opening mode 2 makes the check fire once.
        if(AWE_trueGlobal.WinLose == 0 && AWE_trueGlobal.BeginMatch){
        if(!PhotonNetwork.connected || PhotonNetwork.connectionStateDetailed != PeerState.Joined
        || (PhotonNetwork.isMasterClient && PlayersCount != 2)) {
            A_AbilProc.InstrumentSlot = -1;
            A_AbilProc.InstrumentType = -1;
            if(MulWinMode == -1){
         PhotonNetwork.LeaveRoom();
         // Both limits must hold: at 1:30 the match ends with WinLose = 1 and the clock zeroed,
         // while at 1:50 or 2:10 the lost window opens and BeginWaitTimer returns to 7.
         if(AWE_trueGlobal.min < 2 && AWE_trueGlobal.sec < 45){
             AWE_trueGlobal.WinLose = 1;
             AWE_trueGlobal.min = 0;
             AWE_trueGlobal.sec = 0;
         }else{
         MultiplayerWin(true, 2);
          AWE_trueGlobal.BeginMatch = false;
          A_AbilProc.BeginWaitTimer = 7f;
         }
         }
		}
        }

        // Guard mode is sent only when it changes. The client reports team2's value and the master
        // reports team1's value.
        if(PhotonNetwork.connectionStateDetailed == PeerState.Joined){
		    if((PlayersCount == 2 && PhotonNetwork.isMasterClient) || !PhotonNetwork.isMasterClient ){

            if(PhotonNetwork.isMasterClient == false){

                if(WasGuardMy != AWE_trueGlobal.Guard_team2){
                   WasGuardMy = AWE_trueGlobal.Guard_team2;
                photonView.RPC ("SendGuardModeTeam2", PhotonTargets.Others, AWE_trueGlobal.Guard_team2);
            }
                
         }else{
             if(WasGuardMy != AWE_trueGlobal.Guard_team1){
                   WasGuardMy = AWE_trueGlobal.Guard_team1;
                photonView.RPC ("SendGuardModeTeam1", PhotonTargets.Others, AWE_trueGlobal.Guard_team1);
             }
            
         }

// Turns the ability chosen this frame into the matching RPC. -1 sends nothing and 100 sends the
// pause state. Values 0 to 23 pass MultiplayerCoord.x and .z, which arrive as the handler's x and
// y; PutSlow takes no position.
switch(A_AbilProc.SendMultiplayerInstrument){

  case -1:

  break;

case 100:
photonView.RPC ("SendPause", PhotonTargets.Others, AWE_trueGlobal.Pause);

break;


case 0:
	photonView.RPC ("PutMine", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 1:
	photonView.RPC ("PutShld", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 2:
	photonView.RPC ("PutSpeed", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 3:
	photonView.RPC ("PutGlue", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 4:
	photonView.RPC ("PutBall", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 5:
	photonView.RPC ("PutBlock", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 6:
	photonView.RPC ("PutSlow", PhotonTargets.Others);
break;

case 7:
	photonView.RPC ("PutMeteor", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 8:
	photonView.RPC ("PutFireball", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 9:
	photonView.RPC ("PutPortal", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 10:
	photonView.RPC ("PutFirewall", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 11:
	photonView.RPC ("PutRain", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 12:
	photonView.RPC ("PutRedCard", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 13:
	photonView.RPC ("PutFans", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 14:
	photonView.RPC ("PutSparta", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 15:
	photonView.RPC ("PutCage", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 16:
	photonView.RPC ("PutCanon", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 17:
	photonView.RPC ("Movegates", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 18:
	photonView.RPC ("PutCow", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 19:
	photonView.RPC ("PutUFO", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 20:
	photonView.RPC ("PutPlane", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 21:
	photonView.RPC ("PutRocket", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 22:
	photonView.RPC ("PutTornado", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;

case 23:
	photonView.RPC ("PutTurret", PhotonTargets.Others, A_AbilProc.MultiplayerCoord.x, A_AbilProc.MultiplayerCoord.z);
break;


}
	}}

    }
    /// <summary>
    /// Last guard value sent. It starts false, so an initial true is sent at once and an initial
    /// false is not sent until it changes.
    /// </summary>
    static bool WasGuardMy;
	/// <summary>
	/// Reads and writes must stay in the same order and with the same types: timer, both scores,
	/// minutes (int), seconds (float), then six values for each of the 14 players, then a ball
	/// count with four values per ball, then a tornado count with five values per tornado.
	/// </summary>
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
		if(stream.isWriting){
            stream.SendNext(A_PlayerAI.Timer);
            stream.SendNext(AWE_trueGlobal.team1_points);
            stream.SendNext(AWE_trueGlobal.team2_points);
            stream.SendNext(AWE_trueGlobal.min);
            stream.SendNext(AWE_trueGlobal.sec);
            for(int i = 0; i < 14; i++){
            A_PlayerAI tmpPlayer = playersTeams[i].GetComponent<A_PlayerAI>();
            stream.SendNext(playersTeams[i].transform.position);
            stream.SendNext(tmpPlayer.targRun);
            stream.SendNext(tmpPlayer.ExplosionDir);
            stream.SendNext(tmpPlayer.fly);
            stream.SendNext(tmpPlayer.BlockedTime);
            stream.SendNext(tmpPlayer.RedCard);
            // The writer also shows or hides each player's child 5 from its red card, matching
            // what the reader does.
            playersTeams[i].transform.GetChild(5).gameObject.SetActive(tmpPlayer.RedCard > 0);
            }
           GameObject[] ObjBall = GameObject.FindGameObjectsWithTag("Ball");
           int NumBalls = ObjBall.Length;
           stream.SendNext(NumBalls);
		   foreach(GameObject g in ObjBall){
            A_Ball s = g.GetComponent<A_Ball>();
           stream.SendNext(g.transform.position);
           stream.SendNext(s.Dir);
           stream.SendNext(s.HitMeTimer);
           stream.SendNext(s.Burning);
          }
          GameObject[] ObjTornados = GameObject.FindGameObjectsWithTag("Tornado");
          {
          int NumTornados = ObjTornados.Length;
          stream.SendNext(NumTornados);
		  foreach(GameObject g in ObjTornados){
            A_Tornado s = g.GetComponent<A_Tornado>();
            stream.SendNext(g.transform.position);
            stream.SendNext(s.Rotationne);
            stream.SendNext(s.RotationneSlow);
            stream.SendNext(s.TimeToGoAway);
            stream.SendNext(s.Left);
          }}
		}else{

        // Packets older than 0.5 seconds are dropped and their data cleared. A packet sent at 10.0
        // and read at 10.7 is discarded.
        if(PhotonNetwork.time - info.timestamp < 0.5){
        A_PlayerAI.Timer = (float)stream.ReceiveNext();
        AWE_trueGlobal.team1_points = (int)stream.ReceiveNext();
        AWE_trueGlobal.team2_points = (int)stream.ReceiveNext();
         AWE_trueGlobal.min = (int)stream.ReceiveNext();
            AWE_trueGlobal.sec = (float)stream.ReceiveNext();
            for(int i = 0; i < 14; i++){
            A_PlayerAI tmpPlayer = playersTeams[i].GetComponent<A_PlayerAI>();
            Vector3 tmpPosition = (Vector3)stream.ReceiveNext();
            // Small corrections are eased instead of snapped. When both x and z are within 0.18,
            // the new position is (remote + 3 × local) / 4, so local x 1.0 and remote x 1.1 give
            // 1.025; otherwise the remote position is taken as is.
            if(Mathf.Abs(tmpPosition.x - playersTeams[i].transform.position.x) < 0.18f){
            if(Mathf.Abs(tmpPosition.z - playersTeams[i].transform.position.z) < 0.18f){
             tmpPosition += playersTeams[i].transform.position * 3f;
             tmpPosition *= 0.25f;
            }
            }
            playersTeams[i].transform.position = tmpPosition;
            tmpPlayer.targRun = (Vector2)stream.ReceiveNext();
            tmpPlayer.ExplosionDir = (Vector3)stream.ReceiveNext();
            tmpPlayer.fly = (int)stream.ReceiveNext();
            tmpPlayer.BlockedTime = (float)stream.ReceiveNext();
            // The red card child always follows the remote value, but the local RedCard is
            // overwritten only by a nonzero value, so a remote 0 leaves the local value as it is.
            float redCard = (float)stream.ReceiveNext();
            playersTeams[i].transform.GetChild(5).gameObject.SetActive(redCard > 0);
            if(redCard != 0){
            tmpPlayer.RedCard = redCard;
            }
            }
           // Matches the local ball count to the remote one. Surplus balls are removed one per
           // pass with DestroyImmediate, so the next tag search no longer returns them. Missing
           // balls are created at (0, 2.5, 0). Values are then paired with balls in tag-search
           // order.
           GameObject[] ObjBall = GameObject.FindGameObjectsWithTag("Ball");
           int MyNumBalls = ObjBall.Length;
           int NumBalls = (int)stream.ReceiveNext();
		   if(NumBalls < MyNumBalls){
           for(int i = 0; i < MyNumBalls - NumBalls; i++){
            foreach(GameObject g in GameObject.FindGameObjectsWithTag("Ball")){
            DestroyImmediate(g);
            break;
           }
           }
           }else if(NumBalls > MyNumBalls){
            for(int i = 0; i < NumBalls - MyNumBalls; i++)
            Instantiate(BallPref, new Vector3(0, 2.5f, 0), Quaternion.Euler(-90, 0,0));
           }
          
		   foreach(GameObject g in GameObject.FindGameObjectsWithTag("Ball")){
            A_Ball s = g.GetComponent<A_Ball>();
            Vector3 tmpBallPos = (Vector3)stream.ReceiveNext();
            // The received ball position is not written to the transform; it goes to
            // recivePosMultiplayer for A_Ball to use.
            s.recivePosMultiplayer = tmpBallPos;

           s.Dir = (Vector3)stream.ReceiveNext();  


          float prevHitMeTimer = s.HitMeTimer;
          s.HitMeTimer = (float)stream.ReceiveNext();
          
          // A jump of HitMeTimer from below 0.65 to above 0.75 is treated as a fresh hit and plays
          // the punch sound locally; 0.2 to 0.9 plays it, 0.7 to 0.9 does not.
          if(prevHitMeTimer < 0.65f && s.HitMeTimer > 0.75f){
             AWE_coreCalc.Punch_Sound(s.transform.position);
          }

              float burning = (float)stream.ReceiveNext();

          // A remote 0 is taken only while the ball is above 0.65, so a ball low on the ground
          // keeps its local burning value.
          if(burning != 0 || tmpBallPos.y > 0.65f){
            s.Burning = burning;
          }
          }

           // Tornados are not created or removed here; remote values are applied to at most
           // NumTornados local tornados in tag-search order. Within 0.14 on both x and z, the
           // position is averaged, so 2.0 and 2.1 give 2.05.
           GameObject[] ObjTornados = GameObject.FindGameObjectsWithTag("Tornado");
           int NumTornados = (int)stream.ReceiveNext();
		   foreach(GameObject g in ObjTornados){
            if(NumTornados > 0){
            NumTornados -= 1;
             A_Tornado s = g.GetComponent<A_Tornado>();
           Vector3 tmpTornadoPos = (Vector3)stream.ReceiveNext();
           if(Mathf.Abs(tmpTornadoPos.x - g.transform.position.x) < 0.14f){
              if(Mathf.Abs(tmpTornadoPos.z - g.transform.position.z) < 0.14f){
             tmpTornadoPos += g.transform.position;
             tmpTornadoPos *= 0.5f;
            }
            }
            g.transform.position = tmpTornadoPos;
           s.Rotationne = (float)stream.ReceiveNext();
            s.RotationneSlow = (float)stream.ReceiveNext();
           s.TimeToGoAway = (float)stream.ReceiveNext();
            s.Left = (bool)stream.ReceiveNext();
          }}
        }else{
            stream.data.Clear();
        }
    }
	}


    /// <summary>
    /// SaveRecentRequest is set by a join with a typed name and consumed at match start.
    /// ConnectRecent picks the error text in OnPhotonJoinRoomFailed.
    /// </summary>
    bool SaveRecentRequest;
    bool ConnectRecent;

    [RPC]
	void SendPause(bool Paus){
        Pause_Pause.GetComponent<AWE_guiProc_button>().SetCheced(Paus);
        AWE_trueGlobal.Pause = Paus;
        Pause_Menu.GetComponent<AWE_guiProc_button>().SetVisible(AWE_trueGlobal.Pause);
        if(AWE_trueGlobal.Pause){
        Pause_Pause.texture = Pause_Pause.GetComponent<AWE_guiProc_button>().CheckStateON;
        }else{
        Pause_Pause.texture = Pause_Pause.GetComponent<AWE_guiProc_button>().CheckStateOFF;
        }
	}

	[RPC]
	void PutMine(float x, float y){
         Instantiate(MinePref, new Vector3(x, 0.01192564f, y), Quaternion.Euler(-90, 0,0));

	}
	/// <summary>
	/// Same placement as PutMine, but without the RPC attribute, for a direct local call.
	/// </summary>
	void PutMineNONRPC(float x, float y){
         Instantiate(MinePref, new Vector3(x, 0.01192564f, y), Quaternion.Euler(-90, 0,0));

	}
	[RPC]
	void PutShld(float x, float y){

      float tmpDistance = 100;
    	GameObject TargetObject = null;

	   foreach(GameObject g in GameObject.FindGameObjectsWithTag("team1")){
        float tmpDistance1 = AWE.FindDistance2D_opt(new Vector2(g.transform.position.x, g.transform.position.z), new Vector2(x, y));
        if(tmpDistance > tmpDistance1){
             tmpDistance = tmpDistance1;
             TargetObject = g;
         }}
	   foreach(GameObject g in GameObject.FindGameObjectsWithTag("team2")){
         float tmpDistance1 = AWE.FindDistance2D_opt(new Vector2(g.transform.position.x, g.transform.position.z), new Vector2(x, y));
        if(tmpDistance > tmpDistance1){
             tmpDistance = tmpDistance1;
             TargetObject = g;
         }}
		if(TargetObject != null && !TargetObject.GetComponent<A_PlayerAI>().InShield){
         GameObject ShieldObject = Instantiate(ShldPref, new Vector3(x,  0.05192564f, y), 
                          Quaternion.Euler(-90,  0,  0)) as GameObject;
        ShieldObject.GetComponent<A_Shield>().MeAttachedTo = TargetObject;
        TargetObject.GetComponent<A_PlayerAI>().InShield = true;
        }
	}

	[RPC]
	void PutSpeed(float x, float y){

      float tmpDistance = 100;
    	GameObject TargetObject = null;

	   foreach(GameObject g in GameObject.FindGameObjectsWithTag("team1")){
        float tmpDistance1 = AWE.FindDistance2D_opt(new Vector2(g.transform.position.x, g.transform.position.z), new Vector2(x, y));
        if(tmpDistance > tmpDistance1){
             tmpDistance = tmpDistance1;
             TargetObject = g;
         }}
	   foreach(GameObject g in GameObject.FindGameObjectsWithTag("team2")){
         float tmpDistance1 = AWE.FindDistance2D_opt(new Vector2(g.transform.position.x, g.transform.position.z), new Vector2(x, y));
        if(tmpDistance > tmpDistance1){
             tmpDistance = tmpDistance1;
             TargetObject = g;
         }}
		if(TargetObject != null && !TargetObject.GetComponent<A_PlayerAI>().InSpeed){
                      Instantiate(SpeedPrefFX, new Vector3(x,  0.05192564f, y + 0.02f), 
                          Quaternion.Euler(0,  0,  0));
         GameObject SpeedObject = Instantiate(SpedPref, new Vector3(x,  0.05192564f, y + 0.02f), 
                          Quaternion.Euler(-90,  0,  0)) as GameObject;
        SpeedObject.GetComponent<A_SpeedUp>().MeAttachedTo = TargetObject;
        TargetObject.GetComponent<A_PlayerAI>().InSpeed = true;
        }
	}

	[RPC]
	void PutBall(float x, float y){
           Instantiate(BallPref, new Vector3(x, 0.01192564f + 0.25f, y), Quaternion.Euler(-90, 0,0));

	}
	[RPC]
	void PutGlue(float x, float y){
           Instantiate(GluePref, new Vector3(x, 0.01192564f, y), Quaternion.Euler(-90, 0,0));

	}
	[RPC]
	void PutBlock(float x, float y){
           Instantiate(BlokPref, new Vector3(x, 0.01192564f, y), Quaternion.Euler(-90, 0,0));

	}
	[RPC]
	void PutSlow(){
          A_AbilProc.turnSlowMo = 7;
	}
    [RPC]
    void PutMeteor(float x, float y){
    	// Random.Range with integers gives rotations of 0 to 359 degrees on each axis.
    	Instantiate(MeteorPref, new Vector3(x, 1.5f, y), Quaternion.Euler(Random.Range(0,360), Random.Range(0,360),Random.Range(0,360)));
           	Instantiate(MeteorSmokePref, new Vector3(x, 1.5f, y), Quaternion.Euler(0,0,0));

    }
    [RPC]
    void PutFireball(float x, float y){

          float tmpDistance = 100;
    	GameObject TargetObject = null;

	   foreach(GameObject g in GameObject.FindGameObjectsWithTag("Ball")){
        float tmpDistance1 = AWE.FindDistance2D_opt(new Vector2(g.transform.position.x, g.transform.position.z), new Vector2(x, y));
        if(tmpDistance > tmpDistance1){
             tmpDistance = tmpDistance1;
             TargetObject = g;
         }}
            if(TargetObject != null && TargetObject.GetComponent<A_Ball>().Burning <= 0){
            TargetObject.GetComponent<A_Ball>().Burning = 5;
            }
    }
    [RPC]
    void PutPortal(float x, float y){
           Instantiate(PortalPref, new Vector3(x, 0.01192564f, y), Quaternion.Euler(-90, 0,0));

    }
    [RPC]
    void PutFirewall(float x, float y){
           Instantiate(FirewallPref, new Vector3(x, 0.01192564f, y), Quaternion.Euler(-90, 0,0));

    }
    [RPC]
    void PutRain(float x, float y){
           Instantiate(RainPref, new Vector3(x, 0.01192564f, y), Quaternion.Euler(-90, 0,0));

    }
    [RPC]
    void PutRedCard(float x, float y){
      float tmpDistance = 100;
    	GameObject TargetObject = null;

	   foreach(GameObject g in GameObject.FindGameObjectsWithTag("team1")){
        float tmpDistance1 = AWE.FindDistance2D_opt(new Vector2(g.transform.position.x, g.transform.position.z), new Vector2(x, y));
        if(tmpDistance > tmpDistance1){
             tmpDistance = tmpDistance1;
             TargetObject = g;
         }}
	   foreach(GameObject g in GameObject.FindGameObjectsWithTag("team2")){
         float tmpDistance1 = AWE.FindDistance2D_opt(new Vector2(g.transform.position.x, g.transform.position.z), new Vector2(x, y));
        if(tmpDistance > tmpDistance1){
             tmpDistance = tmpDistance1;
             TargetObject = g;
         }}
         if(TargetObject != null && TargetObject.GetComponent<A_PlayerAI>().RedCard == 0){
           TargetObject.GetComponent<A_PlayerAI>().RedCard = 20;
            AudioSource.PlayClipAtPoint(RedCard[Random.Range(0, 3)], transform.position);
           TargetObject.transform.GetChild(5).gameObject.SetActive(true);
         }
    }
    [RPC]
    void PutSparta(float x, float y){
       float tmpDistance = 100;
    	GameObject TargetObject = null;

	   foreach(GameObject g in GameObject.FindGameObjectsWithTag("team1")){
        float tmpDistance1 = AWE.FindDistance2D_opt(new Vector2(g.transform.position.x, g.transform.position.z), new Vector2(x, y));
        if(tmpDistance > tmpDistance1){
             tmpDistance = tmpDistance1;
             TargetObject = g;
         }}
	   foreach(GameObject g in GameObject.FindGameObjectsWithTag("team2")){
         float tmpDistance1 = AWE.FindDistance2D_opt(new Vector2(g.transform.position.x, g.transform.position.z), new Vector2(x, y));
        if(tmpDistance > tmpDistance1){
             tmpDistance = tmpDistance1;
             TargetObject = g;
         }}
		if(TargetObject != null && TargetObject.GetComponent<A_PlayerAI>().Sparta == 0){
        TargetObject.GetComponent<A_PlayerAI>().Sparta = 15;
         TargetObject.transform.GetChild(6).gameObject.SetActive(true);
         TargetObject.transform.GetChild(7).gameObject.SetActive(true);
         TargetObject.transform.GetChild(8).gameObject.SetActive(true);
          GameObject SpartaObject =(GameObject) Instantiate(SpartaPref,TargetObject.transform.position, Quaternion.Euler(0, 0,0));
          SpartaObject.GetComponent<_A_sparta>().MeAttachedTo = TargetObject; 
        }
    }
    [RPC]
    void PutCage(float x, float y){
           // Spawned in the air at height 1.1, as are the cannon, cow, rocket, tornado and turret.
           Instantiate(CagePref, new Vector3(x, 1.1f, y), Quaternion.Euler(-90, 0,0));

    }
    [RPC]
    void PutCanon(float x, float y){
           Instantiate(CanonPref, new Vector3(x, 1.1f, y), Quaternion.Euler(-90, 0,0));

    }
    [RPC]
    void PutCow(float x, float y){
           Instantiate(CowPref, new Vector3(x, 1.1f, y), Quaternion.Euler(-90, 0,0));

    }
    [RPC]
    void Movegates(float x, float y){
        if(!A_AbilProc.VerticalDivide){
          if (x < 0)
          {
			  foreach(GameObject g in GameObject.FindGameObjectsWithTag("Gate1")){
                  if(y > 9 * 0.1f){
                    y = 9 * 0.1f;
                  }else if(y < -9 * 0.1f){
                   y = -9 * 0.1f;
                  }
				g.GetComponent<A_Gates>().Target = y;
			  }
          }else{
			  foreach(GameObject g in GameObject.FindGameObjectsWithTag("Gate2")){
                if(y > 9 * 0.1f){
                    y= 9 * 0.1f;
                  }else if(y < -9 * 0.1f){
                   y = -9 * 0.1f;
                  }
				g.GetComponent<A_Gates>().Target = y;
			  }
          }
        }else{
            if (y < 0)
          {
			  foreach(GameObject g in GameObject.FindGameObjectsWithTag("Gate1")){
                  if(y > -0.18f){
                    y = -0.18f;
                  }else if(y < -9 * 0.1f){
                   y = -9 * 0.1f;
                  }
				g.GetComponent<A_Gates>().Target = y;
			  }
          }else{
			  foreach(GameObject g in GameObject.FindGameObjectsWithTag("Gate2")){
                if(y > 9 * 0.1f){
                    y= 9 * 0.1f;
                  }else if(y < 0.18f){
                   y = 0.18f;
                  }
				g.GetComponent<A_Gates>().Target = y;
			  }
          }
        }
    }
    [RPC]
    void PutFans(float x, float y){
           Instantiate(FansPrefab, new Vector3(x, 0.05348875f, y), Quaternion.Euler(0, 0,0));

    }
    [RPC]
    void PutUFO(float x, float y){
           Instantiate(UfoPref, new Vector3(x, 0.709f, y), Quaternion.Euler(-90, 0,0));

    }
    [RPC]
    void PutPlane(float x, float y){
           // The plane is spawned with a 32 degree yaw.
           Instantiate(PlanePref, new Vector3(x, 0.8603432f, y), Quaternion.Euler(0, 32,0));
    }
    [RPC]
    void PutRocket(float x, float y){
           Instantiate(RocketPref, new Vector3(x, 1.1f, y), Quaternion.Euler(0, 0,0));

    }
    [RPC]
    void PutTornado(float x, float y){
           Instantiate(TornadoPref, new Vector3(x, 1.1f, y), Quaternion.Euler(0, 0,0));

    }
    [RPC]
    void PutTurret(float x, float y){
           Instantiate(TurretPref, new Vector3(x, 1.1f, y), Quaternion.Euler(0, 0,0));

    }

	[RPC]
	void SendServerInfo(float set_speed, float set_accur, float set_power, int teamflag, int teamhat, int teamEyes, int TargBonus1T1, int TargBonus1T2, int TargBonus2T1, int TargBonus2T2){


        foreach(GameObject g in GameObject.FindGameObjectsWithTag("team1")){
           DestroyImmediate(g.GetComponent<A_PlayerAI>().Greenlight);
        }

        AWE_trueGlobal.eyeSelectedTeam1 = teamEyes;
       foreach(GameObject g in GameObject.FindGameObjectsWithTag("team1")){
         g.GetComponent<A_PlayerAI>().Speed = set_speed;
         g.GetComponent<A_PlayerAI>().Accuracy = set_accur;
         g.GetComponent<A_PlayerAI>().Power = set_power;
        if(AWE_trueGlobal.eyeSelectedTeam1 != -1){
         g.transform.GetChild(0).renderer.material = CastomEyes1;
         CastomEyes1.mainTextureOffset = new Vector2(0, -AWE_trueGlobal.eyeSelectedTeam1 * 0.0625f - 0.5f);
        }else{
         g.transform.GetChild(0).renderer.material = EyesHappy;
        }
         
		}
        // The received values are crossed over: the sender's team2 value is stored as team1 and
        // its team1 value as team2.
        AWE_trueGlobal.team1_TargSmall1 = TargBonus1T2;
        AWE_trueGlobal.team2_TargSmall1 = TargBonus1T1;

        AWE_trueGlobal.team1_TargSmall2 = TargBonus2T2;
        AWE_trueGlobal.team2_TargSmall2 = TargBonus2T1;
        targetsub1.text = AWE_trueGlobal.team1_TargSmall1.ToString() + ":" + AWE_trueGlobal.team2_TargSmall1.ToString();
        targetsub2.text = AWE_trueGlobal.team1_TargSmall2.ToString() + ":" + AWE_trueGlobal.team2_TargSmall2.ToString();


        // Both arguments are passed by ref, so either flag can be changed before SetTeamsVisual
        // uses it.
        A_AbilProc.CheckTeamVisualCompatiblity(true, ref teamflag, ref AWE_trueGlobal.CountrySelectedTeam2);
        A_AbilProc.SetTeamsVisual(teamflag, teamhat, AWE_trueGlobal.CountrySelectedTeam2, AWE_trueGlobal.hatSelectedTeam2);

                               photonView.RPC ("SendClientsInfo", PhotonTargets.Others, 
                                                                  0.25f + AWE_trueGlobal.GradesCur[4]*0.02f,
                                                                  0.1f  - AWE_trueGlobal.GradesCur[5]*0.008f,
                                                                  0.9f  + AWE_trueGlobal.GradesCur[5]*0.02f,
                                                                  AWE_trueGlobal.CountrySelectedTeam2,
                                                                  AWE_trueGlobal.hatSelectedTeam2,
                                                                  AWE_trueGlobal.eyeSelectedTeam2);
	}

	[RPC]
	void SendClientsInfo(float set_speed, float set_accur, float set_power, int teamflag, int teamhat, int teamEyes){

        A_AbilProc.CheckTeamVisualCompatiblity(false, ref AWE_trueGlobal.CountrySelectedTeam1, ref teamflag);
        A_AbilProc.SetTeamsVisual(AWE_trueGlobal.CountrySelectedTeam1, AWE_trueGlobal.hatSelectedTeam1, teamflag, teamhat);
        AWE_trueGlobal.eyeSelectedTeam2 = teamEyes;
       foreach(GameObject g in GameObject.FindGameObjectsWithTag("team2")){
         g.GetComponent<A_PlayerAI>().Speed = set_speed;
         g.GetComponent<A_PlayerAI>().Accuracy = set_accur;
         g.GetComponent<A_PlayerAI>().Power = set_power;
         if(AWE_trueGlobal.eyeSelectedTeam2 != -1){
         g.transform.GetChild(0).renderer.material = CastomEyes2;
         CastomEyes2.mainTextureOffset = new Vector2(0, -AWE_trueGlobal.eyeSelectedTeam2 * 0.0625f - 0.5f);
         }else{
         g.transform.GetChild(0).renderer.material = EyesHappy;
         }
         
		}
	}

    [RPC]
    void SendGuardModeTeam1(bool Guard){
        AWE_trueGlobal.Guard_team1 = Guard;
    }

    [RPC]
    void SendGuardModeTeam2(bool Guard){
        AWE_trueGlobal.Guard_team2 = Guard;
    }
}
