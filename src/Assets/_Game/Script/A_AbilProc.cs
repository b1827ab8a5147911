/*
 * Runs one match scene. At scene load it resets the match state and picks the opponent's look, the
 * timer and the score targets. Each frame it then counts down, applies abilities the player places
 * with the pointer, decides win or loss, and animates the reward tally. The static helpers
 * Explosion, Sumo, SumoFAN and DestructArea push or damage tagged objects, but they play no sound
 * themselves: they set static request flags and positions that Update consumes and clears later.
 * Team visuals are deferred the same way: SetTeamsVisual stores indices and raises UpdateVisual,
 * and Update applies the texture offsets once. Most shared match state lives in AWE_trueGlobal,
 * which Awake and Start reset and Update reads and writes.
 */
using UnityEngine;

public class A_AbilProc : MonoBehaviour {

	
	/// <summary>
	/// When true, Sumo, SumoFAN and the player and ball parts of Explosion leave motion unchanged
	/// and only raise sound requests. Dropped balls also spawn higher. Awake sets this back to
	/// false on every scene load.
	/// </summary>
	public static bool IsMultiplayer = false;



	public AWE_guiProc_button GuardModeButton;
	public AWE_guiProc_button CameraButton;
	
	
	/// <summary>
	/// Static, so its value outlives this component. It is set by a win on map point 59 from grid
	/// state 6, and it makes Win_next switch to render mode 4 instead of 2.
	/// </summary>
	static bool ReqireCredits;
	
	public AWE_window MainGameUI;
	
	public AudioClip Timer;
	/// <summary>
	/// Makes the final-seconds warning clip play at most once for this component.
	/// </summary>
	bool TimerSoundPlayed;
	
	public AudioClip[] RedCard = new AudioClip[3];
	
	//for common scene only
	
	float reklamaOffset;
	/// <summary>
	/// reklOfsTimer counts up to 5 seconds. Each time it passes 5, reklamaOffsetPhase grows by 0.1.
	/// Once the phase exceeds 1 it wraps to 0 and reklamaOffset is lowered by one. AWE.Fade then
	/// works on reklamaOffset using the phase.
	/// </summary>
	float reklOfsTimer;
	float reklamaOffsetPhase;
	public Material rekl;
	
	/// <summary>
	/// A countdown in seconds that Update lowers by deltaTime and clamps at zero. It is only
	/// decremented while it is non-zero.
	/// </summary>
	public static float BlockWhee;
	
	public AWE_guiProcText Targ1;
	public AWE_guiProcText Targ2;
	public AWE_guiProcText Targ3;
	
	public Material Team1_Mtrl;
	public Material Team2_Mtrl;
	public Material Team1_MtrlFLAG;
	public Material Team2_MtrlFLAG;
	public Material Team1Hat_Mtrl;
	public Material Team2Hat_Mtrl;
	public Texture[] FLAGS = new Texture[40];
	
	public Texture Space_yes;
	public Texture Space_yes_blue;
	public Texture Space_no;
	
	public GUITexture FlagTargTeam1;
	public GUITexture FlagTargTeam2;
	
	public GameObject FlagTeam1Pref;
	public GameObject FlagTeam2Pref;
	
	#region WinWon
	
	public AWE_window WinLoseWin;
	
	public AWE_guiProc_image WinLoseBG;
	public AWE_guiProc_image WinLoseBG1;
	public AWE_guiProc_image WinLoseBG2;
	public AWE_guiProc_image WinLoseBG3;
	
	public AWE_guiProc_button Win_next;
	public AWE_guiProc_button Win_restart;
	
	public AudioClip StarGained;
	
	/// <summary>
	/// Number of star reveal checks already run after the match (0 to 3). Each check advances it
	/// even when no star is shown.
	/// </summary>
	int starsShowed;
	/// <summary>
	/// Stars earned, computed when the result window opens. Values of 1, 2 and 3 or more reveal
	/// that many star images.
	/// </summary>
	int stars;
	/// <summary>
	/// Running value shown by the animated money counters. It is reset to 0 at the start of each
	/// counting phase.
	/// </summary>
	int TempOutput;
	/// <summary>
	/// State of the end-of-match tally: 0 wait, 1 count base reward, 2 wait, 3 count grade bonus, 4
	/// wait, 5 count total.
	/// </summary>
	int OutPutPhase;
	/// <summary>
	/// Time accumulator for the tally phases. It is used for both the 0.5 s pauses and the 0.01 s
	/// counter ticks.
	/// </summary>
	float Tracker;
	/// <summary>
	/// Base reward: 250 per met sub-target and 500 for a win, summed when the result window opens.
	/// </summary>
	int calc_revard;
	public AudioClip drrr;
	
	
	#endregion
	
	
	public GameObject kubok;


	
	#region timer
	
	public GameObject timer;
	public AWE_guiProcText TimerLabel;
	public GameObject TimerArrow;
	
	public GameObject Winner;
	
	public AudioClip looooser;
	public AudioClip Wheeener;
	public AudioClip Whizz;
	
	
	/// <summary>
	/// Seconds since the match result was decided. It stops growing once it reaches 10. It drives
	/// the window opening at 2.5 s and the star reveals at 3, 3.25 and 3.5 s.
	/// </summary>
	public static float WinLosTimeToExit;
	
	#endregion
	#region targettarget
	
	public AWE_guiProc_image Zakaz;
	public AWE_guiProcText ZakazText;
	public AWE_guiProc_image Otriv;
	public AWE_guiProc_image byTime;
	
	/// <summary>
	/// Accumulates time in game mode 3. Every 5 seconds it triggers a ball spawn check and then
	/// drops by 5, so leftover time carries over.
	/// </summary>
	public float KubokGenBalls;
	
	public AWE_guiProcText targetmain;
	public AWE_guiProcText targetsub1;
	public AWE_guiProcText targetsub2;
	
	/// <summary>
	/// Sub-target state: 0 undecided, 1 reached exactly, -1 overshot. Once it is non-zero, Update
	/// never evaluates it again this match.
	/// </summary>
	int Bonus1;
	int Bonus2;
	
	public AWE_guiProc_image target1;
	public AWE_guiProc_image target2;
	public Texture Done;
	public Texture Fail;
	#endregion
	
	/// <summary>
	/// Charge timer for the held ability type 17. Starting at 1 means the first charge is spent
	/// after one second of holding. It is not reset between holds.
	/// </summary>
	float TimerDec = 1;
	/// <summary>
	/// Chooses how a held type 17 click is split between the gates. When true the split is by
	/// cursor z; otherwise it is by cursor x. Start derives it from the Gate2 position.
	/// </summary>
	public static bool VerticalDivide = true;
	
	
	#region static
	/// <summary>
	/// Request flags and positions written by the static helpers and cleared by Update once the
	/// sound or prefab is played.
	/// </summary>
	static bool RequreExplosion;
	public static bool RequreWhee;
	public static Vector3 ExplosionWhere;
	
	static bool RequreKick;
	static Vector3 KickWhere;
	#endregion
	
	
	
	
	public AudioClip[] KickSound = new AudioClip[4];
	public AudioClip[] ExplosionSound = new AudioClip[4];
	public AudioClip[] WheeSound = new AudioClip[6];
	
	public static bool Pause;
	
	public AWE_guiProc_button Pause_Menu;
	public AWE_guiProc_button Pause_Restart;
	public AWE_guiProc_button Pause_Pause;
	
	public static float RememberSlow = 1;
	/// <summary>
	/// Pre-match countdown in seconds. Awake sets it to 7, and the single-player branch counts it
	/// down to zero. The multiplayer branch only counts once it is already at 3 or below.
	/// </summary>
	public static float BeginWaitTimer = 7;
	
	public AudioClip StartMatch;
	
	/// <summary>
	/// Position tied to the ability used this frame, written next to SendMultiplayerInstrument.
	/// </summary>
	public static Vector3 MultiplayerCoord;
	/// <summary>
	/// Seconds of slow motion left. Update lowers it by deltaTime divided by AWE.SlowMo and selects
	/// the slow setting while it is positive.
	/// </summary>
	public static float turnSlowMo;
	
	public AWE_guiProcText[] AbilLabel = new AWE_guiProcText[7];
	
	public AWE_guiProc_button[] AbilButtons = new AWE_guiProc_button[7];
	
	/// <summary>
	/// Ability type used this frame, or -1. Update resets it to -1 before handling input, so it
	/// only holds a value for the rest of that frame. A pause toggle writes 100.
	/// </summary>
	public static int SendMultiplayerInstrument = -1;
	/// <summary>
	/// InstrumentType is the ability type read from the selected slot. InstrumentSlot is 1 to 7, or
	/// -1 when nothing is selected, and every array access subtracts 1 from it.
	/// </summary>
	public static int InstrumentType = -1;
	public static int InstrumentSlot = -1;
	
	/// <summary>
	/// Button textures indexed by ability type. Start remaps type 26 to 25 so the index stays
	/// within the 26 entries.
	/// </summary>
	public Texture[] ABIL = new Texture[26];
	
	public AWE_guiProc_image Selector;
	
	public Material BlockMtrlAnimate;
	
	/// <summary>
	/// Vertical texture scroll for BlockMtrlAnimate. It grows by deltaTime and wraps back into 0 to
	/// 1.
	/// </summary>
	static float ofstexBlock;
	
	#region Prefabs
	
	public GameObject MinePref;
	public GameObject GluePref;
	public GameObject BallPref;
	public GameObject ShldPref;
	
	public GameObject SpeedPref;
	public GameObject SpeedPrefFX;
	
	public GameObject BlockPref;
	
	public GameObject MeteorPref;
	public GameObject MeteorSmokePref;
	
	public GameObject PortalPref;
	
	public GameObject FirewallPref;
	
	public GameObject RainPref;
	
	public GameObject SpartaPref;
	
	public GameObject CagePref;
	
	public GameObject CanonPref;
	
	public GameObject CowPref;
	
	public GameObject UfoPref;
	
	public GameObject PlanePref;
	
	public GameObject RocketPref;
	
	public GameObject TornadoPref;
	
	public GameObject TurretPref;
	
	public GameObject FansPrefab;
	
	public GameObject ExplosionPref;
	
	#endregion

	public Material twist;



/// <summary>
/// Runs when a slot button is pressed and InstrumentSlot has just been set to 1 to 7. If that slot
/// holds type 6 with charges left and no slow motion is running, it starts 7 seconds of slow motion
/// at once, without a click on the field. It also spends one charge, refreshes the label and dims
/// the button when the count reaches zero. While slow motion is already active nothing is spent.
/// </summary>
void  SlowMoCheckZrazu (){
		if(AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1] > 0){
				InstrumentType = AWE_trueGlobal.SelectedAbilsType7[InstrumentSlot-1];
				if(InstrumentType == 6){
						if(turnSlowMo <= 0){
								SendMultiplayerInstrument = InstrumentType;
								turnSlowMo = 7;
								AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]--;
								
								AbilLabel[InstrumentSlot-1].TextLANG[AWE.LANG] = AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1].ToString();
								AbilLabel[InstrumentSlot-1].Refreh_Text_Lang();
								
								if(AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1] == 0){
										AbilButtons[InstrumentSlot-1].GetComponent<AWE_gui>().OriginalColor = new Color(0.2f, 0.2f, 0.2f, 0.3f);
								}
						}
				}
		}
}

/// <summary>
/// Compares the returned distance directly with radius, without squaring it the way Explosion and
/// Sumo do. Blocks are not destroyed but get hidingTimer set to 10. Every Block-tagged object must
/// carry A_block.
/// </summary>
public static void  DestructArea ( Vector3  pos ,   float  radius ,   bool  evenTurret  ){
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag("Block")){
			float distance = AWE.FindDistance3D_opt(pos, go.transform.position);
			if(distance < radius){
				go.GetComponent<A_block>().hidingTimer = 10;
			}
		}
		     
		// Objects tagged JustDestructable inside the radius are destroyed outright.
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag("JustDestructable")){
			float distance = AWE.FindDistance3D_opt(pos, go.transform.position);
		  	if(distance < radius){
		  		Destroy(go);
		  	}
	  	 }
	  	 
	  	 // Turrets are destroyed only when the caller passes evenTurret.
	  	 if(evenTurret){   
				foreach(GameObject go in  GameObject.FindGameObjectsWithTag("TheTuret")){
					float distance = AWE.FindDistance3D_opt(pos, go.transform.position);
		  			if(distance < radius){
		  			Destroy(go);
		  	 		}
	  	 		}
		}
}

