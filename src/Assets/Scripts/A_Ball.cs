/*
 * Moves a ball with its own gravity, floor bounce and field bounds, and scores a goal when it
 * rests on the floor inside a gate box. Each frame it also assigns the nearest free player of each
 * team to chase it. Gates and team lists are static, so every ball shares those found by the most
 * recent Awake. A goal updates global scores and achievement counters, then either resets the main
 * ball to the centre or destroys an extra one. Every frame also adds this ball's x and z to static
 * sums shared by all balls.
 */
using System;
using UnityEngine;

public class A_Ball : MonoBehaviour
{
	/// <summary>
	/// Velocity in units per second; y loses 1 per second to gravity, and x and z are passed to
	/// AWE.Flow with target 0 on floor contact and wall hits.
	/// </summary>
	public Vector3 Dir = Vector3.zero;

	/// <summary>
	/// Counts down to 0 and stays there; A_Cow only punches a ball whose timer is exactly 0.
	/// </summary>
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

	/// <summary>
	/// Seconds of fire left. While above 0, the fire effect follows the ball; a negative value
	/// switches the effect off on the next active frame and resets Burning to 0.
	/// </summary>
	public float Burning;

	public ParticleSystem MyFire;

	public ParticleSystem MyFirePrefab;

	/// <summary>
	/// 500 is the "no candidate" distance, restored at the start of each chaser search.
	/// </summary>
	public float team1_AttackMe1_dst = 500f;

	public float team2_AttackMe1_dst = 500f;

	private static GameObject gates1;

	private static GameObject gates2;

	private static GameObject[] team1;

	private static GameObject[] team2;

