/*
 * Drives a tornado that descends to the ground, sweeps sideways for a while and rises away,
 * pulling nearby players, fans, balls and cows into an orbit around it. Update moves it through
 * three phases keyed on TimeToGoAway, shakes the camera, destroys the area beneath it while low,
 * then calls Twist for every tagged object. The counter index is shared across those Twist calls
 * so each caught object gets its own height and phase in the swirl.
 */
using UnityEngine;

public class A_Tornado : MonoBehaviour
{
		public GameObject Highlight_left;
		public GameObject Highlight_right;
		public float Rotationne;
		public float RotationneSlow;
		private float index;
		private float powLim;
		public float TimeToGoAway;
		public bool Left;

		void Awake ()
		{
				transform.GetChild (1).particleSystem.enableEmission = false;        
				TimeToGoAway = 0;
				Rotationne = 0;
				RotationneSlow = 0;

				// A tornado spawned at positive x is Left and drifts toward negative x, and the
				// reverse.
				Left = transform.position.x > 0;
				if (!Left) {
						Instantiate (Highlight_right, new Vector3 (transform.position.x, 0.1f, transform.position.z), Quaternion.Euler (-90, 0, 0));
				} else {
						Instantiate (Highlight_left, new Vector3 (transform.position.x, 0.1f, transform.position.z), Quaternion.Euler (-90, 0, 0));
				}
		}

		void Twist (GameObject twio, int Type, float centrigo)
		{
				// index grows by 0.91 per object and wraps from above 8 back by 7.5, so caught
				// objects spread over heights from about 0.3 to 1.0.
				index += 0.91f;
				if (index > 8) {
						index -= 7.5f;
				}
		
				float Dist;
				Vector3 Pos = transform.position;
				Dist = AWE.FindDistance2D_opt (new Vector2 (Pos.x, transform.position.z), new Vector3 (twio.transform.position.x, twio.transform.position.z));
				// Scaling by 4 means an object is caught only within 0.5 of the centre.
				Dist *= 4;
				if (Dist < 2) {
						if (Type == 0) {
								A_PlayerAI pa = twio.GetComponent<A_PlayerAI> ();
								pa.fly = 1;
								pa.ExplosionDir = new Vector3 (0, 0, 0);
								pa.BlockedTime = 1.5f;
						} else if (Type == 1) {
								A_Ball pa = twio.GetComponent<A_Ball> ();
								pa.Dir = new Vector3 (0, 0, 0);
						} else if (Type == 2) {
								A_Cow pa = twio.GetComponent<A_Cow> ();
								pa.grav = -3f * Time.deltaTime;
								pa.Landed = false;
						} else if (Type == 3) {
								A_PlayerFAN pa = twio.GetComponent<A_PlayerFAN> ();
								pa.fly = 1;
								pa.ExplosionDir = new Vector3 (0, 0, 0);
								pa.BlockedTime = 1.5f;
						}
				
						Vector3 Po = twio.transform.position;
						// Lim shrinks with distance: at Dist 1.0 it is 0.55, so the object is
						// steered toward its orbit point; at Dist 0.1 or less Lim reaches 1 and
						// the coordinates are faded straight onto the orbit. Both are scaled by
						// powLim.
						float Lim = (2.1f - Dist) * 0.5f;
						if (Lim < 1) {
								Lim *= powLim;
								Vector3 Center = transform.position;
								// Orbit radius grows with the object's current height times
								// centrigo, which is 0.5 for characters and cows and 0.1 for
								// balls.
								Vector3 Destination = new Vector3 (Center.x + AWE.RADsin (RotationneSlow + index * 1.4f) * Po.y * centrigo, index * 0.1f + 0.2f, transform.position.z + AWE.RADcos (RotationneSlow + index * 1.9f) * Po.y * centrigo);
								Vector3 GoTo = twio.transform.position - Destination;
								GoTo.Normalize ();
								Po -= GoTo * Time.deltaTime * Lim;
						} else {
								Lim *= powLim; 
								AWE.Fade (ref Po.y, index * 0.1f + 0.2f, Lim);
								AWE.Fade (ref Po.x, transform.position.x + AWE.RADsin (RotationneSlow + index * 1.4f) * Po.y * centrigo, Lim);
								AWE.Fade (ref Po.z, transform.position.z + AWE.RADcos (RotationneSlow + index * 1.9f) * Po.y * centrigo, Lim);
						}
						twio.transform.position = Po;
				}
		}

