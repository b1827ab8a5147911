using System;
using UnityEngine;

public class A_Ball : MonoBehaviour
{
	public Vector3 Dir = Vector3.zero;

	public float HitMeTimer = 0.5f;

	private float rotedOn;

	public static float AccCoordX;

	public static float AccCoordY;

	public static int AccBCount;

	public Vector3 recivePosMultiplayer;

	public bool ByCow;

	public float RocketCatch;

	public int InGatesTouch;

	public GameObject team1_AttackMe1;

	public GameObject team2_AttackMe1;

	public AudioClip NewBallInGame;

	public AudioClip GOAL_Sound;

	public bool mainBall;

	public GameObject FakeBallPrefab;

	private int FakeBallCreatedFromThis;

	public float Burning;

	public ParticleSystem MyFire;

	public ParticleSystem MyFirePrefab;

	public float team1_AttackMe1_dst = 500f;

	public float team2_AttackMe1_dst = 500f;

	private static GameObject gates1;

	private static GameObject gates2;

	private static GameObject[] team1;

	private static GameObject[] team2;

	private void Awake()
	{
		recivePosMultiplayer = base.transform.position;
		gates1 = GameObject.FindGameObjectWithTag("Gate1");
		gates2 = GameObject.FindGameObjectWithTag("Gate2");
		team1 = GameObject.FindGameObjectsWithTag("team1");
		team2 = GameObject.FindGameObjectsWithTag("team2");
	}

	private void Start()
	{
		Burning = 0f;
	}

	private void OnDestroy()
	{
		Burning = -0.1f;
		if (MyFire != null)
		{
			UnityEngine.Object.Destroy(MyFire.gameObject);
		}
	}

