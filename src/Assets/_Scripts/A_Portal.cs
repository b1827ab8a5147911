/*
 * An entry portal that keeps clear of the x centre line, spawns its exit at the mirrored x, and
 * stops emitting after 3 seconds.
 */
using UnityEngine;

public class A_Portal : MonoBehaviour {
	public GameObject OutPortalPrefab;
	private float timeDestr;
	public Vector2 FromTo;
	void Awake () {
		float PosX = transform.position.x;
		// An x within 0.125 of zero snaps to ±0.125; exactly zero goes to -0.125.
		if(Mathf.Abs(PosX)<0.125f)
		{
			if(PosX<0.125 && PosX>0)
			{
				PosX=0.125f;
			}
			else
			{
				PosX=-0.125f;
			}
		}
		transform.position=new Vector3(PosX,transform.position.y,transform.position.z);
		Vector3 PosOut = transform.position;
		PosOut.x=-PosOut.x;
		FromTo.x=PosOut.x;
		FromTo.y=PosOut.z;
		timeDestr=3f;
		Instantiate (OutPortalPrefab, PosOut, Quaternion.Euler(-90f,0,0));
	}

	void Start () {
	
	}
	

	void Update () {
		if (!AWE_trueGlobal.Pause) {
			if(timeDestr>0)
			{
				timeDestr-=Time.deltaTime;
				if(timeDestr<=0)
				{
					timeDestr=0;
					particleSystem.enableEmission=false;
				}
			}
		}
	}
}
