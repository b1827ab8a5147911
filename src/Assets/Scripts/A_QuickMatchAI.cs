/*
 * Runs the computer-controlled side's abilities during a quick match. Awake picks up to three
 * random ability IDs from the profile's unlocked set. Each frame of a running match, Update counts
 * down a shared timer array and handles each chosen ID. A ready ID spawns its prefab or changes a
 * player or the ball, then sets its timer again. The find_ helpers refresh the cached ball and
 * player positions just before the branches that need them. When the match is not running and map
 * point 59 is selected, Update instead moves every player off the field.
 */
using UnityEngine;

public class A_QuickMatchAI : MonoBehaviour {

	public GameObject MinePref;
	public GameObject ShldPref;
	public GameObject GluePref;
	public GameObject SpeedPref;
	public GameObject SpeedPrefFX;
	public GameObject MeteorPref;
	public GameObject MeteorSmokePref;
	public GameObject BlockPref;
	public GameObject RainPref;
	public GameObject CowPref;
	public GameObject FirewallPref;
	public GameObject CagePref;
	public GameObject FansPrefab;
	public GameObject CanonPref;
	public GameObject PortalPref;
	public GameObject UfoPref;
	public GameObject PlanePref;
	public GameObject SpartaPref;
	public GameObject RocketPref;
	public GameObject BallPref;
	public GameObject TurretPref;

	int lev = -1;
	/// <summary>
	/// Ability slots, where -1 means empty. Awake can fill only indices 0 to 2, so index 4 always
	/// stays -1.
	/// </summary>
	int[] RandomAbils = new int[] { -1, -1, -1, -1, -1 };
	/// <summary>
	/// Countdown timers in seconds, read by index from Update's branches. Some abilities use
	/// several entries, for example 10 to 12 or 24 to 28, and many indices are never read.
	/// </summary>
	float[] timers = new float[50];

	Quaternion empty90;
	Quaternion empty;

	Vector3 ball;
	Vector3 team1;
	Vector3 team2;

	GameObject _ball;
	GameObject _team1;
	GameObject _team2;

	/// <summary>
	/// Ball x at the last glue spawn. It starts at 0, so the first glue needs the ball more than
	/// 0.1 from x = 0.
	/// </summary>
	float wasballX;


	/// <summary>
	/// Caches the first Ball-tagged object and its position. If none exists, ball and _ball keep
	/// whatever they held before.
	/// </summary>
	void find_ball() {
		
		GameObject[] balls = GameObject.FindGameObjectsWithTag ("Ball");
		
		for (int i = 0; i < balls.Length; i++) {
			ball = balls[i].transform.position;
			_ball = balls[i];
			break;
		}
		
	}

	/// <summary>
	/// Picks one team1 player. The first always counts, and each later one replaces it when
	/// Random.Range(0,10) returns 9, a 1-in-10 chance. The last player that passes wins. With no
	/// players, team1 and _team1 keep their old values.
	/// </summary>
	void find_team1() {
		
		int count = 0;

		GameObject[] players = GameObject.FindGameObjectsWithTag("team1");
		
		foreach (GameObject team in players) {
			
			if (count == 0 || Random.Range(0,10) > 8) {
		
				team1 = team.transform.position;
				_team1 = team;

			}

			count ++;

		}
	}

	/// <summary>
	/// Same selection as find_team1, but over team2 players into team2 and _team2.
	/// </summary>
	void find_team2() {
		
		int count = 0;

		GameObject[] players = GameObject.FindGameObjectsWithTag("team2");
		
		foreach (GameObject team in players) {
			
			if (count == 0 || Random.Range(0,10) > 8) {
				
				team2 = team.transform.position;
				_team2 = team;
				
			}
			
			count ++;
			
		}
	}

