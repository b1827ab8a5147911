/*
 * Drops a cage at 6 units a second to a rest height of 0.065, where it shakes the camera and
 * spawns its fall effect and sound once. Once grounded it destroys itself after 20 seconds, and
 * each frame it keeps objects of the four tags on their side of its ring.
 */
using System.Collections.Generic;
using UnityEngine;

public class A_Cage : MonoBehaviour {
	public GameObject CageFallPFX_prefab;
	public AudioClip FallSound;
	private static string[] Tags = {"team1", "team2", "FAN1", "FAN2"};
	private List<GameObject> Inside = new List<GameObject>();
	private bool Landed;
	private float TimeToDestr = 20;
	void Update () {
		if (AWE_trueGlobal.Pause == false)
		{
			Vector3 position = transform.position;
			if (position.y > 0.065f)
			{
				position.y -= 6f * Time.deltaTime;
				if (position.y <= 0.065f)
				{
					AWE.CamShakeOnce(10f);
					position.y = 0.065f;
					Instantiate(CageFallPFX_prefab, position, Quaternion.Euler(-90f, 0f, 0f));
					AudioSource.PlayClipAtPoint(FallSound, position);
				}
				transform.position = position;
			}else{
				TimeToDestr -= Time.deltaTime;
				if (TimeToDestr <= 0)
				{
					Destroy(this.gameObject);
				}
				// Those it came down on stay inside its radius, the others stay out.
				float rad = 0.014f * 14;
				foreach (string tag in Tags)
				{
					foreach (GameObject q in GameObject.FindGameObjectsWithTag(tag))
					{
						float distance = AWE.FindDistance2D(new Vector2(position.x, position.z), new Vector2(q.transform.position.x, q.transform.position.z));
						if (!Landed && distance < rad)
						{
							Inside.Add(q);
						}
						float add = rad - distance;
						// A captured object beyond the ring has add < 0 and is pulled in by |add|,
						// and any other object within it is pushed out by add, so both end on the
						// ring: at radius 0.196, a captured one at 0.25 moves 0.054 inward.
						if (Inside.Contains(q) ? add < 0 : add > 0)
						{
							float ang = AWE.GetAngle2D(position.x, position.z, q.transform.position.x, q.transform.position.z);
							q.transform.position += new Vector3(-AWE.RADsin(ang) * add, 0, -AWE.RADcos(ang) * add);
						}
					}
				}
				Landed = true;
			}
		}
	}
}