/// <summary>
/// Pushes every object with the given tag that is grounded (fly == 0) and inside the radius. Each
/// such object must carry A_PlayerAI. The centre is lowered by 0.07 before distances are taken, so
/// the push direction tilts upward.
/// </summary>
public static void  Sumo ( Vector3  pos ,   float  radius ,   float  power ,   string  tag  ){
		pos.y -= 0.07f;
		
		// The radius is squared, and the value returned by FindDistance3D_opt is compared against
		// it. Worked case: radius 0.3 becomes 0.09; with power 2 and a returned distance of 0.05,
		// the push scale is 2 * (0.09 - 0.025) = 0.13.
		radius *= radius;
		
		
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag(tag)){
			if(go.GetComponent<A_PlayerAI>().fly == 0){
				float distance = AWE.FindDistance3D_opt(pos, go.transform.position);
				
				if(distance < radius){
						
							if(!IsMultiplayer){
								A_PlayerAI pl = go.GetComponent<A_PlayerAI>();
								
								pl.fly = 1;
								// The hit player is marked airborne and blocked for half a second
								// before the push is applied.
								pl.BlockedTime = 0.5f;
								
								pl.ExplosionDir = go.transform.position - pos;
								Vector3.Normalize(pl.ExplosionDir);
								pl.ExplosionDir *=  power * (radius - distance*0.5f);
								// Vertical push is boosted by 1.5. On a space planet
								// (PlanetSelectedInSpace != 0) the horizontal parts are then
								// halved.
								pl.ExplosionDir.y *= 1.5f;
								
								if(AWE_trueGlobal.PlanetSelectedInSpace != 0){
									pl.ExplosionDir.x *= 0.5f;
									pl.ExplosionDir.z *= 0.5f;
								}
							}
							
								// Integer Random.Range(0,10) returns 0 to 9, so values above 7
								// give a 20% chance per hit of an extra sound request.
								if(Random.Range(0,10) > 7)
									RequreWhee = true;
							
								// Requests a kick sound at the lowered centre. This also happens
								// in multiplayer, where the motion itself is skipped.
								RequreKick = true;
								KickWhere = pos;
				}
		}
	}
}
/// <summary>
/// Same push as Sumo, but it reads and writes A_PlayerFAN, so each object with the given tag must
/// carry that component.
/// </summary>
public static void  SumoFAN ( Vector3  pos ,   float  radius ,   float  power ,   string  tag  ){
		pos.y -= 0.07f;
		
		radius *= radius;
		
		
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag(tag)){
			if(go.GetComponent<A_PlayerFAN>().fly == 0){
				float distance =  AWE.FindDistance3D_opt(pos, go.transform.position);
				
				if(distance < radius){
						
						if(!IsMultiplayer){
								A_PlayerFAN pl = go.GetComponent<A_PlayerFAN>();
								pl.fly = 1;
								pl.BlockedTime = 0.5f;
								
								pl.ExplosionDir = go.transform.position - pos;
								Vector3.Normalize(pl.ExplosionDir);
								pl.ExplosionDir *=  power * (radius - distance*0.5f);
								pl.ExplosionDir.y *= 1.5f;
								
								if(AWE_trueGlobal.PlanetSelectedInSpace != 0){
									pl.ExplosionDir.x *= 0.5f;
									pl.ExplosionDir.z *= 0.5f;
								}
							}
							
								if(Random.Range(0,10) > 7)
									RequreWhee = true;
							
								RequreKick = true;
								KickWhere = pos;
				}
		}
	}
}

/// <summary>
/// Radial blast around pos. It hits team1 and team2 players that are not shielded, FAN1 and FAN2
/// fans regardless of shield, balls only in a local match, and cows (which only catch fire).
/// Distances use pos, while push directions use pos2, which is 0.07 lower. Code 1 adds to
/// Ach_BombsHit and Code 2 to Ach_MeteorHit, once per object hit.
/// </summary>
public static void  Explosion ( Vector3  pos ,   float  radius ,   float  power ,   bool  BurnExplosed ,   int  Code  ){
		Vector3 pos2 = pos;
		pos2.y -= 0.07f;
		// The radius is squared, as in Sumo, and the push scale is power * (radius - distance *
		// 0.5).
		radius *= radius;
		
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team1")){
			if(!go.GetComponent<A_PlayerAI>().InShield){
				float distance = AWE.FindDistance3D_opt(pos, go.transform.position);
				
				if(distance < radius){
						if(!IsMultiplayer){
								A_PlayerAI pl = go.GetComponent<A_PlayerAI>();
								pl.fly = 1;
								// Unlike Sumo, the blast leaves the player with no blocked time.
								pl.BlockedTime = 0;
								
								// Burning adds up, so overlapping burning blasts stack 0.5 each.
								if(BurnExplosed)pl.Burning += 0.5f;
								
								
								pl.ExplosionDir = go.transform.position - pos2;
								Vector3.Normalize(pl.ExplosionDir);
								pl.ExplosionDir *=  power * (radius - distance*0.5f);
								
								// On a space planet the horizontal push is halved. Otherwise the
								// vertical part is multiplied by 1.7.
								if(AWE_trueGlobal.PlanetSelectedInSpace != 0){
									pl.ExplosionDir.x *= 0.5f;
									pl.ExplosionDir.z *= 0.5f;
								}else{
									pl.ExplosionDir.y *= 1.7f;
								}
						}
								
								// Random values 6 to 9 pass this test, a 40% chance per player
								// hit.
								if(Random.Range(0,10) > 5)
									RequreWhee = true;
									
								if(Code == 1)AWE_trueGlobal.Ach_BombsHit++;
									else if(Code == 2)AWE_trueGlobal.Ach_MeteorHit++;

				}
			}
		}
		
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team2")){
			if(!go.GetComponent<A_PlayerAI>().InShield){
				float distance =  AWE.FindDistance3D_opt(pos, go.transform.position);
				
				
				if(distance < radius){
						if(!IsMultiplayer){
								A_PlayerAI pl = go.GetComponent<A_PlayerAI>();
								pl.fly = 1;
								pl.BlockedTime = 0;
								
								if(BurnExplosed)pl.Burning += 0.5f;
								
								pl.ExplosionDir = go.transform.position - pos2;
								Vector3.Normalize(pl.ExplosionDir);
								pl.ExplosionDir *=  power * (radius - distance*0.5f);
								
								if(AWE_trueGlobal.PlanetSelectedInSpace != 0){
									pl.ExplosionDir.x *= 0.5f;
									pl.ExplosionDir.z *= 0.5f;
								}else{
									pl.ExplosionDir.y *= 1.7f;
								}
						}
								
								
								if(Random.Range(0,10) > 5)
									RequreWhee = true;
									
									
								if(Code == 1)AWE_trueGlobal.Ach_BombsHit++;
									else if(Code == 2)AWE_trueGlobal.Ach_MeteorHit++;
				}
			}
		}
		
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag("FAN1")){
				float distance = AWE.FindDistance3D_opt(pos, go.transform.position);
				
				
				if(distance < radius){
						A_PlayerFAN pl = go.GetComponent<A_PlayerFAN>();
								pl.fly = 1;
								pl.BlockedTime = 0;
								
								if(BurnExplosed)pl.Burning += 0.5f;
								
								pl.ExplosionDir = go.transform.position - pos2;
								Vector3.Normalize(pl.ExplosionDir);
								pl.ExplosionDir *=  power * (radius - distance*0.5f);
								
								if(AWE_trueGlobal.PlanetSelectedInSpace != 0){
									pl.ExplosionDir.x *= 0.5f;
									pl.ExplosionDir.z *= 0.5f;
								}else{
									pl.ExplosionDir.y *= 1.7f;
								}
								
								// Only a random value of 9 passes, so a fan hit has a 10% chance
								// of a sound request.
								if(Random.Range(0,10) > 8)
									RequreWhee = true;
									
								if(Code == 1)AWE_trueGlobal.Ach_BombsHit++;
									else if(Code == 2)AWE_trueGlobal.Ach_MeteorHit++;
				}
		}	
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag("FAN2")){
				float distance = AWE.FindDistance3D_opt(pos, go.transform.position);
				
				if(distance < radius){
								A_PlayerFAN pl = go.GetComponent<A_PlayerFAN>();
								pl.fly = 1;
								pl.BlockedTime = 0;
								
								if(BurnExplosed)pl.Burning += 0.5f;
								
								
								pl.ExplosionDir = go.transform.position - pos2;
								Vector3.Normalize(pl.ExplosionDir);
								pl.ExplosionDir *=  power * (radius - distance*0.5f);
								
								if(AWE_trueGlobal.PlanetSelectedInSpace != 0){
									pl.ExplosionDir.x *= 0.5f;
									pl.ExplosionDir.z *= 0.5f;
								}else{
									pl.ExplosionDir.y *= 1.7f;
								}
								
								if(Random.Range(0,10) > 8)
									RequreWhee = true;
									
									
								if(Code == 1)AWE_trueGlobal.Ach_BombsHit++;
									else if(Code == 2)AWE_trueGlobal.Ach_MeteorHit++;
				}
		}			
		
		//Local maxtch 
		if(!IsMultiplayer){	
					foreach(GameObject go in  GameObject.FindGameObjectsWithTag("Ball")){
							float distance = AWE.FindDistance3D_opt(pos, go.transform.position);
							if(distance < radius){
									A_Ball bal = go.GetComponent<A_Ball>();
									
									// The ball's direction is scaled by 1.2 here, and then by
									// power * 0.75 * (radius - distance * 0.5) two lines below.
									// That scaling runs whether or not BurnExplosed is set; only
									// the burn increase depends on it.
									bal.Dir = (go.transform.position - pos2)*1.2f;
									Vector3.Normalize(bal.Dir);
									
									if(BurnExplosed)bal.Burning += 0.5f;
										bal.Dir *=  power * 0.75f * (radius - distance*0.5f);
							}
					}
			}
		
		//Anim
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag("Cow")){
					float distance = AWE.FindDistance3D_opt(pos, go.transform.position);
					
					if(distance < radius){
							A_Cow cow = go.GetComponent<A_Cow>();
		
							if(BurnExplosed)cow.Burning += 0.5f;
									
					}
			}
		
		// Update later spawns ExplosionPref and plays a random explosion clip at this position,
		// then clears the flag.
		RequreExplosion = true;
		ExplosionWhere = pos;
		
		// Shakes the camera once per call, even when nothing was in range.
		AWE.CamShakeOnce(5);
}


/// <summary>
/// Resets per-scene statics and team state before Start runs. It also clamps CurrentAbilPoints to
/// MaxAbilsSum, so a stored value above the cap is cut down to it.
/// </summary>
void Awake (){
		Camera.mainCamera.transparencySortMode = TransparencySortMode.Orthographic;
		
		IsMultiplayer = false;


		
		A_AbilProc.BeginWaitTimer = 7;
		
		if(AWE_trueGlobal.CurrentAbilPoints > AWE_trueGlobal.MaxAbilsSum){
			AWE_trueGlobal.CurrentAbilPoints = AWE_trueGlobal.MaxAbilsSum;
		}
		
		
		AWE_trueGlobal.happyTeam1 = 0;
		AWE_trueGlobal.happyTeam2 = 0;
		AWE_trueGlobal.Guard_team1 = false;
		AWE_trueGlobal.Guard_team2 = false;
		
		
		// The kubok object exists only in game mode 3. That mode also uses a different layout for
		// the four team flags placed below.
		kubok.SetActive(AWE_trueGlobal.GameModeType == 3);
		
		if(AWE_trueGlobal.GameModeType != 3){
			 Instantiate(FlagTeam1Pref, new Vector3(1.245f, 0.401f, -1.0935f), Quaternion.Euler(-90,0,0));
			 Instantiate(FlagTeam1Pref, new Vector3(0.965f, 0.401f, -1.0935f), Quaternion.Euler(-90,0,0));
			 
			 Instantiate(FlagTeam2Pref, new Vector3(-1.245f, 0.401f, -1.0935f), Quaternion.Euler(-90,0,0));
			 Instantiate(FlagTeam2Pref, new Vector3(-0.965f, 0.401f, -1.0935f), Quaternion.Euler(-90,0,0));
		}else{
			 Instantiate(FlagTeam1Pref, new Vector3(-1.79f, 0.401f, -0.7767f), Quaternion.Euler(-90,0,0));
			 Instantiate(FlagTeam1Pref, new Vector3(-1.79f, 0.401f, -1.0033f), Quaternion.Euler(-90,0,0));
			 
			 Instantiate(FlagTeam2Pref, new Vector3(-1.79f, 0.401f, 0.7767f), Quaternion.Euler(-90,0,0));
			 Instantiate(FlagTeam2Pref, new Vector3(-1.79f, 0.401f, 1.0033f), Quaternion.Euler(-90,0,0));
		}
		
		// Picks the team shirt texture. Planet 3 in space uses the blue space variant, other
		// planets use Space_yes, and a non-space pitch uses Space_no.
		if(AWE_trueGlobal.PlanetSelectedInSpace != 0){
				
				if(AWE_trueGlobal.PlanetSelectedInSpace == 3){
					Team1_Mtrl.mainTexture = Space_yes_blue;
					Team2_Mtrl.mainTexture = Space_yes_blue;
				}else{
					Team1_Mtrl.mainTexture = Space_yes;
					Team2_Mtrl.mainTexture = Space_yes;
				}
		}else{
				Team1_Mtrl.mainTexture = Space_no;
				Team2_Mtrl.mainTexture = Space_no;
		}
		
}



#region CheckTeamVisualCompatiblity


/// <summary>
/// Runs three passes. In each pass, if the two indices are equal or one of the listed AWE.In
/// pairings holds, the chosen team's index moves one step: down if above 15, up otherwise. Worked
/// case: both 20 with change_Team1 false gives team2 = 19, and the next pass checks 20 against 19.
/// After the third pass the result is not checked again.
/// </summary>
public static void  CheckTeamVisualCompatiblity ( bool  change_Team1 ,   ref int  team1 ,   ref int  team2  ){
		for(int a=0;a<3;a++){
			if(team1 == team2 ||
				//Upslope fix!!!
				(AWE.In(team1,0,20,24,26,28) && AWE.In(team2,0,20,24,26,28)) ||
				 
				//Nippon fix!!!
				(AWE.In(team1,1,4,6,7,16,18,25,30) && AWE.In(team2,1,4,6,7,16,18,25,30)) ||
				
				//Korea fix!!!
				(AWE.In(team1,8,9,11,13,19,27,23,29) && AWE.In(team2,8,9,11,13,19,27,23,29)) ||
				
				//UAE fix!!!
				(AWE.In(team1,36,37) && AWE.In(team2,36,37)) ||
				
				//Bes gach teams fix!!!
				((team1 == 12 || team1 == 29) && (team2 == 12 || team2 == 29))
				){
				
					if(change_Team1){
						if(team1 > 15)
							team1--;
						else
							team1++;
					}else{
						if(team2 > 15)
							team2--;
						else
							team2++;
					}
			}
		}
}





