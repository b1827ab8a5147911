/*
 * A timed ground hazard. For its first 6 unpaused seconds it rises toward height 0, and each frame
 * it sets Burning to 2 on every team1, team2, FAN1, FAN2, Ball and Cow object standing over its
 * footprint. After that it sinks toward -0.12 and destroys itself once it reaches that height.
 * Zcoord holds the height and is written to the transform's y at the end of every Update, so Start
 * and each branch only change Zcoord.
 */
using UnityEngine;

public class A_Firewall : MonoBehaviour
{
	public float hidingTimer = 0f;
	/// <summary>
	/// Despite its name this is the vertical position; it starts just below ground at -0.010.
	/// </summary>
	private float Zcoord=-0.010f;
	
	void Start () {
		Zcoord=-0.010f;
		transform.position=new Vector3(transform.position.x,Zcoord,transform.position.z);
	}
	
	void Update () {
		// While paused the timer stops and nothing burns, so the 6-second life counts only
		// unpaused time.
		if (AWE_trueGlobal.Pause) return;
		
		hidingTimer+=Time.deltaTime;
		if (hidingTimer<6f) 
			{
			AWE.Fade(ref Zcoord,0,0.02f);
			
			// The footprint is an open box: x within 0.06 and z within 0.235 of this object, and y
			// below 0.2. With the firewall at x=1.0, an object at x=1.05 is caught but one at
			// exactly 1.06 is not.
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("team1"))
				if (enemy.transform.position.x>this.transform.position.x-0.06f)
				if (enemy.transform.position.x<this.transform.position.x+0.06f)
				if (enemy.transform.position.z>this.transform.position.z-0.235f)
				if (enemy.transform.position.z<this.transform.position.z+0.235f) 
					if (enemy.transform.position.y<0.2f)
						{
						enemy.GetComponent<A_PlayerAI>().Burning=2;
						}
			
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("team2"))
				if (enemy.transform.position.x>this.transform.position.x-0.06f)
				if (enemy.transform.position.x<this.transform.position.x+0.06f)
				if (enemy.transform.position.z>this.transform.position.z-0.235f)
				if (enemy.transform.position.z<this.transform.position.z+0.235f) 
					if (enemy.transform.position.y<0.2f)
						{
						enemy.GetComponent<A_PlayerAI>().Burning=2;
						}
			
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("FAN1"))
				if (enemy.transform.position.x>this.transform.position.x-0.06f)
				if (enemy.transform.position.x<this.transform.position.x+0.06f)
				if (enemy.transform.position.z>this.transform.position.z-0.235f)
				if (enemy.transform.position.z<this.transform.position.z+0.235f) 
					if (enemy.transform.position.y<0.2f)
						{
						enemy.GetComponent<A_PlayerFAN>().Burning=2;
						}
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("FAN2"))
				if (enemy.transform.position.x>this.transform.position.x-0.06f)
				if (enemy.transform.position.x<this.transform.position.x+0.06f)
				if (enemy.transform.position.z>this.transform.position.z-0.235f)
				if (enemy.transform.position.z<this.transform.position.z+0.235f) 
					if (enemy.transform.position.y<0.2f)
						{
						enemy.GetComponent<A_PlayerFAN>().Burning=2;
						}			
			
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Ball"))
				if (enemy.transform.position.x>this.transform.position.x-0.06f)
				if (enemy.transform.position.x<this.transform.position.x+0.06f)
				if (enemy.transform.position.z>this.transform.position.z-0.235f)
				if (enemy.transform.position.z<this.transform.position.z+0.235f) 
					if (enemy.transform.position.y<0.2f)
						{
						enemy.GetComponent<A_Ball>().Burning=2;
						}
			
			// Cows use a higher height limit, 0.3 instead of 0.2; the x and z box is the same as
			// for the other tags.
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Cow"))
				if (enemy.transform.position.x>this.transform.position.x-0.06f)
				if (enemy.transform.position.x<this.transform.position.x+0.06f)
				if (enemy.transform.position.z>this.transform.position.z-0.235f)
				if (enemy.transform.position.z<this.transform.position.z+0.235f) 
					if (enemy.transform.position.y<0.3f)
						{
							enemy.GetComponent<A_Cow>().Burning=2;
						}
			} else 
			{
			AWE.Fade(ref Zcoord,-0.12f,0.15f);
			// Destruction needs Zcoord to equal -0.12 exactly, so it relies on Fade landing on the
			// target value.
			if (Zcoord==-0.12f) Destroy(this.gameObject);
			}
		transform.position=new Vector3(transform.position.x,Zcoord,transform.position.z);
	}
}