	private void Awake()
	{
		recivePosMultiplayer = transform.position;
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
			Destroy(MyFire.gameObject);
		}
	}

	private void Update()
	{
		if (AWE_trueGlobal.WinLose != 0)
		{
			// Destroy is deferred to the end of the frame, so the rest of this Update still runs.
			Destroy(gameObject);
		}
		HitMeTimer -= Time.deltaTime;
		if (HitMeTimer < 0f)
		{
			HitMeTimer = 0f;
		}
		Vector3 position = transform.position;
		bool inBounds = false;
		if (AWE_trueGlobal.BeginMatch && !AWE_trueGlobal.Pause)
		{
			// Cleared each active frame and set again only while the ball sits in a gate box this
			// frame.
			InGatesTouch = 0;
			AWE.Fade(ref RocketCatch, 0f, 1f);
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
				MyFire.transform.position = transform.position;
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
			bool stuck = true;
			Dir.y -= Time.deltaTime;
			position.y += Dir.y * Time.deltaTime;
			// The floor is at y 0.0235: the ball is clamped there and bounces with 40% of its
			// vertical speed, e.g. falling at 2 it rebounds at 0.8. A resting ball is clamped here
			// every frame, which keeps y exactly 0.0235 for the goal check.
			if (position.y < 0.0235f)
			{
				AWE.Flow(ref Dir.x, 0f, 3, 4);
				AWE.Flow(ref Dir.z, 0f, 3, 4);
				Dir.y = -Dir.y * 0.4f;
				position.y = 0.0235f;
			}
			// x and z are stepped and checked separately, so a ball hitting one wall still slides
			// along the other axis. Inside means |x| < 1.63 and |z| < 1.05, or within 0.05 in x
			// and 0.12 in z of a gate.
			position.x += Dir.x * Time.deltaTime;
			if (position.x > -1.63f && position.x < 1.63f && position.z > -1.05f && position.z < 1.05f)
			{
				inBounds = true;
			}
			if (Mathf.Abs(gates1.transform.position.x - position.x) < 0.05f && Mathf.Abs(gates1.transform.position.z - position.z) < 0.12f)
			{
				inBounds = true;
				InGatesTouch = 1;
			}
			if (Mathf.Abs(gates2.transform.position.x - position.x) < 0.05f && Mathf.Abs(gates2.transform.position.z - position.z) < 0.12f)
			{
				inBounds = true;
				InGatesTouch = 2;
			}
			if (!inBounds)
			{
				// Out of bounds: the x step is undone and both velocity parts are passed to
				// AWE.Flow with target 0.
				position.x -= Dir.x * Time.deltaTime;
				AWE.Flow(ref Dir.z, 0f, 4, 5);
				AWE.Flow(ref Dir.x, 0f, 2, 3);
			}
			else
			{
				stuck = false;
			}
			position.z += Dir.z * Time.deltaTime;
			inBounds = false;
			if (position.x > -1.63f && position.x < 1.63f && position.z > -1.05f && position.z < 1.05f)
			{
				inBounds = true;
			}
			if (Mathf.Abs(gates1.transform.position.x - position.x) < 0.05f && Mathf.Abs(gates1.transform.position.z - position.z) < 0.12f)
			{
				inBounds = true;
				InGatesTouch = 1;
			}
			if (Mathf.Abs(gates2.transform.position.x - position.x) < 0.05f && Mathf.Abs(gates2.transform.position.z - position.z) < 0.12f)
			{
				inBounds = true;
				InGatesTouch = 2;
			}
			if (!inBounds)
			{
				position.z -= Dir.z * Time.deltaTime;
				AWE.Flow(ref Dir.z, 0f, 2, 3);
				AWE.Flow(ref Dir.x, 0f, 4, 5);
			}
			else
			{
				stuck = false;
			}
			// Neither step was accepted, so the position is passed to AWE.Flow with the field
			// centre as target.
			if (stuck)
			{
				AWE.Flow(ref position.x, 0f, 99, 100);
				AWE.Flow(ref position.z, 0f, 99, 100);
			}
			// On a non-master client in a two-player room, small gaps (under 0.24 on every axis)
			// to the received position go through AWE.Flow; larger ones snap to it.
			if (!PhotonNetwork.isMasterClient && PhotonNetwork.connectionStateDetailed == PeerState.Joined && AWE_multiplayer.PlayersCount == 2)
			{
				if (Mathf.Abs(recivePosMultiplayer.x - transform.position.x) < 0.24f && Mathf.Abs(recivePosMultiplayer.z - transform.position.z) < 0.24f && Mathf.Abs(recivePosMultiplayer.y - transform.position.y) < 0.24f)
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
			transform.position = position;
		}
		// The roll axis is horizontal and perpendicular to travel. Spin is 500 degrees per second
		// per unit of |Dir.x| + |Dir.z|, e.g. Dir (1, y, 0.5) spins 750 degrees per second,
		// wrapped back below 360.
		Vector3 axis = new Vector3(-Dir.z, 0f, Dir.x);
		rotedOn += ((Mathf.Abs(Dir.x) + Mathf.Abs(Dir.z)) * 500f) * Time.deltaTime;
		if (rotedOn > 360f)
		{
			rotedOn -= 360f;
		}
		transform.rotation = Quaternion.AngleAxis(-rotedOn, axis);
		// A goal only counts once the ball sits at floor height inside a gate box, not while it
		// flies over one.
		if (InGatesTouch != 0 && transform.position.y == 0.0235f)
		{
			if (ByCow)
			{
				AWE_trueGlobal.Ach_CowsGoals++;
			}
			AudioSource.PlayClipAtPoint(NewBallInGame, Camera.mainCamera.transform.position);
			// The goal sound plays only while A_AbilProc.BlockWhee is 0; raising it by 5 skips the
			// sound until that value is 0 again.
			if (A_AbilProc.BlockWhee == 0f)
			{
				AudioSource.PlayClipAtPoint(GOAL_Sound, Camera.mainCamera.transform.position, 0.4f);
				A_AbilProc.BlockWhee += 5f;
			}
			// At most one fake ball is made per goal. The counter is reset only for the main ball,
			// since other balls are destroyed.
			if (FakeBallCreatedFromThis == 0)
			{
				FakeBallCreatedFromThis++;
				Instantiate(FakeBallPrefab, transform.position, transform.rotation);
			}
			// Ach_Resheto counts goals into the gate first stored in Ach_ReshetoGatesIndex; goals
			// into gates 1, 1, 2 give counts 1, 2, 0.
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
			// The main ball restarts motionless at height 0.818 above the centre and falls back
			// in; extra balls are removed.
			if (mainBall)
			{
				transform.position = new Vector3(0f, 0.818f, 0f);
				inBounds = false;
				Dir = Vector3.zero;
				Burning = -0.1f;
				FakeBallCreatedFromThis = 0;
			}
			else
			{
				Burning = -0.1f;
				Destroy(gameObject);
			}
			InGatesTouch = 0;
		}
		// Players already chosen, flying, red-carded or with nonzero Sparta are skipped. A player
		// wins if it is closer than both its own dstToChoosed and the best so far, which also
		// lowers its dstToChoosed. If no one qualifies, the distance stays 500 and no one is
		// assigned.
		if (InGatesTouch == 0)
		{
			team1_AttackMe1_dst = 500f;
			team2_AttackMe1_dst = 500f;
			foreach (GameObject player in team1)
			{
				if (player.GetComponent<A_PlayerAI>().ImChosenByBall || player.GetComponent<A_PlayerAI>().fly != 0 || player.GetComponent<A_PlayerAI>().RedCard != 0f || player.GetComponent<A_PlayerAI>().Sparta != 0f)
				{
					continue;
				}
				float dst = AWE.FindDistance2D_opt(new Vector2(transform.position.x, transform.position.z), new Vector2(player.transform.position.x, player.transform.position.z));
				if (dst < player.GetComponent<A_PlayerAI>().dstToChoosed && dst < team1_AttackMe1_dst)
				{
					player.GetComponent<A_PlayerAI>().dstToChoosed = (team1_AttackMe1_dst = dst);
					team1_AttackMe1 = player;
				}
			}
			if (team1_AttackMe1_dst != 500f && team1_AttackMe1 != null)
			{
				team1_AttackMe1.GetComponent<A_PlayerAI>().targetBall = gameObject;
				team1_AttackMe1.GetComponent<A_PlayerAI>().ImChosenByBall = true;
			}
			foreach (GameObject player in team2)
			{
				if (player.GetComponent<A_PlayerAI>().ImChosenByBall || player.GetComponent<A_PlayerAI>().fly != 0 || player.GetComponent<A_PlayerAI>().RedCard != 0f || player.GetComponent<A_PlayerAI>().Sparta != 0f)
				{
					continue;
				}
				float dst = AWE.FindDistance2D_opt(new Vector2(transform.position.x, transform.position.z), new Vector2(player.transform.position.x, player.transform.position.z));
				if (dst < player.GetComponent<A_PlayerAI>().dstToChoosed && dst < team2_AttackMe1_dst)
				{
					player.GetComponent<A_PlayerAI>().dstToChoosed = (team2_AttackMe1_dst = dst);
					team2_AttackMe1 = player;
				}
			}
			if (team2_AttackMe1_dst != 500f && team2_AttackMe1 != null)
			{
				team2_AttackMe1.GetComponent<A_PlayerAI>().targetBall = gameObject;
				team2_AttackMe1.GetComponent<A_PlayerAI>().ImChosenByBall = true;
			}
		}
		else
		{
			// While the ball is in a gate box, its current chasers are released so they can be
			// picked again.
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
		// AccCoordY sums z, not y; dividing either sum by AccBCount gives a mean ground position
		// over all balls and frames counted.
		AccCoordX += transform.position.x;
		AccCoordY += transform.position.z;
		AccBCount++;
	}
}