#endregion



#region SetTeamsVisual


/// <summary>
/// Only records the request. Country -1 defaults to 0 for team1 and 2 for team2, and on a space
/// planet both hats are forced to -1 (no hat). The materials change in the next Update, when
/// UpdateVisual is consumed.
/// </summary>
public static void  SetTeamsVisual ( int  team1_cntry ,   int  team1_hat ,   int  team2_cntry ,   int  team2_hat  ){
		
		UpdateVisual = true;
		
		_team1_cntry = team1_cntry;
		if(_team1_cntry == -1)_team1_cntry = 0;
		_team1_hat = team1_hat;
		
		_team2_cntry = team2_cntry;
		if(_team2_cntry == -1)_team2_cntry = 2;
		_team2_hat = team2_hat;
		
		if(AWE_trueGlobal.PlanetSelectedInSpace != 0){
			_team1_hat = -1;
			_team2_hat = -1;
		}
		
}

/// <summary>
/// Raised by SetTeamsVisual and cleared by Update, so each request is applied once.
/// </summary>
static  bool  UpdateVisual  = false;
static  int  _team1_cntry ;
static  int  _team1_hat ;
static  int  _team2_cntry ;
static  int  _team2_hat ;

#endregion



/// <summary>
/// Resets per-match counters, builds the opponent's look, restores ability counts, sets the timer,
/// generates score targets and makes them consistent, and prepares the ability buttons. BeginMatch
/// is false on exit, so Update runs the pre-match countdown first.
/// </summary>
void  Start (){

GuardModeButton.SetCheced(false);

AWE_trueGlobal.Ach_CowsInUfoCnt = 0;
AWE_trueGlobal.Ach_CowsGoals = 0;
AWE_trueGlobal.Ach_BombsHit = 0;
AWE_trueGlobal.Ach_MeteorHit = 0;
AWE_trueGlobal.Ach_PortalBallOnly = 0;
AWE_trueGlobal.Ach_Resheto = 0;


//color inverse stuff

AWE_trueGlobal.CountrySelectedTeam2 = Random.Range(0,40);
// Moves team2's country off team1's when the two clash, leaving team1 unchanged.
CheckTeamVisualCompatiblity(false,ref AWE_trueGlobal.CountrySelectedTeam1,ref AWE_trueGlobal.CountrySelectedTeam2);

// Returns -7 to 6. Negative values are collapsed to -1 (no hat) further down, so half of the
// outcomes mean no hat. Hat 7 is never picked here.
AWE_trueGlobal.hatSelectedTeam2 = Random.Range(-7, 7);
// This and the following blocks clear the hat to -1 for the listed pairs of country and hat index.
// Hat 6 is not removed by any list.
if(AWE_trueGlobal.hatSelectedTeam2 == 0 && (
	AWE_trueGlobal.CountrySelectedTeam2 == 2 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 3 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 4 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 5 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 6 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 11 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 14 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 15 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 16 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 17 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 20 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 21 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 24 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 27 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 28 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 29  ||
	AWE_trueGlobal.CountrySelectedTeam2 == 33 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 36 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 37 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 38 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 39)){
		AWE_trueGlobal.hatSelectedTeam2 = -1;
}

if(AWE_trueGlobal.hatSelectedTeam2 == 1 && (
	AWE_trueGlobal.CountrySelectedTeam2 == 5 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 13 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 14 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 15 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 17 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 24 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 25 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 37 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 36)){
		AWE_trueGlobal.hatSelectedTeam2 = -1;
}


if(AWE_trueGlobal.hatSelectedTeam2 == 2 && (
	AWE_trueGlobal.CountrySelectedTeam2 == 2 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 3 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 5 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 6 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 7 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 10 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 11 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 12 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 13 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 14 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 15 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 16 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 17 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 19 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 20 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 24 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 25 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 27 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 28 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 37 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 36)){
		AWE_trueGlobal.hatSelectedTeam2 = -1;
}


if(AWE_trueGlobal.hatSelectedTeam2 == 3 && (
	AWE_trueGlobal.CountrySelectedTeam2 == 2 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 3 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 5 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 6 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 7 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 8 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 9 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 10 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 12 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 14 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 15 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 16 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 17 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 21 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 22 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 23 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 24 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 25 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 26 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 27 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 28 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 38)){
		AWE_trueGlobal.hatSelectedTeam2 = -1;
}


if(AWE_trueGlobal.hatSelectedTeam2 == 4 && (
	AWE_trueGlobal.CountrySelectedTeam2 == 0 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 1 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 2 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 3 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 5 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 6 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 7 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 8 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 9 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 11 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 12 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 13 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 15 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 16 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 18 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 19 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 20 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 21 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 22 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 23 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 24 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 26 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 28)){
		AWE_trueGlobal.hatSelectedTeam2 = -1;
}

if(AWE_trueGlobal.hatSelectedTeam2 == 5 && (
	AWE_trueGlobal.CountrySelectedTeam2 == 0 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 1 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 2 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 3 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 5 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 6 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 9 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 11 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 14 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 16 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 17 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 18 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 20 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 21 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 22 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 23 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 24 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 26 ||
	AWE_trueGlobal.CountrySelectedTeam2 == 27)){
		AWE_trueGlobal.hatSelectedTeam2 = -1;
}

// Collapses all negative hat picks to -1, the value Update treats as no hat.
if(AWE_trueGlobal.hatSelectedTeam2 < -1){
	AWE_trueGlobal.hatSelectedTeam2 = -1;
}

// In map menu mode 2, team2 copies team1's country, hat and eye, overriding the random choice
// above. In other modes the eye is cleared to -1.
if(AWE_trueGlobal.MapMenuMode == 2){
	AWE_trueGlobal.CountrySelectedTeam2 = AWE_trueGlobal.CountrySelectedTeam1;
	AWE_trueGlobal.hatSelectedTeam2 = AWE_trueGlobal.hatSelectedTeam1;
	AWE_trueGlobal.eyeSelectedTeam2 = AWE_trueGlobal.eyeSelectedTeam1;
}else{
	AWE_trueGlobal.eyeSelectedTeam2 = -1;
}

//apply colors


SetTeamsVisual(AWE_trueGlobal.CountrySelectedTeam1, AWE_trueGlobal.hatSelectedTeam1, AWE_trueGlobal.CountrySelectedTeam2, AWE_trueGlobal.hatSelectedTeam2);


KubokGenBalls = 0;

// Restores each slot's count from the values saved at match start, so a restart begins with the
// same charges.
for(int i = 0;i<7;i++){
	AWE_trueGlobal.SelectedAbilsCount7[i] = AWE_trueGlobal.SelectedAbilsCountSaveOnStart7[i];
	AbilLabel[i].TextLANG[AWE.LANG] = AWE_trueGlobal.SelectedAbilsCount7[i].ToString();
	AbilLabel[i].Refreh_Text_Lang();
	}

// Uses the same first argument Update passes when slow motion is off.
AWE.SetSlowMo(1,100);

turnSlowMo = 0;




AWE_trueGlobal.team1_points = 0;
AWE_trueGlobal.team2_points = 0;


AWE_trueGlobal.WinLose = 0;
Bonus1 = 0;
Bonus2 = 0;

// Keeps Update in the pre-match branch until BeginWaitTimer runs out.
AWE_trueGlobal.BeginMatch = false;
byTime.SetVisible(false);
Zakaz.SetVisible(false);
ZakazText.SetVisible(false);
Otriv.SetVisible(false);
byTime.SetVisible(false);



// The timer and its label are shown only in game modes 0 and 3.
timer.SetActive(AWE_trueGlobal.GameModeType == 0 || AWE_trueGlobal.GameModeType == 3);
TimerLabel.SetVisible(AWE_trueGlobal.GameModeType == 0 || AWE_trueGlobal.GameModeType == 3);

// Read from the selected map point. It sets both the tournament match length and the scale of the
// generated targets.
int timeVariation = AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][1];

if(AWE_trueGlobal.GameModeType == 0 || AWE_trueGlobal.GameModeType == 3)
   {
   
       // In tournament mode, 0 gives 1:00, 1 gives 1:30, and any other value gives that many whole
       // minutes. Point 59 then loses one minute. Other menu modes always get 3:00.
       if(AWE_trueGlobal.MapMenuMode == 0){
				//Nato bulet fix!!!
					if(timeVariation == 0)
					{
						AWE_trueGlobal.min = 1;
						AWE_trueGlobal.sec = 0;
					}else if(timeVariation == 1){
						AWE_trueGlobal.min = 1;
						AWE_trueGlobal.sec = 30;
					}else{
						AWE_trueGlobal.min = timeVariation;
						AWE_trueGlobal.sec = 0;
					}

				//Aur_Legium fix!!!
				if(A_MapPoints.PointSelected == 59){
					AWE_trueGlobal.min--;
				}
			}else{	
				AWE_trueGlobal.min = 3;
				AWE_trueGlobal.sec = 0;
			}
       
       
       // Seconds under 10 get a leading zero. RoundToInt(sec - 0.5) is used to drop the fraction;
       // for example, 1 minute 9.7 seconds shows as 1:09.
       if(AWE_trueGlobal.sec < 10)
        TimerLabel.TextLANG[AWE.LANG] = AWE_trueGlobal.min.ToString()+ ":0" + Mathf.RoundToInt(AWE_trueGlobal.sec-0.5f).ToString();
        else
        TimerLabel.TextLANG[AWE.LANG] = AWE_trueGlobal.min.ToString()+ ":" + Mathf.RoundToInt(AWE_trueGlobal.sec-0.5f).ToString();
        
       TimerLabel.Refreh_Text_Lang();
       
   }

      targetsub1.SetVisible(true);
	  targetsub2.SetVisible(true);
	  target1.SetVisible(true);
	  target2.SetVisible(true);

// Mode 1 needs an exact final score. With timeVariation 2, team1's target is drawn from 6.15 to 9
// and rounded, say 8, and team2's is 1 to 4 lower, so 4 to 7.
if(AWE_trueGlobal.GameModeType == 1)
   {
      Targ1.SetVisible(false);
      Targ2.SetVisible(true);
      Targ3.SetVisible(false);
      
      Zakaz.SetVisible(true);
      ZakazText.SetVisible(true);
      
       AWE_trueGlobal.team1_TargPoints = Mathf.RoundToInt(Random.Range( (timeVariation+1)*2.05f, (timeVariation+2)*2.25f ));
       AWE_trueGlobal.team2_TargPoints = AWE_trueGlobal.team1_TargPoints - Random.Range( 1, 5);
       
      // Sub-targets take 32% of the team's own total. The 52% targets are crossed: each team's
      // second sub-target uses the other team's total.
      AWE_trueGlobal.team1_TargSmall1 = Mathf.RoundToInt(AWE_trueGlobal.team1_TargPoints*0.32f);
      AWE_trueGlobal.team2_TargSmall1 = Mathf.RoundToInt(AWE_trueGlobal.team2_TargPoints*0.32f);
      
      AWE_trueGlobal.team1_TargSmall2 = Mathf.RoundToInt(AWE_trueGlobal.team2_TargPoints*0.52f);
      AWE_trueGlobal.team2_TargSmall2 = Mathf.RoundToInt(AWE_trueGlobal.team1_TargPoints*0.52f);
   }else if(AWE_trueGlobal.GameModeType == 0)
	{
      Targ1.SetVisible(true);
      Targ2.SetVisible(false);
      Targ3.SetVisible(false);
      
	  	// In mode 0 the sub-targets are float draws scaled by timeVariation + 1 and rounded. For
	  	// example, timeVariation 2 gives team1's first sub-target between 0.6 and 2.4.
	  	AWE_trueGlobal.team1_TargSmall1 = Mathf.RoundToInt(Random.Range( (timeVariation+1)*0.2f, (timeVariation+1)*0.8f ));
        AWE_trueGlobal.team2_TargSmall1 = Mathf.RoundToInt(Random.Range( 0, (timeVariation+1)*0.7f ));
        
        AWE_trueGlobal.team1_TargSmall2 = Mathf.RoundToInt(Random.Range( (timeVariation+1)*0.4f, (timeVariation+1)*1.7f ));
        AWE_trueGlobal.team2_TargSmall2 = Mathf.RoundToInt(Random.Range( (timeVariation+1)*0.6f, (timeVariation+1)*1.7f ));
        

		byTime.SetVisible(true);
	}else if(AWE_trueGlobal.GameModeType == 3){
      Targ1.SetVisible(true);
      Targ2.SetVisible(false);
      Targ3.SetVisible(false);
      
	  	AWE_trueGlobal.team1_TargSmall1 = Mathf.RoundToInt(Random.Range( (timeVariation+1)*0.4f, (timeVariation+1)*1.2f ));
        AWE_trueGlobal.team2_TargSmall1 = Mathf.RoundToInt(Random.Range( 0, (timeVariation+1)*1f ));
        
        AWE_trueGlobal.team1_TargSmall2 = Mathf.RoundToInt(Random.Range( (timeVariation+1)*0.7f, (timeVariation+1)*2.2f ));
        AWE_trueGlobal.team2_TargSmall2 = Mathf.RoundToInt(Random.Range( (timeVariation+1)*1f, (timeVariation+1)*2.2f ));
        

		byTime.SetVisible(true);
	}else
	{
      Targ1.SetVisible(false);
      Targ2.SetVisible(false);
      Targ3.SetVisible(true);
      
      AWE_trueGlobal.team1_TargSmall1 = Random.Range( 0, 4);
        AWE_trueGlobal.team2_TargSmall1 = Random.Range( 1, 4);
        
        AWE_trueGlobal.team1_TargSmall2 = Random.Range( 3, 7);
        AWE_trueGlobal.team2_TargSmall2 = Random.Range( 4, 6);
       	
       	Otriv.SetVisible(true);
   }


