/*
 * Slides the gate's z position toward the public Target each frame through AWE.Flow. It plays the
 * drrr clip whenever the gate has moved more than 0.04 since the last clip. In game mode 3, Awake
 * first moves the gate to a fixed spot.
 */
using UnityEngine;

public class A_Gates : MonoBehaviour
{

	private float CrdZ;
	private float delta;
	public AudioClip drrr;
	public float Target;
	private Transform My;
	
	void Awake () {
		My=transform;
		if (AWE_trueGlobal.GameModeType==3) 
			{
			if (this.tag=="Gate2")
				{
				this.transform.position=new Vector3(-1.674581f,0,-0.5f);
				this.transform.rotation=Quaternion.Euler(270,0,0);
				} else
				{
				this.transform.position=new Vector3(-1.674581f,0,0.5f);
				}
			
			}
		CrdZ=transform.position.z;
		delta=0;
		Target=this.transform.position.z;
	}
	
	void Update () {
		Vector3 P=My.position;
		
		AWE.Flow(ref P.z,Target,1,2);
		
		My.position=P;

		delta=Mathf.Abs(CrdZ-transform.position.z);
			
		// For example, moving from CrdZ 0 toward Target 0.1, the clip plays once z passes 0.04,
		// and the distance is then measured again from that point.
		if (delta>0.04f) 
			{
			AudioSource.PlayClipAtPoint(drrr,transform.position,1);
			CrdZ=transform.position.z;
			delta=0;
			}
	}
}
