/*
 * Runs a block that grows for 7 unpaused seconds, pushing players, fans and balls out of its
 * radius, then shrinks and destroys itself. AWE.Fade eases its scale from 1 toward 14, and the
 * push radius is 0.014 times the current scale.
 */
using UnityEngine;

public class A_block : MonoBehaviour {
	private float size = 1;
	public float hidingTimer;
	void Start () {
		size = 1;
	}
	void Update () {
		if (AWE_trueGlobal.Pause == false)
		{
			// The timer only advances while unpaused; below 7 the block pushes, after that it
			// shrinks.
			hidingTimer += Time.deltaTime;
			if (hidingTimer < 7)
			{
				if (size != 14)
				{
					AWE.Fade(ref size, 14, 100);
					transform.localScale = new Vector3(size, size, size);
				}
				// The radius follows the scale. At full size 14 it is 0.196, so an object at
				// distance 0.15 gets add = 0.046.
				float rad = 0.014f * size;
				foreach (GameObject q in GameObject.FindGameObjectsWithTag( "team1") )
				{
					// Distance is measured in 3D, but the push moves only x and z and leaves y
					// untouched.
					float distance = AWE.FindDistance3D(transform.position, q.transform.position);
					if (distance < rad)
					{
						float add = rad - distance;
						float ang = AWE.GetAngle2D(transform.position.x, transform.position.z, q.transform.position.x, q.transform.position.z);
						// Shifts the object by the overlap add along the direction of ang, the
						// angle GetAngle2D computes from the block to the object.
						q.transform.position += new Vector3(-AWE.RADsin(ang) * add, 0, -AWE.RADcos(ang) * add);
					}
				}
				foreach (GameObject q in GameObject.FindGameObjectsWithTag( "team2") )
				{
					float distance = AWE.FindDistance3D(transform.position, q.transform.position);
					if (distance < rad)
					{
						float add = rad - distance;
						float ang = AWE.GetAngle2D(transform.position.x, transform.position.z, q.transform.position.x, q.transform.position.z);
						q.transform.position += new Vector3(-AWE.RADsin(ang) * add, 0, -AWE.RADcos(ang) * add);
					}
				}
				foreach (GameObject q in GameObject.FindGameObjectsWithTag( "FAN1") )
				{
					float distance = AWE.FindDistance3D(transform.position, q.transform.position);
					if (distance < rad)
					{
						float add = rad - distance;
						float ang = AWE.GetAngle2D(transform.position.x, transform.position.z, q.transform.position.x, q.transform.position.z);
						q.transform.position += new Vector3(-AWE.RADsin(ang) * add, 0, -AWE.RADcos(ang) * add);
					}
				}
				foreach (GameObject q in GameObject.FindGameObjectsWithTag( "FAN2") )
				{
					float distance = AWE.FindDistance3D(transform.position, q.transform.position);
					if (distance < rad)
					{
						float add = rad - distance;
						float ang = AWE.GetAngle2D(transform.position.x, transform.position.z, q.transform.position.x, q.transform.position.z);
						q.transform.position += new Vector3(-AWE.RADsin(ang) * add, 0, -AWE.RADcos(ang) * add);
					}
				}
				foreach (GameObject q in GameObject.FindGameObjectsWithTag( "Ball") )
				{
					float distance = AWE.FindDistance3D(transform.position, q.transform.position);
					if (distance < rad)
					{
						float add = rad - distance;
						float ang = AWE.GetAngle2D(transform.position.x, transform.position.z, q.transform.position.x, q.transform.position.z);
						q.transform.position += new Vector3(-AWE.RADsin(ang) * add, 0, -AWE.RADcos(ang) * add);
						// Balls are also pushed, and AWE.Flow moves each component of their Dir
						// toward 0.
						AWE.Flow(ref q.GetComponent<A_Ball>().Dir.x, 0, 2, 3);
						AWE.Flow(ref q.GetComponent<A_Ball>().Dir.z, 0, 2, 3);
						AWE.Flow(ref q.GetComponent<A_Ball>().Dir.y, 0, 2, 3);
					}
				}
			}else{
				AWE.Fade(ref size,0,100);
				transform.localScale = new Vector3(size, size, size);
				
				// Destroyed once AWE.Fade brings size to exactly 0.
				if (size == 0)
				{
					Destroy(this.gameObject);
				}
			}
		}
	}
}
