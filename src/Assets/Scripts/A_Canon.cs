using System;
using UnityEngine;

public class A_Canon : MonoBehaviour
{
	public GameObject GuardHighlight;

	public GameObject ballPrefab;

	private static Quaternion Qleft;

	private static Quaternion Qright;

	public AudioClip[] shut = new AudioClip[4];

	public GameObject CageFallPFX_prefab;

	public GameObject DestroyPFX;

	public GameObject DestroyParts;

	public AudioClip FallSound;

	public AudioClip[] DestrSnd = new AudioClip[3];

	private static bool VerticalDivide = true;

	private float TimeToDestr;

	private float reload = 2.5f;

	private float remX;

	private void Awake()
	{
		Vector3 position = base.transform.position;
		position.y = 1.1f;
		base.transform.position = position;
		TimeToDestr = 30f;
	}

	private void OnDisable()
	{
		if (!AWE.isQuitting)
		{
			UnityEngine.Object.Instantiate(DestroyPFX, base.transform.position + new Vector3(0f, -0.03f, 0f), Quaternion.Euler(0f, 0f, 0f));
			UnityEngine.Object.Instantiate(DestroyParts, base.transform.position, base.transform.rotation);
			UnityEngine.Object.Instantiate(DestroyParts, base.transform.position, base.transform.rotation);
			AudioSource.PlayClipAtPoint(DestrSnd[UnityEngine.Random.Range(0, 3)], base.transform.position, 2.5f);
		}
	}

	private void Start()
	{
		Qleft = Quaternion.Euler(270f, 0f, 0f);
		Qright = Quaternion.Euler(270f, 180f, 0f);
		remX = base.transform.position.x;
		GameObject[] array = GameObject.FindGameObjectsWithTag("Gate2");
		foreach (GameObject gameObject in array)
		{
			Vector3 position = gameObject.transform.position;
			VerticalDivide = position.x < 0f;
		}
		if (!VerticalDivide)
		{
			Vector3 position2 = base.transform.position;
			if (position2.x < 0.0)
			{
				base.transform.rotation = Qleft;
			}
			else
			{
				base.transform.rotation = Qright;
			}
			if (base.transform.position.x < 0.0)
			{
				UnityEngine.Object.Instantiate(GuardHighlight, new Vector3(-1.06f, 0.011f, 0f), Quaternion.Euler(-90f, 0f, 180f));
			}
			else
			{
				UnityEngine.Object.Instantiate(GuardHighlight, new Vector3(1.06f, 0.011f, 0f), Quaternion.Euler(-90f, 0f, 0f));
			}
		}
		else
		{
			base.transform.rotation = Qright;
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
					UnityEngine.Object.Destroy(base.gameObject);
				}
			}
			Vector3 position = base.transform.position;
			if (!VerticalDivide)
			{
				Vector3 position2 = base.transform.position;
				if (position2.x < 0.0)
				{
					base.transform.rotation = Qleft;
				}
				else
				{
					base.transform.rotation = Qright;
				}
			}
			if (position.y > 0.065f)
			{
				position.y -= 6f * Time.deltaTime;
				if (position.y <= 0.065f)
				{
					AWE.CamShakeOnce(10f);
					position.y = 0.065f;
					UnityEngine.Object.Instantiate(CageFallPFX_prefab, base.transform.position, Quaternion.Euler(-90f, 0f, 0f));
					AudioSource.PlayClipAtPoint(FallSound, base.transform.position);
				}
				base.transform.position = position;
			}
			else
			{
				reload -= Time.deltaTime;
				if (reload < 0f)
				{
					int num = GameObject.FindGameObjectsWithTag("Ball").Length;
					reload = 5f;
					remX = position.x;
					if (num < 10)
					{
						base.transform.GetChild(1).particleSystem.Play();
						AudioSource.PlayClipAtPoint(shut[UnityEngine.Random.Range(0, 4)], base.transform.position, 1.5f);
						if (!VerticalDivide)
						{
							Vector3 position3 = base.transform.position;
							if (position3.x < 0.0)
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
						GameObject gameObject;
						if (!A_AbilProc.IsMultiplayer)
						{
							gameObject = (UnityEngine.Object.Instantiate(ballPrefab, base.transform.GetChild(1).position, base.transform.rotation) as GameObject);
						}
						else
						{
							gameObject = (UnityEngine.Object.Instantiate(ballPrefab, base.transform.GetChild(1).position + new Vector3(0f, 3f, 0f), base.transform.rotation) as GameObject);
						}
						if (!VerticalDivide)
						{
							Vector3 position4 = base.transform.position;
							if (position4.x < 0.0)
							{
								gameObject.GetComponent<A_Ball>().Dir = new Vector3(2.4f, 0.4f, UnityEngine.Random.Range(-0.3f, 0.3f));
							}
							else
							{
								gameObject.GetComponent<A_Ball>().Dir = new Vector3(-2.4f, 0.4f, UnityEngine.Random.Range(-0.3f, 0.3f));
							}
						}
						else
						{
							gameObject.GetComponent<A_Ball>().Dir = new Vector3(-2.4f, 0.4f, UnityEngine.Random.Range(-0.3f, 0.3f));
						}
					}
				}
				if (remX != position.x)
				{
					AWE.Fade(ref position.x, remX, 0.025f);
					base.transform.position = position;
					if (!VerticalDivide)
					{
						if (base.transform.position.x < 0.0)
						{
							base.transform.GetChild(0).localRotation = Quaternion.Euler(0f, position.x * 760f, 0f);
						}
						else
						{
							base.transform.GetChild(0).localRotation = Quaternion.Euler(0f, (0f - position.x) * 760f, 0f);
						}
					}
					else
					{
						base.transform.GetChild(0).localRotation = Quaternion.Euler(0f, (0f - position.x) * 760f, 0f);
					}
				}
			}
		}
	}
}
