/*
 * A cow falls from y 1.1 with grav passed to AWE.Fade toward 4, and lands at 0.0684 with shake,
 * dust and a moo. It then walks along x away from its spawn side. Past |x| 1.67 it walks along +z
 * and is destroyed beyond z 1.4. While walking it pushes players and fans through A_AbilProc,
 * destroys objects in a small area and sometimes punches nearby balls. Burning speeds up its
 * walking and legs, and sets fire to punched balls.
 */
using System;
using UnityEngine;

public class A_Cow : MonoBehaviour
{
	private float legsMoving;

	public GameObject CageFallPFX_prefab;

	public AudioClip FallSound;

	/// <summary>
	/// True when the cow spawns at x of 0 or less, so it walks toward +x.
	/// </summary>
	private bool Right;

	public bool Landed;

	/// <summary>
	/// Random tilt factor from -200 to 199. Tilt is (y - 0.0684) * rando degrees, so it is zero at
	/// standing height; the leg bob adds sway, e.g. a 0.027 bob at 200 gives 5.4 degrees.
	/// </summary>
	private int rando;

	public float Burning;

	public ParticleSystem MyFire;

	public ParticleSystem MyFirePrefab;

	public AudioClip[] Moo = new AudioClip[4];

	public float grav = 4f;

	private void Awake()
	{
		rando = UnityEngine.Random.Range(-200, 200);
		Burning = 0f;
		Vector3 position = transform.position;
		position.y = 1.1f;
		grav = 4f;
		transform.position = position;
		if (!(position.x > 0f))
		{
			Right = true;
		}
	}

	private void OnDisable()
	{
		Burning = -0.1f;
		if (MyFire != null)
		{
			MyFire.enableEmission = false;
		}
	}

	private void Update()
	{
		if (!AWE_trueGlobal.BeginMatch || AWE_trueGlobal.Pause)
		{
			return;
		}
		if (Burning > 0f)
		{
			if (MyFire == null)
			{
				MyFire = Instantiate(MyFirePrefab, transform.position, transform.localRotation) as ParticleSystem;
			}
			else if (!MyFire.enableEmission)
			{
				MyFire.enableEmission = true;
			}
			Burning -= Time.deltaTime;
			MyFire.transform.position = transform.position + new Vector3(UnityEngine.Random.Range(-0.05f, 0.05f), UnityEngine.Random.Range(-0.05f, 0.05f), 0.01f);
			if (Burning <= 0f)
			{
				MyFire.enableEmission = false;
			}
		}
		if (Burning < 0f)
		{
			Burning = 0f;
			if (MyFire != null)
			{
				MyFire.enableEmission = false;
			}
		}
		Vector3 position = transform.position;
		// The leg phase advances 6 per second, or 10.5 while burning.
		legsMoving += 6f * Time.deltaTime;
		if (Burning > 0f)
		{
			legsMoving += 4.5f * Time.deltaTime;
		}
		float legAngle = Mathf.Abs(AWE.RADcos(legsMoving) * 90f);
		if (Right)
		{
			transform.rotation = Quaternion.Euler(15f, 180f, (position.y - 0.0684f) * (float)rando);
		}
		else
		{
			transform.rotation = Quaternion.Euler(-15f, 0f, (position.y - 0.0684f) * (float)rando);
		}
		transform.GetChild(1).localRotation = Quaternion.Euler(0f, 0f, legAngle);
		transform.GetChild(2).localRotation = Quaternion.Euler(0f, 0f, -legAngle);
		if (!Landed)
		{
			AWE.Fade(ref grav, 4f, 3f);
			position.y -= grav * Time.deltaTime;
			if (position.y <= 0.0684f)
			{
				AWE.CamShakeOnce(10f);
				Landed = true;
				grav = 0f;
				// The dust effect is placed at y 0 before the cow is set to its standing height.
				position.y = 0f;
				Instantiate(CageFallPFX_prefab, position, Quaternion.Euler(-90f, 0f, 0f));
				position.y = 0.0684f;
				AudioSource.PlayClipAtPoint(FallSound, transform.position, 0.4f);
				AudioSource.PlayClipAtPoint(Moo[UnityEngine.Random.Range(0, 4)], transform.position);
			}
			transform.position = position;
		}
		else
		{
			// Walking speed along x is 0.5 per second, or 0.9 while burning; past the edge, speed
			// along z is 0.4, or 0.7 while burning.
			if (Mathf.Abs(position.x) >= 1.67)
			{
				position.z += 0.4f * Time.deltaTime;
				if (position.z > 1.4)
				{
					Destroy(gameObject);
				}
				if (Burning > 0f)
				{
					position.z += 0.3f * Time.deltaTime;
				}
				if (Right)
				{
					position.x += 0.05f * Time.deltaTime;
				}
				else
				{
					position.x -= 0.05f * Time.deltaTime;
				}
			}
			else if (Right)
			{
				position.x += 0.5f * Time.deltaTime;
				if (Burning > 0f)
				{
					position.x += 0.4f * Time.deltaTime;
				}
			}
			else
			{
				position.x -= 0.5f * Time.deltaTime;
				if (Burning > 0f)
				{
					position.x -= 0.4f * Time.deltaTime;
				}
			}
			A_AbilProc.Sumo(position, 0.14f, 550f, "team1");
			A_AbilProc.Sumo(position, 0.14f, 550f, "team2");
			A_AbilProc.SumoFAN(position, 0.14f, 550f, "FAN1");
			A_AbilProc.SumoFAN(position, 0.14f, 550f, "FAN2");
			A_AbilProc.DestructArea(position, 0.04f, evenTurret: true);
			// Only values 8 and 9 pass, so about 2 frames in 10 check balls.
			if (UnityEngine.Random.Range(0, 10) > 7)
			{
				foreach (GameObject ball in GameObject.FindGameObjectsWithTag("Ball"))
				{
					// Only balls whose HitMeTimer has run out, lying below 0.1 and within 0.06 in
					// x and 0.08 in z, are punched 0.5 toward the walking direction and marked
					// ByCow.
					if (ball.GetComponent<A_Ball>().HitMeTimer != 0f)
					{
						continue;
					}
					if (!(ball.transform.position.y < 0.1f))
					{
						continue;
					}
					if (!(Mathf.Abs(transform.position.x - ball.transform.position.x) < 0.06f))
					{
						continue;
					}
					if (!(Mathf.Abs(transform.position.z - ball.transform.position.z) < 0.08f))
					{
						continue;
					}
					if (Right)
					{
						A_PlayerAI.Punch(ball, new Vector3(ball.transform.position.x + 0.5f, 0f, ball.transform.position.z), 1.1f, 0f, 1.2f);
						ball.GetComponent<A_Ball>().ByCow = true;
					}
					else
					{
						A_PlayerAI.Punch(ball, new Vector3(ball.transform.position.x - 0.5f, 0f, ball.transform.position.z), 1.1f, 0f, 1.2f);
						ball.GetComponent<A_Ball>().ByCow = true;
					}
					if (Burning > 0f)
					{
						ball.GetComponent<A_Ball>().Burning = 0.15f;
					}
				}
			}
			// The body lifts 0.0003 per degree of leg angle, e.g. 0.027 at 90 degrees.
			position.y = 0.0684f + Mathf.Abs(legAngle) * 0.0003f;
			transform.position = position;
		}
	}
}
