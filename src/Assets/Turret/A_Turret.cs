/*
 * Drives a turret that drops onto the field and then shoots at nearby grounded players and fans
 * for a limited lifetime. Awake lifts it to y 1.1 and reads which axis splits the field. While
 * falling, Update spins it until it reaches y 0. After landing, each unpaused frame finds the
 * closest target within 1.5 on the side chosen by the turret's position, turns toward it and fires
 * once the reload timer reaches 0. Every second shot knocks the target into the air, and each shot
 * spawns an A_TurretBlt tracer. The static Count of live turrets offsets reload times, and
 * OnDisable spawns debris and a sound.
 */
using UnityEngine;

public class A_Turret : MonoBehaviour
{
	private float reloading;
	/// <summary>
	/// Rises in Awake and falls in OnDisable, and is shared by all instances; Update uses it to
	/// stagger reload lengths.
	/// </summary>
	private static int Count = 0;
	/// <summary>
	/// Counts shots since the last long pause; the fourth shot in a row sets a one-second reload.
	/// </summary>
	int bltRel;
	/// <summary>
	/// Lifetime in unpaused seconds; the turret destroys itself when it runs out.
	/// </summary>
	float TimeToDestr;
	/// <summary>
	/// RotToTarg is the spin angle while falling and the bearing to the target once landed, both in
	/// radians.
	/// </summary>
	float RotToTarg, RotCrnt;
	GameObject Target;
	float TimeDeactChild;
	public GameObject GuardHighlight;
	/// <summary>
	/// Shot counter for knockback: only every second shot lifts the target.
	/// </summary>
	int KozhenThirdIsPopad;
	
	public GameObject bullet;
	public GameObject bulletPopad;
	
	static Quaternion Qleft, Qright;
	
	public GameObject DestroyPFX, DestroyParts;
	public bool Landed;
	public float grav = 5;
	public GameObject CageFallPFX_prefab;
	public AudioClip[] popadSnd = new AudioClip[3];
	public AudioClip FallSound;
	public AudioClip ShootSnd;
	public AudioClip[] DestrSnd = new AudioClip[2];
	/// <summary>
	/// Static, so every turret shares the split axis read in Awake; true tells the sides apart by
	/// z, false by x.
	/// </summary>
	static bool VerticalDivide = true;

	void Awake()
	{
		TimeToDestr = 20;
		Count++;
		// Child at index 2 is shown only for 0.05 s after each shot.
		transform.GetChild(2).gameObject.SetActive(false);
		Landed = false;
		grav = 5;
		Vector3 pos = transform.position;
		pos.y = 1.1f;
		transform.position = pos;
		reloading = 0.5f;
		Qleft = Quaternion.Euler(0,0,0);
		Qright = Quaternion.Euler(0,180,0);
		
		// Each object tagged Gate2 overwrites the flag, so the last one found decides; if none is
		// found, the previous static value stays.
		foreach (GameObject q in GameObject.FindGameObjectsWithTag( "Gate2" ))
		{
			VerticalDivide = q.transform.position.x < 0;
		}	
		
		// When x splits the field, the sign of x sets the turret's facing and where GuardHighlight
		// appears; when z splits it, the turret always starts at 180 degrees.
		if (VerticalDivide == false)
		{
			if (transform.position.x < 0)
			{
				transform.rotation = Qleft;
			}else{
				transform.rotation = Qright;
			}
	
			
			if (transform.position.x < 0)
			{
				Instantiate(GuardHighlight, new Vector3(-1.06f, 0.011f, 0), Quaternion.Euler(-90,0,180));
			}else{
				Instantiate(GuardHighlight, new Vector3( 1.06f, 0.011f, 0), Quaternion.Euler(-90,0,0));
			}
		}else{
			transform.rotation = Qright;
		}
		
		
	}

	void OnDisable()
	{
		Count--;
		// Debris and sound are skipped while AWE.isQuitting is true.
		if (AWE.isQuitting == false)
		{
			Instantiate(DestroyPFX, transform.position + new Vector3(0, 0.05f, 0), Quaternion.Euler(0,0,0));
			Instantiate(DestroyParts, transform.position + new Vector3(0, 0.1f, 0), transform.rotation);
			Instantiate(DestroyParts, transform.position + new Vector3(0, 0.05f, 0), transform.rotation);
			
			// Random.Range with int bounds excludes the upper bound, so this picks index 0 or 1 of
			// DestrSnd.
			AudioSource.PlayClipAtPoint(DestrSnd[UnityEngine.Random.Range(0,2)], transform.position, 2.5f);
		}
	}

