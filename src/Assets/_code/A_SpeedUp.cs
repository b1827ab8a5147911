/*
 * Adds 0.3 to the attached player's SpeedInCalc every unpaused frame while riding along with it;
 * after 10 seconds emission stops, and once the last particle is gone InSpeed is cleared and the
 * effect destroyed.
 */
using UnityEngine;

public class A_SpeedUp : MonoBehaviour
{
		public GameObject MeAttachedTo;
		private float meTimerToDestr;

		void Start ()
		{
				meTimerToDestr = 0;
		}

		void Update ()
		{
				if (!AWE_trueGlobal.Pause) {
						transform.position = MeAttachedTo.transform.position + new Vector3 (0, 0.02f, 0.01f);
						A_PlayerAI ga = MeAttachedTo.GetComponent<A_PlayerAI> ();
						ga.SpeedInCalc += 0.3f;
						meTimerToDestr += Time.deltaTime;
						if (meTimerToDestr > 10) {
								particleSystem.enableEmission = false;
								if (particleSystem != null && particleSystem.particleCount == 0) {
										ga.InSpeed = false;
					
										MeAttachedTo = null;
					
										Destroy (this.gameObject);
								}
						}
				}
		}
}
