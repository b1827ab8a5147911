using UnityEngine;

/// <summary>
/// Follows the attached player with a small offset and destroys itself once that player's Sparta
/// reaches 0.
/// </summary>
public class _A_sparta : MonoBehaviour
{
		public GameObject MeAttachedTo;

		void Update ()
		{
				if (!AWE_trueGlobal.Pause && MeAttachedTo != null) {
						transform.position = MeAttachedTo.transform.position + new Vector3 (0, 0.04f, 0.02f);
						if (MeAttachedTo.GetComponent<A_PlayerAI> ().Sparta == 0) {
								MeAttachedTo = null;
				
								Destroy (this.gameObject);
						}
				}
		}
}
