/*
 * Keeps a rocket's particle effect on the object in attachedTo, copying its position every frame.
 */
using UnityEngine;

public class A_RocketPFX : MonoBehaviour
{
		public GameObject attachedTo;

		void Awake ()
		{
				if (attachedTo != null) {
						transform.position = attachedTo.transform.position;
				}
		}

		void Update ()
		{
				if (attachedTo != null) {
						transform.position = attachedTo.transform.position;
				}
		}
}