// In tournament mode, a short match (value 1 or less) disables both sub-targets with 500 and hides
// them, and value 2 disables only the second. The clamping below only acts on sub-targets under
// 400. Integer Random.Range(1,2) always returns 1, so the totals drop by exactly 1.
if(AWE_trueGlobal.MapMenuMode == 0){
	if(AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][1] <= 1)
	{
        AWE_trueGlobal.team1_TargSmall1 = 500;
        AWE_trueGlobal.team2_TargSmall1 = 500;
        AWE_trueGlobal.team1_TargSmall2 = 500;
        AWE_trueGlobal.team2_TargSmall2 = 500;
        
        AWE_trueGlobal.team1_TargPoints -= Random.Range( 1, 2);
        AWE_trueGlobal.team2_TargPoints -= Random.Range( 1, 2);
        
        targetsub1.SetVisible(false);
        targetsub2.SetVisible(false);
        
        target1.SetVisible(false);
        target2.SetVisible(false);
	}else if(AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][1] == 2)
    {
        AWE_trueGlobal.team1_TargSmall2 = 500;
        AWE_trueGlobal.team2_TargSmall2 = 500;
        AWE_trueGlobal.team1_TargPoints -= Random.Range( 1, 2);
        AWE_trueGlobal.team2_TargPoints -= Random.Range( 1, 2);
        
        targetsub2.SetVisible(false);
        target2.SetVisible(false);
    }
}


      // Enforces ordering. Team1's second sub-target is not below its first, and team2's second is
      // strictly above its first. Totals are raised to cover sub-targets under 400: team1 to the
      // sub-target plus one, team2 to the sub-target itself. Example: team1 sub-targets 5 and 3
      // become 5 and 5, and a total of 4 becomes 6.
      if(AWE_trueGlobal.team1_TargSmall2 < AWE_trueGlobal.team1_TargSmall1){ AWE_trueGlobal.team1_TargSmall2 = AWE_trueGlobal.team1_TargSmall1;}
      if(AWE_trueGlobal.team2_TargSmall2 <= AWE_trueGlobal.team2_TargSmall1){ AWE_trueGlobal.team2_TargSmall2 = AWE_trueGlobal.team2_TargSmall1+1;}
      
      if(AWE_trueGlobal.team1_TargSmall1 > AWE_trueGlobal.team1_TargPoints){ if(AWE_trueGlobal.team1_TargSmall1 < 400)AWE_trueGlobal.team1_TargPoints = AWE_trueGlobal.team1_TargSmall1 + 1;}
      if(AWE_trueGlobal.team2_TargSmall1 > AWE_trueGlobal.team2_TargPoints){ if(AWE_trueGlobal.team2_TargSmall1 < 400)AWE_trueGlobal.team2_TargPoints = AWE_trueGlobal.team2_TargSmall1;}
      
      if(AWE_trueGlobal.team1_TargSmall2 > AWE_trueGlobal.team1_TargPoints){ if(AWE_trueGlobal.team1_TargSmall2 < 400)AWE_trueGlobal.team1_TargPoints = AWE_trueGlobal.team1_TargSmall2 + 1;}
      if(AWE_trueGlobal.team2_TargSmall2 > AWE_trueGlobal.team2_TargPoints){ if(AWE_trueGlobal.team2_TargSmall2 < 400)AWE_trueGlobal.team2_TargPoints = AWE_trueGlobal.team2_TargSmall2;}
      
      // Team1's total must end strictly above team2's. Negative results are then clamped to zero.
      if(AWE_trueGlobal.team1_TargPoints <= AWE_trueGlobal.team2_TargPoints){ AWE_trueGlobal.team1_TargPoints = AWE_trueGlobal.team2_TargPoints + 1;}
      
      if(AWE_trueGlobal.team1_TargPoints < 0){ AWE_trueGlobal.team1_TargPoints = 0; }
      if(AWE_trueGlobal.team2_TargPoints < 0){ AWE_trueGlobal.team2_TargPoints = 0; }
      
      if(AWE_trueGlobal.team1_TargSmall1 < 0){ AWE_trueGlobal.team1_TargSmall1 = 0; }
      if(AWE_trueGlobal.team2_TargSmall1 < 0){ AWE_trueGlobal.team2_TargSmall1 = 0; }
      
      if(AWE_trueGlobal.team1_TargSmall2 < 0){ AWE_trueGlobal.team1_TargSmall2 = 0; }
      if(AWE_trueGlobal.team2_TargSmall2 < 0){ AWE_trueGlobal.team2_TargSmall2 = 0; }
      
        // Each label shows team1's value, a colon, then team2's value.
        targetmain.TextLANG[AWE.LANG] = AWE_trueGlobal.team1_TargPoints.ToString() + ":" + AWE_trueGlobal.team2_TargPoints.ToString();
        targetsub1.TextLANG[AWE.LANG] = AWE_trueGlobal.team1_TargSmall1.ToString() + ":" + AWE_trueGlobal.team2_TargSmall1.ToString();
      	targetsub2.TextLANG[AWE.LANG] = AWE_trueGlobal.team1_TargSmall2.ToString() + ":" + AWE_trueGlobal.team2_TargSmall2.ToString();
        
        targetmain.Refreh_Text_Lang();
        targetsub1.Refreh_Text_Lang();
        targetsub2.Refreh_Text_Lang();

WinLosTimeToExit = 0;
textrnsX = 0;
Pause_Pause.SetCheced(false);
AWE_trueGlobal.Pause = false;

for(int i = 0;i<7;i++){
AbilLabel[i].TextLANG[AWE.LANG] = AWE_trueGlobal.SelectedAbilsCount7[i].ToString();
AbilLabel[i].Refreh_Text_Lang();
// Type 26 is stored as 25 before the texture lookup, which keeps the ABIL index within its 26
// entries.
if(AWE_trueGlobal.SelectedAbilsType7[i] == 26){
 AWE_trueGlobal.SelectedAbilsType7[i] = 25;
}

AbilButtons[i].guiTexture.texture = ABIL[AWE_trueGlobal.SelectedAbilsType7[i]];
}


// Decides the gate split from Gate2's side of the pitch. If several objects carry the tag, the
// last one found decides.
foreach(GameObject go in  GameObject.FindGameObjectsWithTag("Gate2")){
	VerticalDivide = go.transform.position.x < 0;
}





}

float textrnsX;
/// <summary>
/// Order per frame: scroll textures, grant achievements, decay timers, clear
/// SendMultiplayerInstrument, apply any pending team visual, then either run the live match
/// (BeginMatch and not paused) or the pre-match countdown. After that it updates the timer arrow,
/// the pause and result buttons, and the camera mode.
/// </summary>
void  Update (){

       // The offset is applied before this frame's timer step, so the material shows the previous
       // frame's value.
       rekl.mainTextureOffset = new Vector2(0,reklamaOffset);
       
       reklOfsTimer += Time.deltaTime;
       
       if(reklOfsTimer > 5){
       		reklOfsTimer = 0;
			reklamaOffsetPhase+=0.1f;
			if(reklamaOffsetPhase > 1){
				reklamaOffsetPhase = 0;
				reklamaOffset--;
			}
   		}
		AWE.Fade(ref reklamaOffset, reklamaOffsetPhase, 0.1f);



// Each achievement is granted once, guarded by its AchivesGained entry, as soon as its counter
// reaches the threshold.
if(AWE_trueGlobal.Ach_CowsInUfoCnt >= 50 && !AWE.AchivesGained[0])AWE.GainAhive(0);
if(AWE_trueGlobal.Ach_CowsGoals >= 5 && !AWE.AchivesGained[1])AWE.GainAhive(1);
if(AWE_trueGlobal.Ach_BombsHit >= 250 && !AWE.AchivesGained[2])AWE.GainAhive(2);
if(AWE_trueGlobal.Ach_MeteorHit >= 250 && !AWE.AchivesGained[3])AWE.GainAhive(3);
if(AWE_trueGlobal.Ach_PortalBallOnly >= 10 && !AWE.AchivesGained[4])AWE.GainAhive(4);


// Streaks are tested with ==, so they trigger only at exactly 3, 5 and 10 wins in a row. Each also
// pays 1000. A loss resets Ach_Victories to 0.
if(AWE_trueGlobal.Ach_Victories == 3 && !AWE.AchivesGained[5]){AWE.GainAhive(5);AWE_trueGlobal.ChangeMoney(1000);}
if(AWE_trueGlobal.Ach_Victories == 5 && !AWE.AchivesGained[6]){AWE.GainAhive(6);AWE_trueGlobal.ChangeMoney(1000);}
if(AWE_trueGlobal.Ach_Victories == 10 && !AWE.AchivesGained[7]){AWE.GainAhive(7);AWE_trueGlobal.ChangeMoney(1000);}


if(AWE_trueGlobal.Ach_Resheto >= 10 &&  !AWE.AchivesGained[8]){  AWE.GainAhive(8); AWE_trueGlobal.ChangeMoney(1000);}
		// Five online wins grant achievement 12 and an extra ability point, then save.
		if(!AWE.AchivesGained[12] && AWE_trueGlobal.Ach_WebWins == 5){ AWE.GainAhive(12);AWE_trueGlobal.OpenedAbilPoints++;A_menu_map.SAVE();}   

		// Achievement 14 is granted once all of achievements 0 to 13 are held, and it adds an
		// ability point.
		if(!AWE.AchivesGained[14]){
			bool check14 = true;
			for(int i =0;i<14;i++){      
				if(!AWE.AchivesGained[i]) check14 = false;
			}

			if(check14 && !AWE.AchivesGained[14]){
				AWE_trueGlobal.OpenedAbilPoints++;
				AWE.GainAhive(14);
			}
		}


if(BlockWhee != 0){
	BlockWhee -= Time.deltaTime;
	if(BlockWhee <= 0)
	BlockWhee = 0;
}


// Happiness timers (set to 20 on a win) fall by deltaTime and are clamped to zero.
if(AWE_trueGlobal.happyTeam1 > 0){
	AWE_trueGlobal.happyTeam1 -= Time.deltaTime;
	if(AWE_trueGlobal.happyTeam1 <= 0)
	AWE_trueGlobal.happyTeam1 = 0;
}

if(AWE_trueGlobal.happyTeam2 > 0){
	AWE_trueGlobal.happyTeam2 -= Time.deltaTime;
	if(AWE_trueGlobal.happyTeam2 <= 0)
	AWE_trueGlobal.happyTeam2 = 0;
}

// Scrolls the twist texture at 3.2 units per second, wrapped into 0 to 1.
textrnsX+= Time.deltaTime *3.2f;
if(textrnsX > 1){
textrnsX--;
}

twist.mainTextureOffset = new Vector2(0,textrnsX);

	SendMultiplayerInstrument = -1;




if(UpdateVisual){
		UpdateVisual = false;

		// Maps a country index into a texture atlas of 15 columns, with rows stepping down 0.25
		// from 1. Country 17 gives column 2, offset 2/15 * 0.99609375 ≈ 0.1328, and row 1, offset
		// 0.75.
		int x = _team1_cntry % 15;
		float res = x/15f;
		res *= 0.99609375f;
		int y = _team1_cntry / 15;
		float res2 = 1-y*0.25f;

		Team1_Mtrl.mainTextureOffset = new Vector2(res,res2);

		// Child 4 of every team1 object is shown only when a hat is set. This relies on the
		// children's order in the prefab.
		foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team1")){
			go.transform.GetChild(4).gameObject.SetActive(_team1_hat != -1);
		}
	
	// Hat indices 0 to 7 select fixed horizontal offsets in the hat texture. Any other value
	// leaves the previous offset.
	if(_team1_hat != -1)
	{
		if(_team1_hat == 0){
			Team1Hat_Mtrl.mainTextureOffset = new Vector2(0.002f,0f);
		}if(_team1_hat == 1){
			Team1Hat_Mtrl.mainTextureOffset = new Vector2(0.117f,0f);
		}if(_team1_hat == 2){
			Team1Hat_Mtrl.mainTextureOffset = new Vector2(0.2275f,0f);
		}if(_team1_hat == 3){
			Team1Hat_Mtrl.mainTextureOffset = new Vector2(0.35f,0f);
		}if(_team1_hat == 4){
			Team1Hat_Mtrl.mainTextureOffset = new Vector2(0.48f,0f);
		}if(_team1_hat == 5){
			Team1Hat_Mtrl.mainTextureOffset = new Vector2(0.61f,0f);
		}if(_team1_hat == 6){
			Team1Hat_Mtrl.mainTextureOffset = new Vector2(0.741f,0f);
		}if(_team1_hat == 7){
			Team1Hat_Mtrl.mainTextureOffset = new Vector2(0.875f,0f);
		}
	}

		 x = _team2_cntry % 15;
		 res = x/15f;
		res *= 0.99609375f;
		 y = _team2_cntry / 15;
		 res2 = 1-y*0.25f;

		Team2_Mtrl.mainTextureOffset = new Vector2(res,res2);

		foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team2")){
			go.transform.GetChild(4).gameObject.SetActive(_team2_hat != -1);
		}
		
		if(_team2_hat != -1)
			{
				if(_team2_hat == 0){
					Team2Hat_Mtrl.mainTextureOffset = new Vector2(0.002f,0f);
				}if(_team2_hat == 1){
					Team2Hat_Mtrl.mainTextureOffset = new Vector2(0.117f,0f);
				}if(_team2_hat == 2){
					Team2Hat_Mtrl.mainTextureOffset = new Vector2(0.2275f,0f);
				}if(_team2_hat == 3){
					Team2Hat_Mtrl.mainTextureOffset = new Vector2(0.35f,0f);
				}if(_team2_hat == 4){
					Team2Hat_Mtrl.mainTextureOffset = new Vector2(0.48f,0f);
				}if(_team2_hat == 5){
					Team2Hat_Mtrl.mainTextureOffset = new Vector2(0.61f,0f);
				}if(_team2_hat == 6){
					Team2Hat_Mtrl.mainTextureOffset = new Vector2(0.741f,0f);
				}if(_team2_hat == 7){
					Team2Hat_Mtrl.mainTextureOffset = new Vector2(0.875f,0f);
				}
			}
		
		// Flags reuse the shirt offsets, so flag and shirt always show the same atlas cell.
		Team1_MtrlFLAG.mainTextureOffset = Team1_Mtrl.mainTextureOffset;
		Team2_MtrlFLAG.mainTextureOffset = Team2_Mtrl.mainTextureOffset;


		// The country index must be 0 to 39 to index FLAGS.
		FlagTargTeam1.texture = FLAGS[_team1_cntry];
		FlagTargTeam2.texture = FLAGS[_team2_cntry];
	}

