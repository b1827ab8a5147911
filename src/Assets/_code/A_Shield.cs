/*
 * Keeps a shield effect slightly above and ahead of its player for 15 seconds of unpaused time,
 * then clears the player's InShield flag and destroys itself.
 */
using UnityEngine;

public class A_Shield : MonoBehaviour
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
						transform.position = MeAttachedTo.transform.position + new Vector3 (0, 0.04f, 0.02f);
						meTimerToDestr += Time.deltaTime;
						if (meTimerToDestr > 15) {
								A_PlayerAI ga = MeAttachedTo.GetComponent<A_PlayerAI> ();
								ga.InShield = false;
				
								MeAttachedTo = null;
				
								Destroy (this.gameObject);
						}
				}
		}
}
