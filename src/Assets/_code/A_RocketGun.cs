/*
 * Drops a rocket turret to the ground, then turns it to face nearby unclaimed flying targets or
 * airborne balls and fires homing rockets at them, one per reload. Each unpaused Update first
 * counts down a 30-second lifetime, then either runs the fall with a slow spin or, once landed,
 * keeps one chosen target until it fires. Firing claims the target through its RocketCatch flag
 * and hands it to a spawned rocket and a trailing effect. Disabling the object, which its timed
 * Destroy also triggers, spawns debris and a sound.
 */
using UnityEngine;

public class A_RocketGun : MonoBehaviour
{
		public GameObject GuardHighlight;
		private float RotToTarg;
		public GameObject Rocket;
		public GameObject RocketPFX;
		private float Reloading;
		private GameObject Target;
		private float TimeToDestr;
		public GameObject DestroyPFX;
		public GameObject DestroyParts;
		public AudioClip Launcher;
		public bool Landed;
	
		public GameObject CageFallPFX_prefab;
		public AudioClip FallSound;
		public AudioClip[] DestrSnd = new AudioClip[2];
	
		public float grav = 5f;

		void Awake ()
		{
				Landed = false;
				grav = 5f;
				Vector3 Pos = transform.position;
				Pos.y = 1.1f;
				transform.position = Pos;
		
				TimeToDestr = 30f;
		
				// RedRulez ends up holding the test for the last Gate2 found; with no Gate2 it
				// stays false and the highlight is spawned on the gun's own half of the field.
				bool RedRulez = false;
				GameObject[] gts = GameObject.FindGameObjectsWithTag ("Gate2");
				foreach (GameObject gt in gts) {
						Vector3 Gp = gt.transform.position;
						RedRulez = Gp.x < 0;
				}
		
				if (!RedRulez) {
						if (transform.position.x < 0) {
								Instantiate (GuardHighlight, new Vector3 (-1.06f, 0.011f, 0.0f), Quaternion.Euler (-90, 0, 180));
						} else {
								Instantiate (GuardHighlight, new Vector3 (1.06f, 0.011f, 0.0f), Quaternion.Euler (-90, 0, 0));
						}
				}
		}

		void OnDisable ()
		{
				// Skipped while the app is quitting, so no effects are instantiated during
				// teardown. Random.Range(0, 2) on ints picks index 0 or 1.
				if (!AWE.isQuitting) {
						Instantiate (DestroyPFX, transform.position + new Vector3 (0, 0.05f, 0), Quaternion.Euler (0, 0, 0));
						Instantiate (DestroyParts, transform.position + new Vector3 (0, 0.1f, 0), transform.rotation);
						Instantiate (DestroyParts, transform.position + new Vector3 (0, 0.05f, 0), transform.rotation);
						AudioSource.PlayClipAtPoint (DestrSnd [UnityEngine.Random.Range (0, 2)], transform.position, 2.5f);
				}
		}