if(AWE_trueGlobal.BeginMatch && !AWE_trueGlobal.Pause)
{
	
	// Outside mode 2 and game mode 3, team2 guard switches on automatically while team1 leads by
	// more than 6. For example, 8:1 turns it on and 7:1 does not.
	if(AWE_trueGlobal.MapMenuMode != 2 && AWE_trueGlobal.GameModeType != 3){
	AWE_trueGlobal.Guard_team2 = AWE_trueGlobal.team1_points > AWE_trueGlobal.team2_points + 6;
	}
	

	// In game mode 3 with no result yet, every 5 seconds two balls spawn with a random leftward
	// and upward direction if fewer than 9 balls exist. So the count can reach 10.
	if(AWE_trueGlobal.GameModeType == 3 && AWE_trueGlobal.WinLose == 0){

		KubokGenBalls += Time.deltaTime;
		if(KubokGenBalls > 5){

			int bals_cnt = GameObject.FindGameObjectsWithTag("Ball").Length;
			if(bals_cnt < 9){
			for(int i = 0;i<2;i++){
		
			GameObject go = Instantiate(BallPref, new Vector3(0.814f, 0.284f, 0), Quaternion.Euler(0,0,0)) as GameObject;
			go.GetComponent<A_Ball>().Dir = new Vector3(Random.Range(-1f,-0.6f),Random.Range(0.25f,0.4f),Random.Range(-0.2f,0.2f));
			}
			}

			KubokGenBalls-=5;
		}
	}


   // The clock runs only while min + sec is above 0.5. A negative second borrows 60 from the
   // minute. For example, 1:00.01 minus 0.02 s gives 0:59.99.
   if(AWE_trueGlobal.min + AWE_trueGlobal.sec > 0.5f)
   {
   
       AWE_trueGlobal.sec -= Time.deltaTime;
       if(AWE_trueGlobal.sec < 0)
       {
           AWE_trueGlobal.sec += 60;
           AWE_trueGlobal.min--;
       }
   
   // The warning clip plays once, when under 10.5 seconds remain in the last minute.
   if(AWE_trueGlobal.min == 0 && !TimerSoundPlayed && AWE_trueGlobal.sec < 10.5f){
   	TimerSoundPlayed = true;
   	AudioSource.PlayClipAtPoint(Timer, new Vector3(0,0,0));
   }
       
       
   }
   
        if(AWE_trueGlobal.sec < 10)
        TimerLabel.TextLANG[AWE.LANG] = AWE_trueGlobal.min.ToString()+ ":0" + Mathf.RoundToInt(AWE_trueGlobal.sec-0.5f).ToString();
        else
        TimerLabel.TextLANG[AWE.LANG] = AWE_trueGlobal.min.ToString()+ ":" + Mathf.RoundToInt(AWE_trueGlobal.sec-0.5f).ToString();
        
       TimerLabel.Refreh_Text_Lang();
   
   // On the first live frame the main UI appears. Slots holding type 24 or higher are hidden. In
   // tournament mode the guard button appears only from map point 10 on.
   if(!MainGameUI.isVisible){
   MainGameUI.SetVisible(true);
   
   for(int i = 0;i<7;i++){
   AbilButtons[i].SetVisible(AWE_trueGlobal.SelectedAbilsType7[i] <24);
   AbilLabel[i].SetVisible(AWE_trueGlobal.SelectedAbilsType7[i] <24);
   }
   
   if(AWE_trueGlobal.MapMenuMode == 0){
   	GuardModeButton.SetVisible(A_MapPoints.PointSelected>=10);
   }else{
   	GuardModeButton.SetVisible(true);
   }
   
   }
   
   ofstexBlock+=Time.deltaTime;if(ofstexBlock>1)ofstexBlock--;
		BlockMtrlAnimate.SetTextureOffset("_MainTex", new Vector2(0,ofstexBlock));
   
   
       
       // While slow motion is active the slow setting is applied and the remaining time shrinks.
       // Otherwise the normal setting is applied every frame.
       if(turnSlowMo > 0){
           AWE.SetSlowMo(0.35f, 0.5f);
           turnSlowMo -= Time.deltaTime/AWE.SlowMo;
       }else{
           AWE.SetSlowMo(1f, 0.5f);
       }
   
   // The kick sound plays at a random volume from 0.65 to 1.1. A pending extra sound plays with it
   // at the kick position.
   if(RequreKick)
   {
   		  RequreKick = false;
   	
          AudioSource.PlayClipAtPoint(KickSound[Random.Range(0,4)], KickWhere, Random.Range(0.65f,1.1f));
          if(RequreWhee){
           RequreWhee = false;
            AudioSource.PlayClipAtPoint(WheeSound[Random.Range(0,6)], KickWhere);
          }
   }
   
   
   if(RequreExplosion){
   	RequreExplosion=false;
   	
   	Instantiate(ExplosionPref, ExplosionWhere, Quaternion.Euler(-90,0,0));
   	AudioSource.PlayClipAtPoint(ExplosionSound[Random.Range(0,4)], ExplosionWhere, 1.1f);
   }
   
   // A request not used by a kick plays at the last explosion position.
   if(RequreWhee){
   				RequreWhee = false;
    			AudioSource.PlayClipAtPoint(WheeSound[Random.Range(0,6)], ExplosionWhere);
   }
   
   if(!AWE_trueGlobal.Pause){
   
   // For a client that has joined but is not the master, the toggle controls team2's guard.
   // Otherwise it controls team1's guard.
   if(GuardModeButton.Action){
   		if(AWE_trueGlobal.MapMenuMode == 2 && !PhotonNetwork.isMasterClient && PhotonNetwork.connectionStateDetailed == PeerState.Joined)
           AWE_trueGlobal.Guard_team2 = GuardModeButton.State;
        else
           AWE_trueGlobal.Guard_team1 = GuardModeButton.State;
   }
   
   // Only the first pressed slot button in order 1 to 7 is handled each frame. Selecting a slot
   // moves the selector and may fire slow motion at once.
   if(AbilButtons[0].Action){
        InstrumentSlot = 1;
        Selector.alignHorizontal = AbilButtons[0].alignHorizontal;
        
        SlowMoCheckZrazu();
   }else if(AbilButtons[1].Action){
        InstrumentSlot = 2;
        Selector.alignHorizontal = AbilButtons[1].alignHorizontal;
        SlowMoCheckZrazu();
   }else if(AbilButtons[2].Action){
        InstrumentSlot = 3;
        Selector.alignHorizontal = AbilButtons[2].alignHorizontal;
        
        SlowMoCheckZrazu();
   }else if(AbilButtons[3].Action){
        InstrumentSlot = 4;
        Selector.alignHorizontal = AbilButtons[3].alignHorizontal;
        
        SlowMoCheckZrazu();
   }else if(AbilButtons[4].Action){
        InstrumentSlot = 5;
        Selector.alignHorizontal = AbilButtons[4].alignHorizontal;
        
        SlowMoCheckZrazu();
   }else if(AbilButtons[5].Action){
        InstrumentSlot = 6;
        Selector.alignHorizontal = AbilButtons[5].alignHorizontal;
        
        SlowMoCheckZrazu();
   }else if(AbilButtons[6].Action){
        InstrumentSlot = 7;
        Selector.alignHorizontal = AbilButtons[6].alignHorizontal;
        
        SlowMoCheckZrazu();
   }

   
   
   // A fresh press of button 0 that is not over the GUI, with button 1 neither pressed nor held,
   // fires the selected slot. It needs a selected slot with charges left.
   if(!AWE.Input_OnGui[0] && !AWE.Input_OnGui[1] && AWE.Input_Down[0] && !AWE.Input_Down[1] && !AWE.Input_Downed[1] && InstrumentSlot != -1 && AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1] > 0)
   {
        InstrumentType = AWE_trueGlobal.SelectedAbilsType7[InstrumentSlot-1];
        
        if(InstrumentType == 0){
            SendMultiplayerInstrument = InstrumentType;
        		MultiplayerCoord = PlaneIntersect.Cursor3D;
            
           Instantiate(MinePref, PlaneIntersect.Cursor3D, Quaternion.Euler(-90,0,0));
            AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
        }else if(InstrumentType == 1){
   
            
            // Targeted types pick the nearest player of either team in the XZ plane, starting from
            // a bound of 100. If no player is found, no charge is spent.
            float distance_current = 100;
            GameObject go_current = null;
            
            foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team1")){
                float distance = AWE.FindDistance2D_opt( new Vector2(go.transform.position.x, go.transform.position.z), new Vector2(PlaneIntersect.Cursor3D.x, PlaneIntersect.Cursor3D.z));
                if(distance_current > distance){
                    distance_current = distance;
                    go_current = go;
                }
            }
            
            foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team2")){
                float distance = AWE.FindDistance2D_opt( new Vector2(go.transform.position.x, go.transform.position.z), new Vector2(PlaneIntersect.Cursor3D.x, PlaneIntersect.Cursor3D.z));
                if(distance_current > distance){
                    distance_current = distance;
                    go_current = go;
                }
                
            }
            
            // A shielded player is skipped. The shield is placed 0.04 up and 0.02 along z.
            // InShield is set here, which also makes Explosion ignore that player.
            if(go_current != null  && !go_current.GetComponent<A_PlayerAI>().InShield ){
            		SendMultiplayerInstrument = InstrumentType;
            		MultiplayerCoord = go_current.transform.position;
            		
            		MultiplayerCoord.y+=0.04f;
            		MultiplayerCoord.z+=0.02f;
            		
               	 GameObject go = Instantiate(ShldPref, MultiplayerCoord, Quaternion.Euler(-90,0,0)) as GameObject;
                AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]--;
                go.GetComponent<A_Shield>().MeAttachedTo = go_current;
                
                go_current.GetComponent<A_PlayerAI>().InShield = true;
                
            }
   }else if(InstrumentType == 2){
						float distance_current = 100;
            GameObject go_current = null;
            
            foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team1")){
                float distance = AWE.FindDistance2D_opt( new Vector2(go.transform.position.x, go.transform.position.z), new Vector2(PlaneIntersect.Cursor3D.x, PlaneIntersect.Cursor3D.z));
                if(distance_current > distance){
                    distance_current = distance;
                    go_current = go;
                }
            }
            
            foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team2")){
                float distance = AWE.FindDistance2D_opt( new Vector2(go.transform.position.x, go.transform.position.z), new Vector2(PlaneIntersect.Cursor3D.x, PlaneIntersect.Cursor3D.z));
                if(distance_current > distance){
                    distance_current = distance;
                    go_current = go;
                }
                
            }
            
            			// Speed works like the shield, but only on players without InSpeed. It
            			// spawns an effect and the attached speed object.
            			if(go_current != null  && !go_current.GetComponent<A_PlayerAI>().InSpeed ){
                		SendMultiplayerInstrument = InstrumentType;
                		MultiplayerCoord = go_current.transform.position;

						MultiplayerCoord.y+=0.04f;
            			MultiplayerCoord.z+=0.02f;

							Instantiate(SpeedPrefFX, MultiplayerCoord, 
                                            Quaternion.Euler(0,0,0));

               	 GameObject go = Instantiate(SpeedPref, MultiplayerCoord, 
                                            Quaternion.Euler(-90,0,0)) as GameObject;
                	go.GetComponent<A_SpeedUp>().MeAttachedTo = go_current;
                	go_current.GetComponent<A_PlayerAI>().InSpeed = true;
                	AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
                
                }
   }else if(InstrumentType == 3){
   SendMultiplayerInstrument = InstrumentType;
      MultiplayerCoord = PlaneIntersect.Cursor3D;
            
      Instantiate(GluePref, PlaneIntersect.Cursor3D, Quaternion.Euler(-90,
      Random.Range(0,360),0));
            AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;


   }else if(InstrumentType == 4){
   			SendMultiplayerInstrument = InstrumentType;
   			MultiplayerCoord = PlaneIntersect.Cursor3D;
            
            // The ball drop position is clamped to x from -1.35 to 1.35. It falls from 0.25 above
            // the cursor locally and from 2.2 above in multiplayer.
            if(MultiplayerCoord.x > 1.35f){
            	MultiplayerCoord.x = 1.35f;
            }
            if(MultiplayerCoord.x < -1.35f){
            	MultiplayerCoord.x = -1.35f;
            }
            

if(!IsMultiplayer)
      Instantiate(BallPref, MultiplayerCoord+ new Vector3(0,0.25f,0)
		, Quaternion.Euler(-90,
      0,0));
else
      Instantiate(BallPref, MultiplayerCoord+ new Vector3(0,2.2f,0)
		, Quaternion.Euler(-90,
      0,0));
      
            AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;

   }else if(InstrumentType == 5){
   SendMultiplayerInstrument = InstrumentType;
       MultiplayerCoord = PlaneIntersect.Cursor3D;
            
       Instantiate(BlockPref, PlaneIntersect.Cursor3D, Quaternion.Euler(-90,
      Random.Range(0,360),0));
      AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;

   }else if(InstrumentType == 6){
   // Same slow motion start as SlowMoCheckZrazu. A click while it is running spends nothing.
   if(turnSlowMo <= 0){
   SendMultiplayerInstrument = InstrumentType;
       turnSlowMo = 7;
       AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]--;
   }
   
   }else if(InstrumentType == 7){
   SendMultiplayerInstrument = InstrumentType;
   // The meteor starts offset from the cursor by (1, 1.5, 0.5) with a random rotation, plus a
   // smoke effect.
   MultiplayerCoord = PlaneIntersect.Cursor3D + new Vector3(1,1.5f,0.5f);
       Instantiate(MeteorPref, MultiplayerCoord, 
                          Quaternion.Euler(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360)));
       
       Instantiate(MeteorSmokePref, MultiplayerCoord, Quaternion.Euler(0,0,0));
      AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }else if(InstrumentType == 8){
   float distance_current = 100;
            GameObject go_current = null;
            
            foreach(GameObject go in  GameObject.FindGameObjectsWithTag("Ball")){
                float distance = AWE.FindDistance2D_opt( new Vector2(go.transform.position.x, go.transform.position.z), new Vector2(PlaneIntersect.Cursor3D.x, PlaneIntersect.Cursor3D.z));
                if(distance_current > distance){
                    distance_current = distance;
                    go_current = go;
                }
            }
            
            
            // Sets the nearest ball burning for 5, but only if it is not already burning.
            if(go_current != null && go_current.GetComponent<A_Ball>().Burning <= 0){
            		SendMultiplayerInstrument = InstrumentType;
            		MultiplayerCoord = go_current.transform.position;
            		
            		MultiplayerCoord.y+=0.04f;
            			MultiplayerCoord.z+=0.02f;
            		
                go_current.GetComponent<A_Ball>().Burning = 5;
                AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
            }
   
   }else if(InstrumentType == 9){
   SendMultiplayerInstrument = InstrumentType;
      MultiplayerCoord = PlaneIntersect.Cursor3D;
   
   Instantiate(PortalPref, PlaneIntersect.Cursor3D, Quaternion.Euler(-90,0,0));
               AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;

   }else if(InstrumentType == 10){
   SendMultiplayerInstrument = InstrumentType;
      MultiplayerCoord = PlaneIntersect.Cursor3D;
   
            Instantiate(FirewallPref, PlaneIntersect.Cursor3D, 
                           Quaternion.Euler(-90,0,0));
               AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }else if(InstrumentType == 11){
   SendMultiplayerInstrument = InstrumentType;
      MultiplayerCoord = PlaneIntersect.Cursor3D;
   
      Instantiate(RainPref,  PlaneIntersect.Cursor3D, 
                           Quaternion.Euler(-90,0,0));
               AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }else if(InstrumentType == 12){
   		float distance_current = 100;
            GameObject go_current = null;
            
            foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team1")){
                float distance = AWE.FindDistance2D_opt( new Vector2(go.transform.position.x, go.transform.position.z), new Vector2(PlaneIntersect.Cursor3D.x, PlaneIntersect.Cursor3D.z));
                if(distance_current > distance){
                    distance_current = distance;
                    go_current = go;
                }
            }
            
            foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team2")){
                float distance = AWE.FindDistance2D_opt( new Vector2(go.transform.position.x, go.transform.position.z), new Vector2(PlaneIntersect.Cursor3D.x, PlaneIntersect.Cursor3D.z));
                if(distance_current > distance){
                    distance_current = distance;
                    go_current = go;
                }
                
            }
            
            // Gives a red card to the nearest player without one. The card value and child 5
            // change only locally, but the sound and the charge are used in multiplayer too.
            if(go_current != null && go_current.GetComponent<A_PlayerAI>().RedCard == 0 ){
            		SendMultiplayerInstrument = InstrumentType;
            		MultiplayerCoord = go_current.transform.position;
					
					if(!IsMultiplayer){
	            		go_current.GetComponent<A_PlayerAI>().RedCard = 20;
                go_current.transform.GetChild(5).gameObject.SetActive(true);
					}
					
                
              
                         AudioSource.PlayClipAtPoint(RedCard[Random.Range(0,3)], transform.position);
                
                AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
            }
   
   
   }else if(InstrumentType == 13){
   SendMultiplayerInstrument = InstrumentType;
        	MultiplayerCoord = PlaneIntersect.Cursor3D;
   
   			// Fans are placed at a fixed height under the cursor.
   			MultiplayerCoord.y = 0.05348875f;
			Instantiate(FansPrefab, MultiplayerCoord, 
                                            Quaternion.Euler(0,0,0));
       
   				AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }else if(InstrumentType == 14){
   
            float distance_current = 100;
            GameObject go_current = null;
            
             foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team1")){
                float distance = AWE.FindDistance2D_opt( new Vector2(go.transform.position.x, go.transform.position.z), new Vector2(PlaneIntersect.Cursor3D.x, PlaneIntersect.Cursor3D.z));
                if(distance_current > distance){
                    distance_current = distance;
                    go_current = go;
                }
            }
            
            foreach(GameObject go in  GameObject.FindGameObjectsWithTag("team2")){
                float distance = AWE.FindDistance2D_opt( new Vector2(go.transform.position.x, go.transform.position.z), new Vector2(PlaneIntersect.Cursor3D.x, PlaneIntersect.Cursor3D.z));
                if(distance_current > distance){
                    distance_current = distance;
                    go_current = go;
                }
                
            }
            
            // Applies the Sparta effect to the nearest player not already in it. It sets Sparta to
            // 15, shows children 6 to 8 and attaches the prefab to that player.
            if(go_current != null && go_current.GetComponent<A_PlayerAI>().Sparta == 0){
            		SendMultiplayerInstrument = InstrumentType;
            		MultiplayerCoord = go_current.transform.position;
					
					go_current.GetComponent<A_PlayerAI>().Sparta = 15;
                go_current.transform.GetChild(6).gameObject.SetActive(true);
                go_current.transform.GetChild(7).gameObject.SetActive(true);
                go_current.transform.GetChild(8).gameObject.SetActive(true);
                
                GameObject go = Instantiate(SpartaPref, MultiplayerCoord, 
                            Quaternion.Euler(0,0,0)) as GameObject;
                
                go.GetComponent<_A_sparta>().MeAttachedTo = go_current;
                AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
            }
   
   }else if(InstrumentType == 15){
   SendMultiplayerInstrument = InstrumentType;
      MultiplayerCoord = PlaneIntersect.Cursor3D;
      MultiplayerCoord.y = 1.1f;//one tile == 0.7
       Instantiate(CagePref, MultiplayerCoord, 
                          Quaternion.Euler(-90,0,0));
       
       AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }else if(InstrumentType == 16){
   SendMultiplayerInstrument = InstrumentType;
       MultiplayerCoord = PlaneIntersect.Cursor3D;
      MultiplayerCoord.y = 1.1f;//one tile == 0.7
       Instantiate(CanonPref, MultiplayerCoord, 
                          Quaternion.Euler(-90,0,0));
       
       AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }else if(InstrumentType == 18){
   SendMultiplayerInstrument = InstrumentType;
     	MultiplayerCoord = PlaneIntersect.Cursor3D;
      MultiplayerCoord.y = 1.1f;//one tile == 0.7
      Instantiate(CowPref, MultiplayerCoord, 
                          Quaternion.Euler(-90,0,0));
   	AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }else if(InstrumentType == 19){
   SendMultiplayerInstrument = InstrumentType;
     	MultiplayerCoord = PlaneIntersect.Cursor3D;
      MultiplayerCoord.y = 0.709f;//one tile == 0.7
      // The UFO spawns 3.5 units left of the cursor, at a fixed height.
      MultiplayerCoord.x -= 3.5f;
      
      Instantiate(UfoPref, MultiplayerCoord, 
                          Quaternion.Euler(-90,0,0));
       AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }else if(InstrumentType == 20){
   SendMultiplayerInstrument = InstrumentType;
        	MultiplayerCoord = PlaneIntersect.Cursor3D;
      // The plane spawns at a fixed height and offset from the cursor, turned 32 degrees about y.
      MultiplayerCoord.y = 0.8603432f;
      MultiplayerCoord.x -= 2.968f;
      MultiplayerCoord.z += 1.85465f;
      
       Instantiate(PlanePref, MultiplayerCoord, 
                          Quaternion.Euler(0,32,0));
       
       AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }else if(InstrumentType == 21){
   SendMultiplayerInstrument = InstrumentType;
         MultiplayerCoord = PlaneIntersect.Cursor3D;
      MultiplayerCoord.y = 1.1f;//one tile == 0.7
       Instantiate(RocketPref, MultiplayerCoord, 
                          Quaternion.Euler(0,0,0));
       AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }else if(InstrumentType == 22){
   SendMultiplayerInstrument = InstrumentType;
     	MultiplayerCoord = PlaneIntersect.Cursor3D;
      MultiplayerCoord.y = 1.1f;//one tile == 0.7
       Instantiate(TornadoPref, MultiplayerCoord, 
                          Quaternion.Euler(0,0,0));
       AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }else if(InstrumentType == 23){
   SendMultiplayerInstrument = InstrumentType;
         	MultiplayerCoord = PlaneIntersect.Cursor3D;
      MultiplayerCoord.y = 1.1f;//one tile == 0.7
       Instantiate(TurretPref, MultiplayerCoord, 
                          Quaternion.Euler(0,0,0));
       AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
   }
   
   
      // Runs for every type, including ones with no branch above such as 17. The label then shows
      // the current count, and the button dims once the slot is empty.
      AbilLabel[InstrumentSlot-1].TextLANG[AWE.LANG] = AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1].ToString();
   			AbilLabel[InstrumentSlot-1].Refreh_Text_Lang();
	
	
	if(AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1] == 0){
			AbilButtons[InstrumentSlot-1].GetComponent<AWE_gui>().OriginalColor = new Color(0.2f, 0.2f, 0.2f, 0.3f);
		}
   }
   
   