	void Awake() {

		// Outside map menu mode 1 the object is destroyed. Destroy takes effect only after the
		// frame, so the slot loop below still runs.
		if (AWE_trueGlobal.MapMenuMode != 1) {

			Destroy(gameObject);

		} else {

			for (int i = 0; i < 50; i++) {
	
				// With every timer at 0.1, each chosen ability first fires about 0.1 s after the
				// match starts running.
				timers[i] = 0.1f;

			}

			empty90 = Quaternion.Euler (-90, 0, 0);
			empty = Quaternion.Euler (0, 0, 0);

			lev = A_MapPoints.PointSelected;

		}

		int count = 0;

		// Fills at most three slots: the fourth pass raises count to 4 and breaks. With
		// SlotsOpened = 3 the loop runs i = 0 and 1, so it fills two slots.
		for (int i = 0; i < AWE_trueGlobal.SlotsOpened - 1; i++) {
			
			count ++;

			if (count == 4) {
				break;
			}

			// The integer Range excludes its maximum, so IDs run 0 to 23. A rolled ID that the
			// profile has not unlocked leaves the slot at -1.
			int ranABIL = Random.Range(0, 24);

			if (AWE_trueGlobal.ProfileOpenedAbilities[ranABIL] == true) {

				RandomAbils[i] = ranABIL;

			} else {

				RandomAbils[i] = -1;
				
			}
		}

	}
	
