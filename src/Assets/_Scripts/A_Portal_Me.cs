/*
 * Teleports this object when it is low and over a Portal-tagged entry. It keeps its offset from
 * the entry centre, adds the exit point stored in FromTo, spawns effects at both ends, then
 * ignores portals for half a second.
 */
using UnityEngine;

public class A_Portal_Me : MonoBehaviour {
	public GameObject portIN;
	public GameObject portOUT;
	private float portalFreez;

	void Start () {
	
	}
	
	void Update () {


		if (portalFreez <= 0) {
			foreach (GameObject objpos in GameObject.FindGameObjectsWithTag ("Portal")) {
				Vector2 PosDist;
				if (transform.position.y < 0.1f) {
					if (Mathf.Abs (transform.position.x - objpos.transform.position.x) < 0.1f)
					{
						if(Mathf.Abs (transform.position.z - objpos.transform.position.z) < 0.1f)
						{
							Instantiate(portIN,transform.position,Quaternion.Euler(0,0,0));
							PosDist.x = transform.position.x - objpos.transform.position.x;
							PosDist.y = transform.position.z - objpos.transform.position.z;
							PosDist += objpos.GetComponent<A_Portal> ().FromTo;					
							transform.position = new Vector3 (PosDist.x, transform.position.y, PosDist.y);		
							Instantiate(portOUT,transform.position,Quaternion.Euler(0,0,0));
							// Consecutive ball teleports raise the achievement counter; any other
							// object resets it.
							if(tag=="Ball")
							{
								AWE_trueGlobal.Ach_PortalBallOnly++;
							}
							else
							{
								AWE_trueGlobal.Ach_PortalBallOnly=0;
							}
							// The cooldown stops the object from being caught again at once.
							portalFreez=0.5f;
						}
					}
				}
			}
		} else if (portalFreez > 0) {
			portalFreez-=Time.deltaTime;
		}
	}
}
