/*
 * Plays the impact clip and a camera shake, then sinks 0.02 per second until it is removed below y
 * -0.0763.
 */
using UnityEngine;

public class A_carter : MonoBehaviour {
	public AudioClip meteorBeng;
	void Start ()
	{
		AudioSource.PlayClipAtPoint(meteorBeng,transform.position);
		AWE.CamShakeOnce(20);
	}
	
	void Update () {
		Vector3 pos = transform.position;
		
		pos.y -= Time.deltaTime * 0.02f;
		
		transform.position = pos;

		if (pos.y <= -0.0763f)
		{
			DestroyImmediate(this.gameObject);
		}
	}
}
