/*
 * Flies a rocket straight at its target at 7 units per second, applies the hit once close enough
 * and destroys itself; a lost target also destroys it.
 */
using UnityEngine;

public class A_RoketFly : MonoBehaviour
{
		private float ShootFromX;
		public GameObject target;
		public GameObject AmilitaryFire;
		public GameObject DestroyFog;
		public GameObject DestroyParts;
		public AudioClip[] DestrSnd = new AudioClip[2];

		void Awake ()
		{
				// The launch x is kept so a hit ball is knocked away from the side the rocket came
				// from, not from where it ends up.
				ShootFromX = transform.position.x;
		}

		void Update ()
		{
				if (!AWE_trueGlobal.Pause) {
						if (target == null) {
								Destroy (this.gameObject);
						} else {
								Vector3 Dir = target.transform.position - transform.position;
								if (target.tag == "Ball") {
										// A ball counts as hit only within 0.1 on every axis; it
										// is set burning and thrown toward positive x when
										// launched from negative x, otherwise toward negative x,
										// with a short HitMeTimer.
										if (Mathf.Abs (Dir.x) < 0.1f && Mathf.Abs (Dir.y) < 0.1f && Mathf.Abs (Dir.z) < 0.1f) {
												target.GetComponent<A_Ball> ().Burning = 1;
												if (ShootFromX < 0) {
														target.GetComponent<A_Ball> ().Dir = new Vector3 (UnityEngine.Random.Range (0.7f, 1.0f), UnityEngine.Random.Range (0.4f, 0.5f), UnityEngine.Random.Range (-0.3f, 0.3f));
												} else {
														target.GetComponent<A_Ball> ().Dir = new Vector3 (UnityEngine.Random.Range (-0.7f, -1.0f), UnityEngine.Random.Range (0.4f, 0.5f), UnityEngine.Random.Range (-0.3f, 0.3f));
												}
												target.GetComponent<A_Ball> ().HitMeTimer = 0.45f;
												target.GetComponent<A_Ball> ().ByCow = false;
										
												Instantiate (DestroyFog, target.transform.position, transform.rotation);
												AudioSource.PlayClipAtPoint (DestrSnd [UnityEngine.Random.Range (0, 2)], transform.position, 2.5f);
												Destroy (this.gameObject);
										}
								} else {
										// Flying targets are hit on height alone, within 0.15,
										// whatever the horizontal gap; as in the launcher, below
										// 0.8 means A_UFO and above means A_Plane.
										if (Mathf.Abs (Dir.y) < 0.15f) {
												if (target.transform.position.y < 0.8) {
														target.GetComponent<A_UFO> ().TimeToGoAway = 10;
														GameObject ws = Instantiate (AmilitaryFire, transform.position, transform.rotation) as GameObject;
														ws.GetComponent<A_MilitaryFireing> ().Attach = target;
												} else {
														target.GetComponent<A_Plane> ().BombsDroped = 5;
														GameObject ws = Instantiate (AmilitaryFire, transform.position, transform.rotation) as GameObject;
														ws.GetComponent<A_MilitaryFireing> ().Attach = target;
												}
										
												Instantiate (DestroyFog, target.transform.position, transform.rotation);
												Instantiate (DestroyParts, target.transform.position, transform.rotation);
												AudioSource.PlayClipAtPoint (DestrSnd [UnityEngine.Random.Range (0, 2)], transform.position, 2.5f);
												Destroy (this.gameObject);
										}
								}
								// Normalizing makes the step length independent of distance.
								Dir.Normalize ();
								transform.position += Dir * Time.deltaTime * 7;
						}
				}
		}
}