		void Update ()
		{
				if (!AWE_trueGlobal.Pause) {
						if (TimeToDestr > 0) {
								TimeToDestr -= Time.deltaTime;
								if (TimeToDestr <= 0) {
										Destroy (this.gameObject);
								}
						}
				
						if (!Landed) {
								Vector3 fp = transform.position;
								fp.y -= grav * Time.deltaTime;
								// Landing clamps y to exactly 0 and plays the landing effect and
								// sound once, since Landed keeps this branch from running again.
								if (fp.y <= 0) {
										fp.y = 0;
										Landed = true;
										grav = 0;
										Instantiate (CageFallPFX_prefab, transform.position, Quaternion.Euler (-90, 0, 0));
										AudioSource.PlayClipAtPoint (FallSound, transform.position);
								} else {
										AWE.Fade (ref grav, 5f, 1.0f);
								}
								transform.position = fp;
					
								RotToTarg += 0.75f * Time.deltaTime;
								if (RotToTarg > AWE.PI2) {
										RotToTarg -= AWE.PI2;
								}
								// RotToTarg is an angle wrapped at AWE.PI2; it is offset by
								// AWE.PI05 and scaled by 180/AWE.PI into Euler degrees for the Y
								// axis.
								transform.rotation = Quaternion.Euler (0, (RotToTarg + AWE.PI05) / AWE.PI * 180, 0);
						} else {
								if (Target == null) {
										// scan for the nearest target
										GameObject[] gts;
										// Flying targets count within distance 4; balls get only a
										// range of 1, and are scanned only when no flying target
										// was found.
										float Mindist = 4;
										float dx;
						
										// UFOs or planes
										gts = GameObject.FindGameObjectsWithTag ("FlyingTarg");
										foreach (GameObject gt in gts) {
												Vector3 To = gt.transform.position;
												// Height picks the component: below 0.8 the object
												// is read as A_UFO, above as A_Plane, and one at
												// exactly 0.8 matches neither. RocketCatch 0 means
												// no rocket has claimed it yet.
												if ((To.y < 0.8 && gt.GetComponent<A_UFO> ().RocketCatch == 0) ||
														(To.y > 0.8 && gt.GetComponent<A_Plane> ().RocketCatch == 0)) {
														dx = AWE.FindDistance3D_opt (transform.position, gt.transform.position);
														if ((dx < Mindist)) {
																Mindist = dx;
																Target = gt;
														}
												}
										}

										if (Target == null) {
												if (Mindist > 1) {
														Mindist = 1;
												}
												// balls
												gts = GameObject.FindGameObjectsWithTag ("Ball");
												foreach (GameObject gt in gts) {
														A_Ball ga = gt.GetComponent<A_Ball> ();
														// Only balls above 0.07, off the ground, are
														// eligible.
														if (gt.transform.position.y > 0.07f && ga.RocketCatch == 0) {
																dx = AWE.FindDistance3D_opt (transform.position, gt.transform.position);
																if ((dx < Mindist)) {
																		Mindist = dx;
																		Target = gt;
																}
														}
												}
										}
								}
				
								// A shot needs Reloading to come back to exactly 0 after AWE.Fade,
								// so a kept target is tracked until then.
								AWE.Fade (ref Reloading, 0, 1);
				
								if (Target != null) {
										RotToTarg = AWE.GetAngle2D (transform.position.x, transform.position.z, Target.transform.position.x, Target.transform.position.z);
										transform.rotation = Quaternion.Euler (0, (RotToTarg + AWE.PI05) / AWE.PI * 180, 0);
						
										if (Reloading == 0) {
												if (Target.tag == "Ball") {
														// Setting RocketCatch to 1 makes later scans by any
														// gun skip this target.
														Target.GetComponent<A_Ball> ().RocketCatch = 1;
												} else {
														if (Target.transform.position.y < 0.8) {
																Target.GetComponent<A_UFO> ().RocketCatch = 1;
														} else {
																Target.GetComponent<A_Plane> ().RocketCatch = 1;
														}
												}
								
												GameObject rt = Instantiate (Rocket, transform.position + new Vector3 (0, 0.1f, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
												rt.GetComponent<A_RoketFly> ().target = Target;
								
												GameObject rtp = Instantiate (RocketPFX, transform.position + new Vector3 (0, 0.1f, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
												rtp.GetComponent<A_RocketPFX> ().attachedTo = rt;
								
												// Clearing Target forces a fresh scan next frame;
												// 0.5 is the reload delay.
												Target = null;
												Reloading = 0.5f;
								
												AudioSource.PlayClipAtPoint (Launcher, transform.position, 2.0f);
										}
								} else {
										RotToTarg += 0.75f * Time.deltaTime;
										if (RotToTarg > AWE.PI2) {
												RotToTarg -= AWE.PI2;
										}
										transform.rotation = Quaternion.Euler (0, (RotToTarg + AWE.PI05) / AWE.PI * 180, 0);
								}
						}
				}
		}
}
