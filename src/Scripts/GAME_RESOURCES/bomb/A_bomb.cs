/*
 * Runs a bomb that flies on a fixed x-z heading under gravity of 3 units per second squared. When
 * it crosses y 0 it calls A_AbilProc's explosion and area destruction at ground level, then
 * removes itself so they run once.
 */
using UnityEngine;

public class A_bomb : MonoBehaviour {
	
	Vector3 movement = new Vector3(0.848f, -0.1f, -0.5299f)*1;
	void Start () {
		// Start overrides the initial y speed of -0.1 with -0.5.
		movement.y = -0.5f;
	}
	
	void Update () {
		if (AWE_trueGlobal.Pause == false)
		{
			Vector3 pos = transform.position;
			
			pos += movement * Time.deltaTime;
			
			transform.position = pos;
			movement.y -= Time.deltaTime * 3;
			
			
			if (pos.y < 0)
			{	
				Vector3 bp = new Vector3(pos.x, 0.002f, pos.z);
				
				A_AbilProc.Explosion (bp, 0.35f, 40, false, 1);
				A_AbilProc.DestructArea (bp, 0.12f, false);
				DestroyImmediate(this.gameObject);
			}
		}
	}
}