	void Update ()
    {
		if (AWE_trueGlobal.Pause == false)
		{
			// Lifetime only runs down while unpaused; reaching 0 destroys the object, which also
			// runs OnDisable.
			if ( TimeToDestr > 0 )
			{
				TimeToDestr -= Time.deltaTime;
				if ( TimeToDestr <= 0 )
				{
					Destroy(this.gameObject);
				}
			}
			// The search sets this to true when the closest target is a fan, which decides which
			// component a hit uses.
			bool bullPop = false;

			// Falling phase: grav is eased toward 5 by AWE.Fade; crossing y 0 clamps the turret to
			// the ground, zeroes grav and plays the landing effects once.
			if (Landed == false)
			{
				Vector3 pos = transform.position;
				pos.y -= grav * Time.deltaTime;
				if (pos.y <= 0)
				{
					pos.y = 0;
					
					Landed = true;
					grav = 0;
					Instantiate(CageFallPFX_prefab, transform.position, Quaternion.Euler(-90,0,0));
					AudioSource.PlayClipAtPoint(FallSound, transform.position);
				}else{
					AWE.Fade(ref grav, 5);
				}
				transform.position = pos;
				
				// Spins at 0.75 radians per second and wraps by AWE.PI2; the angle is turned into
				// degrees for Euler.
				RotToTarg += Time.deltaTime * 0.75f;
				if (RotToTarg > AWE.PI2) RotToTarg -= AWE.PI2;
				transform.rotation = Quaternion.Euler(0, (RotToTarg+AWE.PI05)/AWE.PI*180, 0);
				
				
			}else{
				

				// Only targets closer than 1.5 count. Each nearer hit lowers distMax, so after
				// both loops Target is the closest candidate. Fans are checked second and replace
				// a player only if strictly closer, and bullPop records which kind won.
				float distMax = 1.5f;

			
				float dst;
				if (VerticalDivide)
				{
					// A z below 0 targets team2 and FAN2; otherwise team1 and FAN1.
					if (transform.position.z < 0)
					{
						foreach (GameObject q in GameObject.FindGameObjectsWithTag( "team2" )) // те, которые со мной на одной стороне
						{
							// Only objects whose fly is 0 are considered.
							if (q.GetComponent<A_PlayerAI>().fly == 0)
							{
								dst = AWE.FindDistance3D_opt(transform.position, q.transform.position);
								if (dst < distMax)
								{
									distMax = dst;
									Target = q;
									bullPop = false;
								}
							}
						}
						foreach (GameObject q in GameObject.FindGameObjectsWithTag( "FAN2" ))
						{
							if (q.GetComponent<A_PlayerFAN>().fly == 0)
							{
								dst = AWE.FindDistance3D_opt(transform.position, q.transform.position);
								if (dst < distMax)
								{
									distMax = dst;
									Target = q;
									bullPop = true;
								}
							}
						}
					
					
					
					
						
					}else{
					
					
						foreach (GameObject q in GameObject.FindGameObjectsWithTag( "team1" ))
						{
							if (q.GetComponent<A_PlayerAI>().fly == 0)
							{
								dst = AWE.FindDistance3D_opt(transform.position, q.transform.position);
								if (dst < distMax)
								{
									distMax = dst;
									Target = q;
									bullPop = false;
								}
							}
						}
						foreach (GameObject q in GameObject.FindGameObjectsWithTag( "FAN1" ))
						{
							if (q.GetComponent<A_PlayerFAN>().fly == 0)
							{
								dst = AWE.FindDistance3D_opt(transform.position, q.transform.position);
								if (dst < distMax)
								{
									distMax = dst;
									Target = q;
									bullPop = true;
								}
							}
						}
					}
				}else{
					// With the x split, an x above 0 picks team2 and FAN2 instead.
					if (transform.position.x > 0)
					{
						foreach (GameObject q in GameObject.FindGameObjectsWithTag( "team2" )) // те, которые со мной на одной стороне
						{
							if (q.GetComponent<A_PlayerAI>().fly == 0)
							{
								dst = AWE.FindDistance3D_opt(transform.position, q.transform.position);
								if (dst < distMax)
								{
									distMax = dst;
									Target = q;
									bullPop = false;
								}
							}
						}
						foreach (GameObject q in GameObject.FindGameObjectsWithTag( "FAN2" ))
						{
							if (q.GetComponent<A_PlayerFAN>().fly == 0)
							{
								dst = AWE.FindDistance3D_opt(transform.position, q.transform.position);
								if (dst < distMax)
								{
									distMax = dst;
									Target = q;
									bullPop = true;
								}
							}
						}
					}else{
						foreach (GameObject q in GameObject.FindGameObjectsWithTag( "team1" ))
						{
							if (q.GetComponent<A_PlayerAI>().fly == 0)
							{
								dst = AWE.FindDistance3D_opt(transform.position, q.transform.position);
								if (dst < distMax)
								{
									distMax = dst;
									Target = q;
									bullPop = false;
								}
							}
						}
						foreach (GameObject q in GameObject.FindGameObjectsWithTag( "FAN1" ))
						{
							if (q.GetComponent<A_PlayerFAN>().fly == 0)
							{
								dst = AWE.FindDistance3D_opt(transform.position, q.transform.position);
								if (dst < distMax)
								{
									distMax = dst;
									Target = q;
									bullPop = true;
								}
							}
						}
					}
				}
			
			
			
			
				// The reload timer is faded toward 0, and firing below waits until it reads
				// exactly 0.
				AWE.Fade(ref reloading, 0);
				// When the child's 0.05 s run out, it is hidden again and one of popadSnd's three
				// clips plays.
				if (TimeDeactChild != 0)
				{
					TimeDeactChild -= Time.deltaTime;
					if (TimeDeactChild <= 0)
					{
						TimeDeactChild = 0;
						transform.GetChild(2).gameObject.SetActive(false);
						
						AudioSource.PlayClipAtPoint(popadSnd[UnityEngine.Random.Range(0,3)], transform.position, 0.5f);
					}
				}
				if ((Target != null))
				{
					// Aims by the 2D bearing in the x-z plane; RotCrnt is eased toward that
					// bearing plus AWE.PI05 at rate 30.
					RotToTarg = AWE.GetAngle2D(transform.position.x, transform.position.z, Target.transform.position.x, Target.transform.position.z);
					AWE.AngularInterpol_RAD(ref RotCrnt , RotToTarg + AWE.PI05, 30f);
					transform.rotation = Quaternion.Euler(0, RotCrnt / AWE.PI * 180, 0);

					if (reloading == 0)
					{
						KozhenThirdIsPopad++;
						// The counter goes 1, 2 and then resets, so knockback comes on every
						// second shot only.
						if (KozhenThirdIsPopad == 2)
						{
							KozhenThirdIsPopad =0;
							
							if (bullPop)
							{
								A_PlayerFAN t = Target.GetComponent<A_PlayerFAN>();
								t.fly = 1;
								t.BlockedTime = 0.25f;
								t.ExplosionDir = new Vector3(UnityEngine.Random.Range(-0.4f, 0.4f), UnityEngine.Random.Range(0.5f, 0.7f), UnityEngine.Random.Range(-0.4f, 0.4f));
								// An int Range of 0 to 10 yields 0 to 9, so only 9 passes: a 1 in
								// 10 chance to set A_AbilProc.RequreWhee at the target.
								if (UnityEngine.Random.Range(0, 10) > 8)
								{
									A_AbilProc.RequreWhee = true;
									A_AbilProc.ExplosionWhere = Target.transform.position;
								}
							}else{
								A_PlayerAI t = Target.GetComponent<A_PlayerAI>();
								// Shielded players are not knocked back, but the shot is still
								// fired and the counter still resets.
								if (!t.InShield)
								{
									t.fly = 1;
									t.BlockedTime = 0.25f;
									t.ExplosionDir = new Vector3(UnityEngine.Random.Range(-0.4f, 0.4f), UnityEngine.Random.Range(0.5f, 0.7f), UnityEngine.Random.Range(-0.4f, 0.4f));
									if (UnityEngine.Random.Range(0, 10) > 8)
									{
										A_AbilProc.RequreWhee = true;
										A_AbilProc.ExplosionWhere = Target.transform.position;
									}
								}
							}
						}
						
						
						Instantiate(bulletPopad, Target.transform.position + new Vector3(0, 0, 0.025f), transform.rotation);
						// Reload is 0.125 s plus 0.025 per step of Count mod 3. For example, 4
						// turrets give 4%3=1 and 0.15 s, so lengths range from 0.125 to 0.175 s.
						reloading = 0.125f + Count % 3 * 0.025f;
						bltRel ++;
						// bltRel runs 1, 2, 3, 4; on the fourth shot it resets and the reload
						// becomes 1 s.
						if (bltRel > 3)
						{
							bltRel = 0;
							reloading = 1;
						}
						
						transform.GetChild(2).gameObject.SetActive(true);
						AudioSource.PlayClipAtPoint(ShootSnd, transform.position, 2f);
						TimeDeactChild = 0.05f;
						
						// y is zeroed after normalizing, so the tracer's horizontal speed drops
						// below 0.2 whenever the target sits higher or lower.
						Vector3 dir = Target.transform.position - transform.position;
						dir.Normalize();
						dir.y = 0;
						GameObject cur = Instantiate(bullet, transform.position + new Vector3(UnityEngine.Random.Range(-0.025f, 0.025f), 0.13f, UnityEngine.Random.Range(-0.025f, 0.025f)), 
							Quaternion.Euler(0, (RotToTarg + AWE.PI05)/AWE.PI*180, 0)) as GameObject;
						cur.GetComponent<A_TurretBlt>().DirMove = dir * 0.2f;
					}
				}
			}
			// Target is cleared every frame, so the next frame searches afresh and drops a target
			// that left range or lifted off.
			Target = null;
		}
    }
}
