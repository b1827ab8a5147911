/*
 * A timed slowing patch that plays the Put clip on spawn and rises toward height 0 for its first 6
 * unpaused seconds, then sinks back to -0.010 and destroys itself. While active, it lowers
 * SpeedInCalc every frame on team1, team2, FAN1 and FAN2 objects inside its square, and it draws
 * the Ball's Dir toward zero. Zcoord holds the height and is copied to the transform's y at the
 * end of each Update.
 */
using UnityEngine;

public class A_Glue : MonoBehaviour
{
	public AudioClip Put;
	
	public float hidingTimer = 0f;
	private float Zcoord=-0.010f;
	
	void Start () {
		AudioSource.PlayClipAtPoint(Put,transform.position,1.2f);
		Zcoord=-0.010f;
		transform.position=new Vector3(transform.position.x,Zcoord,transform.position.z);
	}
	
	void Update () {
		if (AWE_trueGlobal.Pause) return;
		
		hidingTimer+=Time.deltaTime;
		if (hidingTimer<6f) 
			{
			AWE.Fade(ref Zcoord,0,0.02f);
			
			// The square is open: x and z must each be within 0.13 of this object, and y must be
			// below 0.1.
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("team1"))
				if (enemy.transform.position.x>this.transform.position.x-0.13f)
				if (enemy.transform.position.x<this.transform.position.x+0.13f)
				if (enemy.transform.position.z>this.transform.position.z-0.13f)
				if (enemy.transform.position.z<this.transform.position.z+0.13f) 
					if (enemy.transform.position.y<0.1f)
						{
						A_PlayerAI ONE=enemy.GetComponent<A_PlayerAI>();
						// This runs every frame the object stays inside, so speed keeps dropping
						// until it hits the 0.05 floor; for example, 0.2 becomes -0.1 and is
						// clamped to 0.05.
						ONE.SpeedInCalc-=0.3f;
						if (ONE.SpeedInCalc<0.05f) ONE.SpeedInCalc=0.05f;
						}
			
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("team2"))
				if (enemy.transform.position.x>this.transform.position.x-0.13f)
				if (enemy.transform.position.x<this.transform.position.x+0.13f)
				if (enemy.transform.position.z>this.transform.position.z-0.13f)
				if (enemy.transform.position.z<this.transform.position.z+0.13f) 
					if (enemy.transform.position.y<0.1f)
						{
						A_PlayerAI ONE=enemy.GetComponent<A_PlayerAI>();
						ONE.SpeedInCalc-=0.3f;
						if (ONE.SpeedInCalc<0.05f) ONE.SpeedInCalc=0.05f;
						}
			
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("FAN1"))
				if (enemy.transform.position.x>this.transform.position.x-0.13f)
				if (enemy.transform.position.x<this.transform.position.x+0.13f)
				if (enemy.transform.position.z>this.transform.position.z-0.13f)
				if (enemy.transform.position.z<this.transform.position.z+0.13f) 
					if (enemy.transform.position.y<0.1f)
						{
						A_PlayerFAN ONE=enemy.GetComponent<A_PlayerFAN>();
						ONE.SpeedInCalc-=0.3f;
						if (ONE.SpeedInCalc<0.05f) ONE.SpeedInCalc=0.05f;
						}
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("FAN2"))
				if (enemy.transform.position.x>this.transform.position.x-0.13f)
				if (enemy.transform.position.x<this.transform.position.x+0.13f)
				if (enemy.transform.position.z>this.transform.position.z-0.13f)
				if (enemy.transform.position.z<this.transform.position.z+0.13f) 
					if (enemy.transform.position.y<0.1f)
						{
						A_PlayerFAN ONE=enemy.GetComponent<A_PlayerFAN>();
						ONE.SpeedInCalc-=0.3f;
						if (ONE.SpeedInCalc<0.05f) ONE.SpeedInCalc=0.05f;
						}			
			
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Ball"))
				if (enemy.transform.position.x>this.transform.position.x-0.13f)
				if (enemy.transform.position.x<this.transform.position.x+0.13f)
				if (enemy.transform.position.z>this.transform.position.z-0.13f)
				if (enemy.transform.position.z<this.transform.position.z+0.13f) 
					if (enemy.transform.position.y<0.03f)
						{
						// The ball only counts while it is lower than 0.03, a tighter limit than
						// the 0.1 used for players. Each Dir component is flowed toward 0 with the
						// same parameters.
						AWE.Flow(ref enemy.GetComponent<A_Ball>().Dir.x,0,4,5);
						AWE.Flow(ref enemy.GetComponent<A_Ball>().Dir.z,0,4,5);
						AWE.Flow(ref enemy.GetComponent<A_Ball>().Dir.y,0,4,5);
						}

			} else 
			{
			AWE.Fade(ref Zcoord,-0.010f,0.005f);
			// The target -0.010 is the starting height, so the patch returns to where it began;
			// destruction needs Fade to reach that value exactly.
			if (Zcoord==-0.010f) Destroy(this.gameObject);
			}
		transform.position=new Vector3(transform.position.x,Zcoord,transform.position.z);
	}
}