		void Update ()
		{
				if (!AWE_trueGlobal.Pause) {
						Vector3 Pos = transform.position;
						if (Left) {
								Pos.x -= 0.1f * Time.deltaTime;
						} else { 
								Pos.x += 0.1f * Time.deltaTime;
						}
						// TimeToGoAway 0 is the descent, which ends only when y is exactly 0 after
						// Fade; it is then set to 1 and counts up to 3.5, giving 2.5 seconds on
						// the ground with the child emission on, after which it rises to 1.1 and
						// is destroyed.
						if (TimeToGoAway == 0) {
								AWE.CamShakeRegular (3f);
								AWE.Fade (ref Pos.y, 0, 0.4f);
								transform.position = Pos;
								if (Pos.y == 0) {
										TimeToGoAway = 1;
										transform.GetChild (1).particleSystem.enableEmission = true;
								}
						} else if (TimeToGoAway < 3.5f) {
								if (Left) {
										Pos.x -= 0.32f * Time.deltaTime;
								} else { 
										Pos.x += 0.32f * Time.deltaTime;
								}
								AWE.CamShakeRegular (4.5f);
								TimeToGoAway += Time.deltaTime;
								transform.position = Pos;
								if (TimeToGoAway >= 3.5f) {
										transform.GetChild (1).particleSystem.enableEmission = false;
								}
						} else {
								AWE.CamShakeRegular (3f);
								AWE.Fade (ref Pos.y, 1.1f, 0.4f);
								transform.position = Pos;
								if (Pos.y >= 1.1f) {
										Destroy (this.gameObject);
								}
						}
			
						if (Pos.y < 0.15f) {
								A_AbilProc.DestructArea (Pos, 0.15f, true);
						}
			
						// powLim is 1 minus height above 0.1, floored at 0.01: 0.99 on the ground,
						// 0.5 at y 0.6, 0 at 1.1, so pull and swirl speed weaken as it rises.
						powLim = Pos.y - 0.1f;
						if (powLim < 0.01f) {
								powLim = 0.01f;
						}
						powLim = 1 - powLim;
			
						Rotationne += Time.deltaTime * 70;
						if (Rotationne > 360) {
								Rotationne -= 360;
						}
						transform.rotation = Quaternion.Euler (0, Rotationne, 0);
			
						RotationneSlow += Time.deltaTime * 4 * powLim;
						if (RotationneSlow > AWE.PI2) {
								RotationneSlow -= AWE.PI2;
						}
			
			
						// Reset each frame so swirl slots are handed out afresh in scan order.
						index = 0;
						GameObject[] gts;
						gts = GameObject.FindGameObjectsWithTag ("team1");
						foreach (GameObject gt in gts) {
								Twist (gt, 0, 0.5f);
						}
						gts = GameObject.FindGameObjectsWithTag ("team2");
						foreach (GameObject gt in gts) {
								Twist (gt, 0, 0.5f);
						}
						gts = GameObject.FindGameObjectsWithTag ("Ball");
						foreach (GameObject gt in gts) {
								Twist (gt, 1, 0.1f);
						}
						gts = GameObject.FindGameObjectsWithTag ("FAN1");
						foreach (GameObject gt in gts) {
								Twist (gt, 3, 0.5f);
						}
						gts = GameObject.FindGameObjectsWithTag ("FAN2");
						foreach (GameObject gt in gts) {
								Twist (gt, 3, 0.5f);
						}
						gts = GameObject.FindGameObjectsWithTag ("Cow");
						foreach (GameObject gt in gts) {
								Twist (gt, 2, 0.5f);
						}
				}
		}
}