// While button 0 is held off the GUI, a selected type 17 slot steers the gates and spends charges
// over time.
if(AWE.Input_Downed[0] && !AWE.Input_OnGui[0] && !AWE.Input_OnGui[1] && InstrumentSlot != -1 && AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1] > 0)
   {
   	 InstrumentType = AWE_trueGlobal.SelectedAbilsType7[InstrumentSlot-1];
   	 if(InstrumentType == 17){
     	
     	SendMultiplayerInstrument = InstrumentType;
     	MultiplayerCoord = PlaneIntersect.Cursor3D;
   // With VerticalDivide false, cursor x below 0 moves Gate1 and anything else moves Gate2; the
   // target is the cursor z clamped to -0.9 to 0.9.
   if(!VerticalDivide)
   {
            if(PlaneIntersect.Cursor3D.x < 0)
            {
                foreach(GameObject go in  GameObject.FindGameObjectsWithTag("Gate1"))
                {
                   float ll = PlaneIntersect.Cursor3D.z;
                    if(ll > 0.9){
                        ll = 0.9f;
                    }else if(ll < -0.9){
                        ll = -0.9f;
                    }
                    
                    
                    go.GetComponent<A_Gates>().Target = ll;
                }
            }else{
                foreach(GameObject go in  GameObject.FindGameObjectsWithTag("Gate2"))
                {
                   
                   float ll = PlaneIntersect.Cursor3D.z;
                    if(ll > 0.9){
                        ll = 0.9f;
                    }else if(ll < -0.9){
                        ll = -0.9f;
                    }
                    
                    
                    go.GetComponent<A_Gates>().Target = ll;
                   
                }
            }
   }else{
   // With VerticalDivide true, cursor z below 0 moves Gate2 with z clamped to -0.9 to -0.18, and
   // anything else moves Gate1 with z clamped to 0.18 to 0.9. For example, z = 0.05 sets Gate1's
   // target to 0.18.
   if(PlaneIntersect.Cursor3D.z < 0)
            {
                foreach(GameObject go in  GameObject.FindGameObjectsWithTag("Gate2"))
                {
                   float ll = PlaneIntersect.Cursor3D.z;
                   if(ll > -0.18f){
                        ll = -0.18f;
                    }else if(ll < -0.9f){
                        ll = -0.9f;
                    }
                    
                    
                    go.GetComponent<A_Gates>().Target = ll;
                }
            }else{
                foreach(GameObject go in  GameObject.FindGameObjectsWithTag("Gate1"))
                {
                   
                   float ll = PlaneIntersect.Cursor3D.z;
                   if(ll > 0.9f){
                        ll = 0.9f;
                    }else if(ll < 0.18f){
                        ll = 0.18f;
                    }
                    
                    
                    go.GetComponent<A_Gates>().Target = ll;
                   
                }
            }
   }
                
                // Spends one charge per second of holding. TimerDec keeps its leftover between
                // holds.
                TimerDec-= Time.deltaTime;
                if(TimerDec <= 0)
                {
                    TimerDec ++;
                    AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1]-=1;
                }
   	 }
   	 AbilLabel[InstrumentSlot-1].TextLANG[AWE.LANG] = AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1].ToString();
   			AbilLabel[InstrumentSlot-1].Refreh_Text_Lang();
	
	
	if(AWE_trueGlobal.SelectedAbilsCount7[InstrumentSlot-1] == 0){
			AbilButtons[InstrumentSlot-1].GetComponent<AWE_gui>().OriginalColor = new Color(0.2f, 0.2f, 0.2f, 0.3f);
		}
   }
   }
   
   // Until a result exists, the sub-targets are checked and the mode's end condition is tested
   // each frame.
   if(AWE_trueGlobal.WinLose == 0)
   {
		
		// An exact hit on both scores meets the sub-target and pays 250 + GradesCur[2] * 10. Any
		// team passing its number fails it. Either outcome is final.
		if(Bonus1 == 0){
		    if(AWE_trueGlobal.team1_points == AWE_trueGlobal.team1_TargSmall1 && AWE_trueGlobal.team2_points == AWE_trueGlobal.team2_TargSmall1){
		        Bonus1 = 1;
		    }else if(AWE_trueGlobal.team1_points > AWE_trueGlobal.team1_TargSmall1 || AWE_trueGlobal.team2_points > AWE_trueGlobal.team2_TargSmall1){
		        Bonus1 = -1;
		    }
		    
		    if(Bonus1 == 1){
		        target1.guiTexture.texture = Done;
		        AWE_trueGlobal.ChangeMoney(250 + AWE_trueGlobal.GradesCur[2]*10);
		    }else if(Bonus1 == -1){
		        target1.guiTexture.texture = Fail;
		    }
		}
       
        if(Bonus2 == 0){
		    if(AWE_trueGlobal.team1_points == AWE_trueGlobal.team1_TargSmall2 && AWE_trueGlobal.team2_points == AWE_trueGlobal.team2_TargSmall2){
		        Bonus2 = 1;
		    }else if(AWE_trueGlobal.team1_points > AWE_trueGlobal.team1_TargSmall2 || AWE_trueGlobal.team2_points > AWE_trueGlobal.team2_TargSmall2){
		        Bonus2 = -1;
		    }
		    
		    if(Bonus2 == 1){
		        target2.guiTexture.texture = Done;
		        AWE_trueGlobal.ChangeMoney(250 + AWE_trueGlobal.GradesCur[2]*10);
		    }else if(Bonus2 == -1){
		        target2.guiTexture.texture = Fail;
		    }
		}
   
   
   
   
            // In timed modes, when the clock runs out team1 wins with more goals and loses with
            // fewer or on a tie. A joined non-master client controls team2, so its win and loss
            // are swapped.
            if(AWE_trueGlobal.GameModeType == 0 || AWE_trueGlobal.GameModeType == 3)
            {
                if(AWE_trueGlobal.min + AWE_trueGlobal.sec <= 0.5f)
                {
                    if(AWE_trueGlobal.team1_points > AWE_trueGlobal.team2_points){
                        AWE_trueGlobal.WinLose = 1;
                         if(AWE_trueGlobal.MapMenuMode == 2 && !PhotonNetwork.isMasterClient && PhotonNetwork.connectionStateDetailed == PeerState.Joined)
                            AWE_trueGlobal.WinLose = -1;
                    }else if(AWE_trueGlobal.team1_points < AWE_trueGlobal.team2_points){
                        AWE_trueGlobal.WinLose = -1;
                         if(AWE_trueGlobal.MapMenuMode == 2 && !PhotonNetwork.isMasterClient && PhotonNetwork.connectionStateDetailed == PeerState.Joined)
                            AWE_trueGlobal.WinLose = 1;
                    }else{
                        AWE_trueGlobal.WinLose = -1;
                    }
                    
                }
            }
            else if(AWE_trueGlobal.GameModeType == 1)
            {
                // Mode 1 is won by hitting both target scores exactly and lost as soon as either
                // is passed.
                if(AWE_trueGlobal.team1_points == AWE_trueGlobal.team1_TargPoints && AWE_trueGlobal.team2_points == AWE_trueGlobal.team2_TargPoints){
                    AWE_trueGlobal.WinLose = 1;
                }else if(AWE_trueGlobal.team1_points > AWE_trueGlobal.team1_TargPoints || AWE_trueGlobal.team2_points > AWE_trueGlobal.team2_TargPoints){
                    AWE_trueGlobal.WinLose = -1;
                }
                
            }else if(AWE_trueGlobal.GameModeType == 2)
            {
					// Mode 2 is won by leading by 5 or more and lost only when trailing by more
					// than 5. At 3:8 the match continues.
					if(AWE_trueGlobal.team1_points >= AWE_trueGlobal.team2_points+5)
					{
						AWE_trueGlobal.WinLose = 1;
					}else if(AWE_trueGlobal.team1_points+5 < AWE_trueGlobal.team2_points)
					{
						AWE_trueGlobal.WinLose = -1;
					}
            }
            
            
            // This block runs once, because WinLose is now non-zero and the next frames go to the
            // result branch.
            if(AWE_trueGlobal.WinLose == 1)
            {
            	WinLoseBG.GetComponent<AWE_gui>().OriginalColor = Color.grey;
            	WinLoseBG1.GetComponent<AWE_gui>().OriginalColor = Color.grey;
            	WinLoseBG2.GetComponent<AWE_gui>().OriginalColor = Color.grey;
            	WinLoseBG3.GetComponent<AWE_gui>().OriginalColor = Color.grey;
            	
            	Win_next.GetComponent<AWE_gui>().OriginalColor = Color.grey;
            	Win_restart.GetComponent<AWE_gui>().OriginalColor = Color.grey;
            	
            	
            	if(AWE_trueGlobal.MapMenuMode == 0)
            	{
            		// Grid values 1 to 4 and 6 to 9 are raised to a base of 2 or 7 plus bonuses. A
            		// short match adds 2, and value 2 adds 1 plus 1 for the first sub-target.
            		// Longer matches add 1 per met sub-target. Example: base 2 with both
            		// sub-targets gives 4. The value is only ever raised.
            		int oldGraph = AWE_trueGlobal.LevelsGRID[A_MapPoints.PointSelected];
            		int lineslength = oldGraph;
					if(oldGraph >= 1 && oldGraph <= 4)
					{
					    
					    lineslength = 2;
					    
					    
					    
					    if(AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][1] <= 1)
					    {
					        lineslength += 2;
					    }else if(AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][1] == 2)
					    {
					        lineslength+=1;
					        if(Bonus1 == 1)
					        {
					            lineslength+=1;
					        }
					    }else{
					        if(Bonus1 == 1)
					        {
					            lineslength+=1;
					        }
					        if(Bonus2 == 1)
					        {
					            lineslength+=1;
					        }
					    }
					    
					    if(oldGraph < lineslength)AWE_trueGlobal.LevelsGRID[A_MapPoints.PointSelected] = lineslength;
					    
					}else if(oldGraph >= 6 && oldGraph <= 9)
					{
					    
					    lineslength = 7;
					    
					    if(AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][1] <= 1)
					    {
					        lineslength += 2;
					    }else if(AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][1] == 2)
					    {
					        lineslength+=1;
					        if(Bonus1 == 1)
					        {
					            lineslength+=1;
					        }
					    }else{
					        if(Bonus1 == 1)
					        {
					            lineslength+=1;
					        }
					        if(Bonus2 == 1)
					        {
					            lineslength+=1;
					        }
					    }
					    
					    // Winning map point 59 from grid state 6 sends Win_next to the credits
					    // render mode.
					    if(A_MapPoints.PointSelected == 59 && oldGraph == 6){
					    	ReqireCredits = true;
					    }
					    
					    if(oldGraph < lineslength)AWE_trueGlobal.LevelsGRID[A_MapPoints.PointSelected] = lineslength;
					    
					}
					
					
					
					// Unlocks the next point unless it is 30, 40, 50 or 60. A next value of 0 or 5
					// moves to 1 or 6. The next point's tournament abilities below 24 are opened,
					// the game is saved, and slot counts rise at points 1, 9, 14 and 34.
					if( A_MapPoints.PointSelected + 1 != 30 && A_MapPoints.PointSelected + 1 != 40 && A_MapPoints.PointSelected + 1 != 50 && A_MapPoints.PointSelected + 1 != 60){
						if(AWE_trueGlobal.LevelsGRID[A_MapPoints.PointSelected + 1] == 0 || AWE_trueGlobal.LevelsGRID[A_MapPoints.PointSelected + 1] == 5){
							AWE_trueGlobal.LevelsGRID[A_MapPoints.PointSelected + 1] += 1;
							
							for(int ii = 0; ii < 5; ii++){
								int ret = AWE_trueGlobal.TournamentAbils[(A_MapPoints.PointSelected + 1)][ii];
								if(ret < 24)
								AWE_trueGlobal.ProfileOpenedAbilities[ret] = true;
							}
							
							
							A_menu_map.SAVE();
							
							if(A_MapPoints.PointSelected + 1 == 1)
							{
								AWE_trueGlobal.SlotsOpened = 2;
							}
							if(A_MapPoints.PointSelected + 1 == 9)AWE_trueGlobal.SlotsOpened = 3;
							if(A_MapPoints.PointSelected + 1 == 14)AWE_trueGlobal.SlotsOpened = 4;
							if(A_MapPoints.PointSelected + 1 == 34)AWE_trueGlobal.SlotsOpened = 5;
						}
					}
				}
            	
            	
            		if(PhotonNetwork.connectionStateDetailed == PeerState.Joined)
					{
						AWE_trueGlobal.Ach_WebWins ++;
					}
                    			AWE_trueGlobal.Ach_Victories ++;
               Instantiate(Winner, Vector3.zero, Quaternion.Euler(0,0,0));
                    	AWE_trueGlobal.ChangeMoney(500 + AWE_trueGlobal.GradesCur[2]*20);
				  AudioSource.PlayClipAtPoint(Wheeener, Vector3.zero);
				  AudioSource.PlayClipAtPoint(Whizz, Vector3.zero);
				  
				  AWE_trueGlobal.happyTeam1 = 20;
				  AWE_trueGlobal.happyTeam2 = 20;
				  
				  
				  AWE_trueGlobal.WinsCounter ++;

				  
				  
				  // forWin12 stays false only when every team1 and team2 player has a red card, or
				  // when there are no players. That case grants achievement 11 and an ability
				  // point.
				  bool forWin12 = false;
				  foreach(GameObject team1 in  GameObject.FindGameObjectsWithTag("team1")){
                    if(team1.GetComponent<A_PlayerAI>().RedCard == 0)
                        {forWin12 = true;break;}
                }
                foreach(GameObject team2 in  GameObject.FindGameObjectsWithTag("team2")){
                    if(team2.GetComponent<A_PlayerAI>().RedCard == 0)
                        {forWin12 = true;break;}
                }
				  
				  if(forWin12 == false && !AWE.AchivesGained[11]){ AWE_trueGlobal.OpenedAbilPoints++; AWE.GainAhive(11); }
				  
				  
				  A_menu_map.SAVE();
				} 
				else if(AWE_trueGlobal.WinLose == -1)
			{
				// A loss tints the result window and buttons with this colour and resets the win
				// streak.
				Color regr = new Color(0.6f,0.25f,0.10f);
				
            	WinLoseBG.GetComponent<AWE_gui>().OriginalColor = regr;
            	WinLoseBG1.GetComponent<AWE_gui>().OriginalColor = regr;
            	WinLoseBG2.GetComponent<AWE_gui>().OriginalColor = regr;
            	WinLoseBG3.GetComponent<AWE_gui>().OriginalColor = regr;
            	
            	Win_next.GetComponent<AWE_gui>().OriginalColor = regr;
            	Win_restart.GetComponent<AWE_gui>().OriginalColor = regr;
            	
            	AWE_trueGlobal.Ach_Victories = 0;
				  AudioSource.PlayClipAtPoint(looooser, Vector3.zero);
			}
            
   }else{
        MainGameUI.SetVisible(false);
       // The counter stops growing once it passes 10, which is past every threshold used below.
       if(WinLosTimeToExit < 10)
       WinLosTimeToExit += Time.deltaTime;
       
        
       // Opens the result window once, 2.5 s after the result, and clears the slot selection so no
       // ability can fire. It computes the base reward and stars: a short tournament win gives 500
       // and 3 stars, value 2 gives 250 and 1 star for the first sub-target plus 500 and 2 for a
       // win, and otherwise each met sub-target and a win give one star each. Example: first
       // sub-target plus a win gives 750 and 2 stars.
       if(WinLosTimeToExit > 2.5f && WinLoseWin.isVisible == false)
       {
           Pause_Menu.SetVisible(false);
			Pause_Restart.SetVisible(false);
			Pause_Pause.SetVisible(false);
			
            InstrumentType = -1;
    	  	InstrumentSlot = -1;
           WinLoseWin.SetVisible(true);
           
           WinLoseWin.transform.GetChild(4).GetComponent<AWE_guiProc_image>().SetVisible(false);
			WinLoseWin.transform.GetChild(5).GetComponent<AWE_guiProc_image>().SetVisible(false);
			WinLoseWin.transform.GetChild(6).GetComponent<AWE_guiProc_image>().SetVisible(false);
           
           calc_revard = 0;
           
           if(AWE_trueGlobal.MapMenuMode == 0){
           if(AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][1] <= 1)
            {
                if(AWE_trueGlobal.WinLose == 1){calc_revard += 500;stars += 3;}
            }else if(AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][1] == 2)
            {
                if(Bonus1 == 1){calc_revard += 250;stars++;}
                if(AWE_trueGlobal.WinLose == 1){calc_revard += 500;stars+=2;}
            }else{
                if(Bonus1 == 1){calc_revard += 250;stars++;}
                if(Bonus2 == 1){calc_revard += 250;stars++;}
                if(AWE_trueGlobal.WinLose == 1){calc_revard += 500;stars++;}
            }
            }else{
            	if(Bonus1 == 1){calc_revard += 250;stars++;}
                if(Bonus2 == 1){calc_revard += 250;stars++;}
                if(AWE_trueGlobal.WinLose == 1){calc_revard += 500;stars++;}
            }

           	
           	// Before counting starts, the first line shows its text followed by 0 and the other
           	// two lines are blank.
           	WinLoseWin.transform.GetChild(0).guiText.text = WinLoseWin.transform.GetChild(0).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] +"0";
           	WinLoseWin.transform.GetChild(1).guiText.text = " ";
           	WinLoseWin.transform.GetChild(11).guiText.text = " ";
           	
           	// In map menu mode 2, child 3 of the window is hidden.
           	if(AWE_trueGlobal.MapMenuMode == 2){
           		WinLoseWin.transform.GetChild(3).GetComponent<AWE_gui>().SetVisible(false);
           	}
           
       }else if(OutPutPhase == 0 && WinLoseWin.isVisible)
        {
            Tracker += Time.deltaTime;
            if(Tracker > 0.5f)
            {
                Tracker = 0;
                OutPutPhase = 1;
                TempOutput = 0;
            }
            
        }else if(OutPutPhase == 1)
        {
            // Every 0.01 s of accumulated time the counter adds 5, up to five times while below
            // the target. At most one step runs per frame. Since the reward is a multiple of 250
            // it lands exactly on it; 750 takes 30 steps. A tick sound plays on multiples of 10.
            if(TempOutput < calc_revard)
            {
            Tracker += Time.deltaTime;
            if(Tracker > 0.01f)
            {
                Tracker -= 0.01f;
                TempOutput += 5;
                if(TempOutput < calc_revard)TempOutput += 5;
                if(TempOutput < calc_revard)TempOutput += 5;
                if(TempOutput < calc_revard)TempOutput += 5;
                if(TempOutput < calc_revard)TempOutput += 5;
                
                if(TempOutput % 10 == 0)
                	AudioSource.PlayClipAtPoint(drrr, transform.position);
                
                WinLoseWin.transform.GetChild(0).guiText.text = WinLoseWin.transform.GetChild(0).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] + TempOutput.ToString() + "$";
            }
            }else{
                OutPutPhase = 2;
                 WinLoseWin.transform.GetChild(0).guiText.text = WinLoseWin.transform.GetChild(0).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] + TempOutput.ToString() + "$";
            }
        }else if(OutPutPhase == 2)
        {
            Tracker += Time.deltaTime;
            if(Tracker > 0.5f)
            {
                Tracker = 0;
                OutPutPhase = 3;
                TempOutput = 0;
            }
        }else if(OutPutPhase == 3)
        {
            // The grade bonus is calc_revard / 250 * (GradesCur[2] * 10), with integer division.
            // For example, 750 with grade 3 gives 3 * 30 = 90, matching the in-match bonus of 10
            // per grade point for each 250.
            if(TempOutput < calc_revard / 250 * (AWE_trueGlobal.GradesCur[2] * 10))
            {
            Tracker += Time.deltaTime;
            if(Tracker > 0.01f)
            {
                Tracker -= 0.01f;
                TempOutput += 5;if(TempOutput < calc_revard / 250 * (AWE_trueGlobal.GradesCur[2] * 10))TempOutput += 5;
                if(TempOutput < calc_revard / 250 * (AWE_trueGlobal.GradesCur[2] * 10))TempOutput += 5;
                if(TempOutput < calc_revard / 250 * (AWE_trueGlobal.GradesCur[2] * 10))TempOutput += 5;
                if(TempOutput < calc_revard / 250 * (AWE_trueGlobal.GradesCur[2] * 10))TempOutput += 5;
                
                if(TempOutput % 10 == 0)
                	AudioSource.PlayClipAtPoint(drrr, transform.position);
                
                WinLoseWin.transform.GetChild(1).guiText.text = WinLoseWin.transform.GetChild(1).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] + TempOutput.ToString() + "$";
            }
            }else{
                OutPutPhase = 4;
                 WinLoseWin.transform.GetChild(1).guiText.text = WinLoseWin.transform.GetChild(1).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] + TempOutput.ToString() + "$";
            }
        }else if(OutPutPhase == 4)
        {
           Tracker += Time.deltaTime;
            if(Tracker > 0.5f)
            {
                Tracker = 0;
                OutPutPhase = 5;
                TempOutput = 0;
            }
        }else if(OutPutPhase == 5)
        {
            // Counts up to base plus bonus. There is no next phase: once the total is reached,
            // nothing more is added.
            if(TempOutput < calc_revard + calc_revard / 250 * (AWE_trueGlobal.GradesCur[2] * 10))
            {
            Tracker += Time.deltaTime;
            if(Tracker > 0.01f)
            {
                Tracker -= 0.01f;
                TempOutput += 5;if(TempOutput < calc_revard + calc_revard / 250 * (AWE_trueGlobal.GradesCur[2] * 10))TempOutput += 5;
                if(TempOutput < calc_revard + calc_revard / 250 * (AWE_trueGlobal.GradesCur[2] * 10))TempOutput += 5;
                if(TempOutput < calc_revard + calc_revard / 250 * (AWE_trueGlobal.GradesCur[2] * 10))TempOutput += 5;
                if(TempOutput < calc_revard + calc_revard / 250 * (AWE_trueGlobal.GradesCur[2] * 10))TempOutput += 5;
                
                if(TempOutput % 10 == 0)
                	AudioSource.PlayClipAtPoint(drrr, transform.position);
                
                 WinLoseWin.transform.GetChild(11).guiText.text = WinLoseWin.transform.GetChild(11).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] + TempOutput.ToString() + "$";
                
            }
            }
        }
        
        // Stars are revealed at 3, 3.25 and 3.5 s. starsShowed advances even when no star is
        // earned, so each check runs once.
        if(WinLosTimeToExit > 3 && starsShowed == 0)
        {
        	if(stars >= 1){
        		WinLoseWin.transform.GetChild(4).GetComponent<AWE_gui>().SetVisible(true);
        		AudioSource.PlayClipAtPoint(StarGained, new Vector3(0,0,0));
        	}
        	
        	starsShowed++;
        }
        
        if(WinLosTimeToExit > 3.25f && starsShowed == 1)
        {
        	if(stars >= 2){
        		WinLoseWin.transform.GetChild(5).GetComponent<AWE_gui>().SetVisible(true);
        		AudioSource.PlayClipAtPoint(StarGained, new Vector3(0,0,0));
        	}
        	
        	starsShowed++;
        }
        
        if(WinLosTimeToExit > 3.5f && starsShowed == 2)
        {
        	if(stars >= 3){
        		WinLoseWin.transform.GetChild(6).GetComponent<AWE_gui>().SetVisible(true);
        		AudioSource.PlayClipAtPoint(StarGained, new Vector3(0,0,0));
        	}
        	
        	starsShowed++;
        }

   }
   
}else if(!AWE_trueGlobal.Pause){

	// In mode 2 the countdown runs for a joined client, or for a joined master with two players.
	// It only counts once BeginWaitTimer is at 3 or below; this branch does not lower it from
	// above 3.
	if(AWE_trueGlobal.MapMenuMode == 2){
	
				if(!PhotonNetwork.isMasterClient && PhotonNetwork.connectionStateDetailed == PeerState.Joined || 
				AWE_multiplayer.PlayersCount == 2 && PhotonNetwork.isMasterClient && PhotonNetwork.connectionStateDetailed == PeerState.Joined)
				{
				
					if(A_AbilProc.BeginWaitTimer <= 3){
						A_AbilProc.BeginWaitTimer -= Time.deltaTime;
						
					   if(A_AbilProc.BeginWaitTimer <= 0)
					   {
						   // After the start, the timer is set to 6.1 in multiplayer and to 5 in
						   // single-player.
						   A_AbilProc.BeginWaitTimer = 6.1f;
						   AWE_trueGlobal.BeginMatch = true;
						   AudioSource.PlayClipAtPoint(StartMatch, Camera.mainCamera.transform.position);
					   }
					}
				}
	}else{
	   	// Single-player counts down from the 7 set in Awake, then starts the match with the start
	   	// clip.
	   	A_AbilProc.BeginWaitTimer -= Time.deltaTime;
		   if(A_AbilProc.BeginWaitTimer <= 0f)
		   {
				AWE_trueGlobal.BeginMatch = true;
				A_AbilProc.BeginWaitTimer = 5f;
				AudioSource.PlayClipAtPoint(StartMatch, Camera.mainCamera.transform.position);
		   }
	   }
	   if(MainGameUI.isVisible){
		   MainGameUI.SetVisible(false);
	   }
}
   