	private void Update()
	{
		if (AWE_trueGlobal.WinLose != 0)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		HitMeTimer -= Time.deltaTime;
		if (HitMeTimer < 0f)
		{
			HitMeTimer = 0f;
		}
		Vector3 position = base.transform.position;
		bool flag = false;
		if (AWE_trueGlobal.BeginMatch && !AWE_trueGlobal.Pause)
		{
			InGatesTouch = 0;
			AWE.Fade(ref RocketCatch, 0f, 1f);
			if (Burning > 0f)
			{
				if (MyFire == null)
				{
					MyFire = UnityEngine.Object.Instantiate(MyFirePrefab, base.transform.position, base.transform.localRotation) as ParticleSystem;
				}
				else if (!MyFire.enableEmission)
				{
					MyFire.enableEmission = true;
				}
				Burning -= Time.deltaTime;
				MyFire.transform.position = base.transform.position;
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
			bool flag2 = true;
			Dir.y -= Time.deltaTime;
			position.y += Dir.y * Time.deltaTime;
			if (position.y < 0.0235f)
			{
				AWE.Flow(ref Dir.x, 0f, 3, 4);
				AWE.Flow(ref Dir.z, 0f, 3, 4);
				Dir.y = (0f - Dir.y) * 0.4f;
				position.y = 0.0235f;
			}
			position.x += Dir.x * Time.deltaTime;
			if (position.x > -1.63f && position.x < 1.63f && position.z > -1.05f && position.z < 1.05f)
			{
				flag = true;
			}
			if (Mathf.Abs(gates1.transform.position.x - position.x) < 0.05f && Mathf.Abs(gates1.transform.position.z - position.z) < 0.12f)
			{
				flag = true;
				InGatesTouch = 1;
			}
			if (Mathf.Abs(gates2.transform.position.x - position.x) < 0.05f && Mathf.Abs(gates2.transform.position.z - position.z) < 0.12f)
			{
				flag = true;
				InGatesTouch = 2;
			}
			if (!flag)
			{
				position.x -= Dir.x * Time.deltaTime;
				AWE.Flow(ref Dir.z, 0f, 4, 5);
				AWE.Flow(ref Dir.x, 0f, 2, 3);
			}
			else
			{
				flag2 = false;
			}
			position.z += Dir.z * Time.deltaTime;
			flag = false;
			if (position.x > -1.63f && position.x < 1.63f && position.z > -1.05f && position.z < 1.05f)
			{
				flag = true;
			}
			if (Mathf.Abs(gates1.transform.position.x - position.x) < 0.05f && Mathf.Abs(gates1.transform.position.z - position.z) < 0.12f)
			{
				flag = true;
				InGatesTouch = 1;
			}
			if (Mathf.Abs(gates2.transform.position.x - position.x) < 0.05f && Mathf.Abs(gates2.transform.position.z - position.z) < 0.12f)
			{
				flag = true;
				InGatesTouch = 2;
			}
			if (!flag)
			{
				position.z -= Dir.z * Time.deltaTime;
				AWE.Flow(ref Dir.z, 0f, 2, 3);
				AWE.Flow(ref Dir.x, 0f, 4, 5);
			}
			else
			{
				flag2 = false;
			}
			if (flag2)
			{
				AWE.Flow(ref position.x, 0f, 99, 100);
				AWE.Flow(ref position.z, 0f, 99, 100);
			}
			if (!PhotonNetwork.isMasterClient && PhotonNetwork.connectionStateDetailed == PeerState.Joined && AWE_multiplayer.PlayersCount == 2)
			{
				if (Mathf.Abs(recivePosMultiplayer.x - base.transform.position.x) < 0.24f && Mathf.Abs(recivePosMultiplayer.z - base.transform.position.z) < 0.24f && Mathf.Abs(recivePosMultiplayer.y - base.transform.position.y) < 0.24f)
				{
					AWE.Flow(ref position.x, recivePosMultiplayer.x, 1, 2);
					AWE.Flow(ref position.y, recivePosMultiplayer.y, 1, 2);
					AWE.Flow(ref position.z, recivePosMultiplayer.z, 1, 2);
				}
				else
				{
					position = recivePosMultiplayer;
				}
			}
			base.transform.position = position;
		}
		Vector3 axis = new Vector3(0f - Dir.z, 0f, Dir.x);
		rotedOn += ((Mathf.Abs(Dir.x) + Mathf.Abs(Dir.z)) * 500f) * Time.deltaTime;
		if (rotedOn > 360f)
		{
			rotedOn -= 360f;
		}
		base.transform.rotation = Quaternion.AngleAxis(0f - rotedOn, axis);
		if (InGatesTouch != 0 && base.transform.position.y == 0.0235f)
		{
			if (ByCow)
			{
				AWE_trueGlobal.Ach_CowsGoals++;
			}
			AudioSource.PlayClipAtPoint(NewBallInGame, Camera.mainCamera.transform.position);
			if (A_AbilProc.BlockWhee == 0f)
			{
				AudioSource.PlayClipAtPoint(GOAL_Sound, Camera.mainCamera.transform.position, 0.4f);
				A_AbilProc.BlockWhee += 5f;
			}
			if (FakeBallCreatedFromThis == 0)
			{
				FakeBallCreatedFromThis++;
				UnityEngine.Object.Instantiate(FakeBallPrefab, base.transform.position, base.transform.rotation);
			}
			if (AWE_trueGlobal.Ach_ReshetoGatesIndex == 0)
			{
				AWE_trueGlobal.Ach_ReshetoGatesIndex = InGatesTouch;
				AWE_trueGlobal.Ach_Resheto = 0;
			}
			if (AWE_trueGlobal.Ach_ReshetoGatesIndex == InGatesTouch)
			{
				AWE_trueGlobal.Ach_Resheto++;
			}
			else
			{
				AWE_trueGlobal.Ach_Resheto = 0;
			}
			if (InGatesTouch == 1)
			{
				AWE_trueGlobal.team1_points++;
				AWE_trueGlobal.happyTeam1 = 4f;
			}
			else if (InGatesTouch == 2)
			{
				AWE_trueGlobal.team2_points++;
				AWE_trueGlobal.happyTeam2 = 4f;
			}
			if (mainBall)
			{
				base.transform.position = new Vector3(0f, 0.818f, 0f);
				flag = false;
				Dir = Vector3.zero;
				Burning = -0.1f;
				FakeBallCreatedFromThis = 0;
			}
			else
			{
				Burning = -0.1f;
				UnityEngine.Object.Destroy(base.gameObject);
			}
			InGatesTouch = 0;
		}
		if (InGatesTouch == 0)
		{
			team1_AttackMe1_dst = 500f;
			team2_AttackMe1_dst = 500f;
			GameObject[] array = team1;
			foreach (GameObject gameObject in array)
			{
				if (gameObject.GetComponent<A_PlayerAI>().ImChosenByBall || gameObject.GetComponent<A_PlayerAI>().fly != 0 || gameObject.GetComponent<A_PlayerAI>().RedCard != 0f || gameObject.GetComponent<A_PlayerAI>().Sparta != 0f)
				{
					continue;
				}
				Vector3 vector = base.transform.position;
				float x = vector.x;
				Vector3 vector2 = base.transform.position;
				Vector2 a = new Vector2(x, vector2.z);
				Vector3 vector3 = gameObject.transform.position;
				float x2 = vector3.x;
				Vector3 vector4 = gameObject.transform.position;
				float num = AWE.FindDistance2D_opt(a, new Vector2(x2, vector4.z));
				if (num < gameObject.GetComponent<A_PlayerAI>().dstToChoosed && num < team1_AttackMe1_dst)
				{
					gameObject.GetComponent<A_PlayerAI>().dstToChoosed = (team1_AttackMe1_dst = num);
					team1_AttackMe1 = gameObject;
				}
			}
			if (team1_AttackMe1_dst != 500f && team1_AttackMe1 != null)
			{
				team1_AttackMe1.GetComponent<A_PlayerAI>().targetBall = base.gameObject;
				team1_AttackMe1.GetComponent<A_PlayerAI>().ImChosenByBall = true;
			}
			GameObject[] array2 = team2;
			foreach (GameObject gameObject2 in array2)
			{
				if (gameObject2.GetComponent<A_PlayerAI>().ImChosenByBall || gameObject2.GetComponent<A_PlayerAI>().fly != 0 || gameObject2.GetComponent<A_PlayerAI>().RedCard != 0f || gameObject2.GetComponent<A_PlayerAI>().Sparta != 0f)
				{
					continue;
				}
				Vector3 vector5 = base.transform.position;
				float x3 = vector5.x;
				Vector3 position2 = base.transform.position;
				Vector2 a2 = new Vector2(x3, position2.z);
				Vector3 vector6 = gameObject2.transform.position;
				float x4 = vector6.x;
				Vector3 position3 = gameObject2.transform.position;
				float num2 = AWE.FindDistance2D_opt(a2, new Vector2(x4, position3.z));
				if (num2 < gameObject2.GetComponent<A_PlayerAI>().dstToChoosed && num2 < team2_AttackMe1_dst)
				{
					gameObject2.GetComponent<A_PlayerAI>().dstToChoosed = (team2_AttackMe1_dst = num2);
					team2_AttackMe1 = gameObject2;
				}
			}
			if (team2_AttackMe1_dst != 500f && team2_AttackMe1 != null)
			{
				team2_AttackMe1.GetComponent<A_PlayerAI>().targetBall = base.gameObject;
				team2_AttackMe1.GetComponent<A_PlayerAI>().ImChosenByBall = true;
			}
		}
		else
		{
			if (team1_AttackMe1 != null)
			{
				team1_AttackMe1.GetComponent<A_PlayerAI>().ImChosenByBall = false;
				team1_AttackMe1.GetComponent<A_PlayerAI>().targetBall = null;
				team1_AttackMe1 = null;
			}
			if (team2_AttackMe1 != null)
			{
				team2_AttackMe1.GetComponent<A_PlayerAI>().ImChosenByBall = false;
				team2_AttackMe1.GetComponent<A_PlayerAI>().targetBall = null;
				team2_AttackMe1 = null;
			}
		}
		AccCoordX += base.transform.position.x;
		AccCoordY += base.transform.position.z;
		AccBCount++;
	}
}