	void Update () {

		// Timers tick only while the match is running. Timers may drop a little below zero; every
		// check uses <= 0.
		if (!AWE_trueGlobal.Pause && AWE_trueGlobal.BeginMatch == true && AWE_trueGlobal.WinLose == 0) {
				
				for (int i = 0; i < 50; i++) {
					
					if (timers[i] > 0) {
						
						timers[i] -= Time.deltaTime;
						
					}
					
				}
				
				for (int i = 0; i < 5; i++) {
					
					// An ID with no branch below leaves its slot idle. If two slots hold the same
					// ID, they share one timer, so the second pass sees the timer just reset.
					if (RandomAbils[i] != -1) {

						int ability = RandomAbils[i];

						if (ability == 0) {
	
							if (timers[0] <= 0) {

								find_team1();

								// Drops a mine beside a randomly picked team1 player, jittered
								// ±0.1 in x and ±0.05 in z.
								Instantiate (MinePref, team1 + new Vector3(Random.Range(-0.1f, 0.1f),0.011f,Random.Range(-0.05f, 0.05f)), empty90);
								timers[0] = 2;
								
							}

						} else if (ability == 1) {
							
							if (timers[1] <= 0) {
								
								find_team2();
								
								if (!_team2.GetComponent<A_PlayerAI>().InShield) {
									
									// When the picked team2 player is not shielded, it always gets
									// a shield if Gates differs from GatesAllay. Otherwise the
									// else-if gives it one only when Random.Range(0,12) returns
									// 11, a 1-in-12 chance.
									if (_team2.GetComponent<A_PlayerAI>().Gates != _team2.GetComponent<A_PlayerAI>().GatesAllay) {
										
										GameObject newprefab = Instantiate(ShldPref, team2, empty90) as GameObject;
										
										newprefab.GetComponent<A_Shield>().MeAttachedTo = _team2;
										
										_team2.GetComponent<A_PlayerAI>().InShield = true;
										
									} else if (Random.Range(0, 12) > 10) {

										GameObject newprefab = Instantiate(ShldPref, team2, empty90) as GameObject;
										
										newprefab.GetComponent<A_Shield>().MeAttachedTo = _team2;
										
										_team2.GetComponent<A_PlayerAI>().InShield = true;

									}
								}
								
								timers[1] = 3.5f;

							}

						} else if (ability == 2) {
							
							if (timers[2] <= 0) {
								
								find_team2();

								Instantiate (SpeedPrefFX, team2, empty);
								
								GameObject newSprd = Instantiate(SpeedPref, team2, empty90) as GameObject;
								
								newSprd.GetComponent<A_SpeedUp>().MeAttachedTo = _team2;
								
								_team2.GetComponent<A_PlayerAI>().InSpeed = true;
								
								timers[2] = 9;
								
							}

						} else if (ability == 18) {

							if (timers[3] <= 0) {
								
								// Random.Range accepts min greater than max here, so x falls
								// between -1.4 and -0.1.
								Instantiate (CowPref, new Vector3(Random.Range(-0.1f, -1.4f),1.1f,Random.Range(-0.2f, 0.2f)), empty90);

								timers[3] = Random.Range(1.5f, 3.3f	);
							}
							
						} else if (ability == 3) {

							if (timers[6] <= 0) {
								find_ball();
								// Glue is laid only after the ball has moved over 0.1 in x since
								// the last glue. The ball is re-checked every 0.1 to 0.6 s.
								if (Mathf.Abs(ball.x - wasballX) > 0.1f) {
									
									

									wasballX = ball.x;

									Instantiate(GluePref, ball, Quaternion.Euler(-90, Random.Range(0,360), 0));

			
								}

								

								timers[6] = Random.Range(0.1f, 0.6f);

							}

						} else if (ability == 8) {

							if (timers[7] <= 0) {
								
								find_ball();

								// Sets the ball's Burning to 5 every 2.5 s. A ball must exist by
								// now, because _ball keeps its previous value.
								_ball.GetComponent<A_Ball>().Burning = 5;
								
								timers[7] = 2.5f;

							}

						} else if (ability == 7) {

							if (timers[9] <= 0) {
								
								// Example: the random part is x in [-1,1.6) and z in [-1,1). After
								// the offset, x spans -1 to 2.6, y is 1.511 and z spans -0.5 to
								// 1.5.
								Vector3 meteorPos = new Vector3(
												Random.Range(-1,1.6f),
												0.011f,
												Random.Range(-1,1f)) + new Vector3(1,1.5f,0.5f);

								Instantiate (MeteorPref, 
								             meteorPos,
								             Quaternion.Euler(Random.Range(0,360),Random.Range(0,360),Random.Range(0,360)));

								Instantiate(MeteorSmokePref, meteorPos,
									empty
									);

								timers[9] = 4;

								// One time in ten, the next meteor comes after only 0.4 to 1 s
								// instead of 4.
								if (Random.Range(0, 10) > 8) {

									timers[9] = Random.Range(0.4f, 1f);

								}

							}

						} else if (ability == 5) {

							if (timers[10] <= 0) {

								// Starts a 15 s wave with one block at x = -1.18. It then rearms
								// timers 11 and 12 so two more rows follow at 0.4 s and 0.8 s.
								// This check must run before theirs: at the first tick all three
								// reach zero together, and only this order staggers them.
								Instantiate (BlockPref, new Vector3(-1.18f,0.011f,0), Quaternion.Euler(-90,Random.Range(0,360),0));

								timers[10] = 15;

								timers[11] = 0.4f;
								timers[12] = 0.8f;
								
							}

							// Each row sets its timer to 20, longer than the 15 s wave, so it
							// fires once per wave until the wave check rearms it.
							if (timers[11] <= 0) {
								
								Instantiate (BlockPref, new Vector3(-1.25f,0.011f,0.25f), Quaternion.Euler(-90,Random.Range(0,360),0));
								Instantiate (BlockPref, new Vector3(-1.25f,0.011f,-0.25f), Quaternion.Euler(-90,Random.Range(0,360),0));

								timers[11] = 20;
								
							}

							if (timers[12] <= 0) {
								
								Instantiate (BlockPref, new Vector3(-1.37f,0.011f,0.4f), Quaternion.Euler(-90,Random.Range(0,360),0));
								Instantiate (BlockPref, new Vector3(-1.37f,0.011f,-0.4f), Quaternion.Euler(-90,Random.Range(0,360),0));
								
								timers[12] = 20;
								
							}
							
						} else if (ability == 11) {
							
							if (timers[13] <= 0) {
								
								Instantiate (RainPref, new Vector3(Random.Range(-1.3f, -0.4f),0.011f,Random.Range(-0.4f, 0.4f)), Quaternion.Euler(-90,0,0));
								
								timers[13] = 7;
								
							}
							
						} else if (ability == 10) {

							if (timers[21] <= 0) {
								
								Instantiate (FirewallPref, new Vector3(1.2f,0.011f,-0.2f)	, Quaternion.Euler(-90,0,0));
								Instantiate (FirewallPref, new Vector3(1.2f,0.011f,0.2f)	, Quaternion.Euler(-90,0,0));

								timers[21] = 8;
								
							}
							
						} else if (ability == 15) {
							
							// The cage is dropped from y = 1.1 above the picked team1 player.
							if (timers[23] <= 0) {
								
								find_team1();
								team1.y = 1.1f;
								
								Instantiate (CagePref, team1, Quaternion.Euler(-90,0,0));
								
								timers[23] = 9.9f;
								
							}
							
						} else if (ability == 13) {
							
							if (timers[24] <= 0) {
								
								// Starts a 20 s fan cycle with four bursts at 0.4, 0.8, 1.2 and
								// 1.6 s. Each burst then parks its timer at 30 until the next
								// cycle rearms it.
								timers[24] = 20;
								timers[25] = 0.4f;
								timers[26] = 0.8f;
								timers[27] = 1.2f;
								timers[28] = 1.6f;
								
							}
							
							if (timers[25] <= 0) {

								// The first two bursts, three fans then two at (-0.1, 0.1), appear
								// only on map points below 54. The last two, at (0.1, -0.1),
								// always appear.
								if (lev < 54) {
									Instantiate (FansPrefab, new Vector3(-0.1f,0.05348875f,0.1f), Quaternion.Euler(0,0,0));
									Instantiate (FansPrefab, new Vector3(-0.1f,0.05348875f,0.1f), Quaternion.Euler(0,0,0));
									Instantiate (FansPrefab, new Vector3(-0.1f,0.05348875f,0.1f), Quaternion.Euler(0,0,0));
								}
								
								timers[25] = 30;
								
							}
							
							if (timers[26] <= 0) {
								
								if (lev < 54) {
									Instantiate (FansPrefab, new Vector3(-0.1f,0.05348875f,0.1f), Quaternion.Euler(0,0,0));
									Instantiate (FansPrefab, new Vector3(-0.1f,0.05348875f,0.1f), Quaternion.Euler(0,0,0));
								}
								
								timers[26] = 30;
								
							}
							
							if (timers[27] <= 0) {
								
								Instantiate (FansPrefab, new Vector3(0.1f,0.05348875f,-0.1f), Quaternion.Euler(0,0,0));
								Instantiate (FansPrefab, new Vector3(0.1f,0.05348875f,-0.1f), Quaternion.Euler(0,0,0));
								Instantiate (FansPrefab, new Vector3(0.1f,0.05348875f,-0.1f), Quaternion.Euler(0,0,0));
								
								timers[27] = 30;
								
							}
							
							if (timers[28] <= 0) {
								
								Instantiate (FansPrefab, new Vector3(0.1f,0.05348875f,-0.1f), Quaternion.Euler(0,0,0));
								Instantiate (FansPrefab, new Vector3(0.1f,0.05348875f,-0.1f), Quaternion.Euler(0,0,0));
								
								timers[28] = 30;
								
							}
							
						} else if (ability == 16) {
							
							if (timers[29] <= 0) {
								
								Instantiate (CanonPref, new Vector3(-0.9f,1.1f,Random.Range(-0.5f, 0.5f)), Quaternion.Euler(0,0,0));
								
								timers[29] = 22;
								
							}
							
						} else if (ability == 9) {
							
							if (timers[31] <= 0) {
								
								find_ball();
								
								ball.y = 0.011f;
								
								// Clamps the portal to x in [-1.42, 1.42] and puts it on the
								// ground at y = 0.011.
								if (ball.x > 1.42f) {
									ball.x = 1.42f;
								}
								
								if (ball.x < -1.42f) {
									ball.x = -1.42f;
								}
								
								Instantiate (PortalPref, ball, empty90);
								
								timers[31] = 10;
								
							}
							
						} else if (ability == 19) {
							
							if (timers[32] <= 0) {
								
								find_team1();
								
								// A UFO spawns only for a team1 player with |z| < 0.9. It is
								// placed 3.5 units toward -x at y = 0.709. Otherwise the branch
								// retries in 1 s rather than waiting 10 to 17 s.
								if (team1.z < 0.9f && team1.z > -0.9f) {
									
									team1.x -= 3.5f;
									team1.y = 0.709f;
									Instantiate (UfoPref, team1, empty90);
									
									timers[32] = Random.Range(10f, 17);
									
								} else {
									timers[32] = 1;
								}
								
							}
							
						} else if (ability == 20) {
							
							if (timers[33] <= 0) {
								
								// x falls between -3.668 and -3.468 and z between 1.45465 and
								// 2.25465, and the plane faces 32 degrees about y.
								Instantiate (PlanePref, new Vector3(Random.Range(-0.5f,-0.7f) - 2.968f, 0.8603432f, Random.Range(-0.4f, 0.4f) + 1.85465f)
								             , Quaternion.Euler(0, 32,0));
								
								timers[33] = Random.Range(6f,9f);
								
							}
							
						} else if (ability == 14) {
							
							if (timers[34] <= 0) {
								
								find_team2();
								
								// Only a team2 player whose Sparta is 0 is boosted; the 2.5 s
								// check repeats either way.
								if (_team2.GetComponent<A_PlayerAI>().Sparta == 0) {
									
									_team2.GetComponent<A_PlayerAI>().Sparta = 15;
									
									// Shows child transforms 6 to 8, so the player object must
									// have at least nine children.
									_team2.transform.GetChild(6).gameObject.SetActive(true);
									_team2.transform.GetChild(7).gameObject.SetActive(true);
									_team2.transform.GetChild(8).gameObject.SetActive(true);
									
									GameObject newprefab = Instantiate(SpartaPref, team2, empty) as GameObject;
									
									newprefab.GetComponent<_A_sparta>().MeAttachedTo = _team2;
								}
								
								timers[34] = 2.5f;
								
							}
							
						} else if (ability == 21) {
							
							if (timers[37] <= 0) {
								
								Instantiate (RocketPref, new Vector3(Random.Range(-0.2f,-0.6f), 1.1f, Random.Range(-0.6f,0.6f)), empty);
								
								timers[37] = 32;
								
							}
						
						} else if (ability == 23) {
							
							if (timers[38] <= 0) {
								
								Instantiate (TurretPref, new Vector3(Random.Range(-0.2f,-0.6f), 1.1f, Random.Range(-0.8f,0.8f)), empty);
								
								timers[38] = 18;
								
							}
							
						}
						

						

					}

				}
		} else if (A_MapPoints.PointSelected == 59) {

				// This branch runs on map point 59 while the match is paused, not yet begun, or
				// decided. Every frame, it puts all players of both teams at (-5,0,0) with RedCard
				// 20.
				foreach (GameObject team in GameObject.FindGameObjectsWithTag("team1")) {

					team.transform.position = new Vector3(-5, 0, 0);
				
					team.GetComponent<A_PlayerAI>().RedCard = 20;

				}

				foreach (GameObject team in GameObject.FindGameObjectsWithTag("team2")) {
					
					team.transform.position = new Vector3(-5, 0, 0);

					team.GetComponent<A_PlayerAI>().RedCard = 20;
					
				}

		}

	}

}