if(AWE_trueGlobal.GameModeType == 0 || AWE_trueGlobal.GameModeType == 3)
        {
        // The arrow angle follows the seconds: z = -73.1 + sec / 60 * 360. At 30 seconds that is
        // 106.9 degrees.
        TimerArrow.transform.localRotation  = Quaternion.Euler(0,180,-73.1f+(AWE_trueGlobal.sec/60)*360);
        }

// Toggles the pause, writes 100 as the frame's instrument value, and shows the menu and restart
// buttons (restart not in mode 2). The pause button is enlarged while paused.
if(Pause_Pause.Action)
{
    AWE_trueGlobal.Pause = Pause_Pause.State;
    SendMultiplayerInstrument = 100;
    Pause_Menu.SetVisible(AWE_trueGlobal.Pause);
    if(AWE_trueGlobal.MapMenuMode != 2){
    	Pause_Restart.SetVisible(AWE_trueGlobal.Pause);
    }
    
    if(AWE_trueGlobal.Pause){
	    Pause_Pause.PercentWidth = 0.12f;
		Pause_Pause.PercentHeight = 0.06f;
	}else{
		Pause_Pause.PercentWidth = 0.1f;
		Pause_Pause.PercentHeight = 0.05f;
	}
}else if(Pause_Menu.Action)
{
 // Leaving to the menu first leaves and disconnects a joined room and clears the player count.
 if(PhotonNetwork.connectionStateDetailed == PeerState.Joined)
		{
			PhotonNetwork.LeaveRoom();
			PhotonNetwork.Disconnect();
			AWE_multiplayer.PlayersCount = 0;
		}
   AWE.SetRenderMode(2);
}else if(Pause_Restart.Action)
{
    AWE.ReloadScene();
}else if(Win_next.Action)
{
	if(PhotonNetwork.connectionStateDetailed == PeerState.Joined)
			{
				PhotonNetwork.LeaveRoom();
				PhotonNetwork.Disconnect();
			}
			
			if(ReqireCredits)
			AWE.SetRenderMode(4);
			else
   			AWE.SetRenderMode(2);
}else if(Win_restart.Action)
{
    AWE.ReloadScene();
}

// Flips the fixed camera, syncs the current zoom to the target, and saves.
if(CameraButton.Action){
	AWE_trueGlobal.FixedCamera = !AWE_trueGlobal.FixedCamera;
	AWE.Input_Current_Zoom = AWE.Input_Target_Zoom;
	A_menu_map.SAVE();
}

// Zooming in sets the fixed camera and zooming out clears it. The zoom is synced and saved only
// when the flag actually changes.
if(AWE.Input_Target_Zoom != AWE.Input_Current_Zoom){
	bool prev = AWE_trueGlobal.FixedCamera;
	if(AWE.Input_Target_Zoom > AWE.Input_Current_Zoom){
		AWE_trueGlobal.FixedCamera = true;
	}else if(AWE.Input_Target_Zoom < AWE.Input_Current_Zoom){
		AWE_trueGlobal.FixedCamera = false;
	}
	
	if(prev != AWE_trueGlobal.FixedCamera){
		AWE.Input_Current_Zoom = AWE.Input_Target_Zoom;
		A_menu_map.SAVE();
	}
}


}//updEND




}
