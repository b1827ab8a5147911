/*
 * A cannon drops in from y 1.1 and lands at 0.065 with shake, dust and sound. It then fires balls
 * periodically while fewer than 10 objects tagged "Ball" exist, and destroys itself after 30
 * seconds of unpaused play. Facing and firing direction depend on the static VerticalDivide: when
 * it is false, a cannon left of centre fires toward +x and one right of centre toward -x; when it
 * is true, every cannon fires toward -x. Each shot kicks the cannon 0.07 along x, after which
 * AWE.Fade moves it back to remX while child 0 turns with its x.
 */
using System;
using UnityEngine;

public class A_Canon : MonoBehaviour
{
	public GameObject GuardHighlight;

	public GameObject ballPrefab;

	/// <summary>
	/// Shared facings, set again by every Start.
	/// </summary>
	private static Quaternion Qleft;

	private static Quaternion Qright;

	public AudioClip[] shut = new AudioClip[4];

	public GameObject CageFallPFX_prefab;

	public GameObject DestroyPFX;

	public GameObject DestroyParts;

	public AudioClip FallSound;

	public AudioClip[] DestrSnd = new AudioClip[3];

	/// <summary>
	/// Decided in Start by the sign of the last Gate2 found: true when that gate lies at x below 0.
	/// </summary>
	private static bool VerticalDivide = true;

	private float TimeToDestr;

	/// <summary>
	/// The first shot comes 2.5 seconds after landing, and later ones every 5.
	/// </summary>
	private float reload = 2.5f;

	/// <summary>
	/// The rest x the cannon returns to after a shot's kick.
	/// </summary>
	private float remX;

	private void Awake()
	{
		Vector3 position = transform.position;
		position.y = 1.1f;
		transform.position = position;
		TimeToDestr = 30f;
	}

	/// <summary>
	/// Unity also calls OnDisable when the object is destroyed, so the wreck effects follow the
	/// timed self-destruct; they are skipped while the application quits.
	/// </summary>
	private void OnDisable()
	{
		if (!AWE.isQuitting)
		{
			Instantiate(DestroyPFX, transform.position + new Vector3(0f, -0.03f, 0f), Quaternion.Euler(0f, 0f, 0f));
			Instantiate(DestroyParts, transform.position, transform.rotation);
			Instantiate(DestroyParts, transform.position, transform.rotation);
			// Integer Random.Range excludes the upper bound, so indices 0 to 2 match the three
			// clips.
			AudioSource.PlayClipAtPoint(DestrSnd[UnityEngine.Random.Range(0, 3)], transform.position, 2.5f);
		}
	}

	private void Start()
	{
		Qleft = Quaternion.Euler(270f, 0f, 0f);
		Qright = Quaternion.Euler(270f, 180f, 0f);
		remX = transform.position.x;
		foreach (GameObject gate in GameObject.FindGameObjectsWithTag("Gate2"))
		{
			VerticalDivide = gate.transform.position.x < 0f;
		}
		if (!VerticalDivide)
		{
			if (transform.position.x < 0f)
			{
				transform.rotation = Qleft;
			}
			else
			{
				transform.rotation = Qright;
			}
			if (transform.position.x < 0f)
			{
				// The guard highlight is placed only in the left/right layout, at x -1.06 or 1.06
				// on the cannon's side.
				Instantiate(GuardHighlight, new Vector3(-1.06f, 0.011f, 0f), Quaternion.Euler(-90f, 0f, 180f));
			}
			else
			{
				Instantiate(GuardHighlight, new Vector3(1.06f, 0.011f, 0f), Quaternion.Euler(-90f, 0f, 0f));
			}
		}
		else
		{
			transform.rotation = Qright;
		}
	}

	private void Update()
	{
		if (!AWE_trueGlobal.Pause && AWE_trueGlobal.WinLose == 0)
		{
			if (TimeToDestr > 0f)
			{
				TimeToDestr -= Time.deltaTime;
				if (TimeToDestr <= 0f)
				{
					Destroy(gameObject);
				}
			}
			Vector3 position = transform.position;
			if (!VerticalDivide)
			{
				if (transform.position.x < 0f)
				{
					transform.rotation = Qleft;
				}
				else
				{
					transform.rotation = Qright;
				}
			}
			if (position.y > 0.065f)
			{
				position.y -= 6f * Time.deltaTime;
				if (position.y <= 0.065f)
				{
					AWE.CamShakeOnce(10f);
					position.y = 0.065f;
					Instantiate(CageFallPFX_prefab, transform.position, Quaternion.Euler(-90f, 0f, 0f));
					AudioSource.PlayClipAtPoint(FallSound, transform.position);
				}
				transform.position = position;
			}
			else
			{
				reload -= Time.deltaTime;
				if (reload < 0f)
				{
					// Reload restarts at 5 even when 10 or more balls exist, so the next attempt
					// waits another 5 seconds.
					int ballCount = GameObject.FindGameObjectsWithTag("Ball").Length;
					reload = 5f;
					remX = position.x;
					if (ballCount < 10)
					{
						transform.GetChild(1).particleSystem.Play();
						AudioSource.PlayClipAtPoint(shut[UnityEngine.Random.Range(0, 4)], transform.position, 1.5f);
						if (!VerticalDivide)
						{
							if (transform.position.x < 0f)
							{
								position.x -= 0.07f;
							}
							else
							{
								position.x += 0.07f;
							}
						}
						else
						{
							position.x += 0.07f;
						}
						GameObject ball;
						if (!A_AbilProc.IsMultiplayer)
						{
							ball = Instantiate(ballPrefab, transform.GetChild(1).position, transform.rotation) as GameObject;
						}
						else
						{
							// In multiplayer the ball spawns 3 units higher.
							ball = Instantiate(ballPrefab, transform.GetChild(1).position + new Vector3(0f, 3f, 0f), transform.rotation) as GameObject;
						}
						if (!VerticalDivide)
						{
							if (transform.position.x < 0f)
							{
								// Horizontal speed is 2.4 away from the cannon, with 0.4 upward
								// and a random sideways drift within ±0.3.
								ball.GetComponent<A_Ball>().Dir = new Vector3(2.4f, 0.4f, UnityEngine.Random.Range(-0.3f, 0.3f));
							}
							else
							{
								ball.GetComponent<A_Ball>().Dir = new Vector3(-2.4f, 0.4f, UnityEngine.Random.Range(-0.3f, 0.3f));
							}
						}
						else
						{
							ball.GetComponent<A_Ball>().Dir = new Vector3(-2.4f, 0.4f, UnityEngine.Random.Range(-0.3f, 0.3f));
						}
					}
				}
				if (remX != position.x)
				{
					AWE.Fade(ref position.x, remX, 0.025f);
					transform.position = position;
					if (!VerticalDivide)
					{
						if (transform.position.x < 0f)
						{
							// Child 0 turns 760 degrees per unit of x, so the 0.07 kick and its
							// return rotate it by about 53 degrees.
							transform.GetChild(0).localRotation = Quaternion.Euler(0f, position.x * 760f, 0f);
						}
						else
						{
							transform.GetChild(0).localRotation = Quaternion.Euler(0f, -position.x * 760f, 0f);
						}
					}
					else
					{
						transform.GetChild(0).localRotation = Quaternion.Euler(0f, -position.x * 760f, 0f);
					}
				}
			}
		}
	}
}
