/*
 * Drives one crowd fan on the pitch. Awake compares distances to the Gate1 and Gate2 objects to
 * choose the fan's team, tag, material and push targets. It also uses the fan count at spawn as a
 * seed for speed, flag, wobble and other per-fan variation. Once the match runs, Update either
 * plays a knock-back sequence keyed by fly, or walks the fan toward the nearest ball and sometimes
 * hits it at its gate through the static Punch. After 20 seconds of unpaused time the fan walks to
 * (0, 1.4) and is destroyed, with its flag, once past z 1.3.
 */
using UnityEngine;

public class A_PlayerFAN : MonoBehaviour {

	public GameObject targetBall;
	private float fanActivity;
	public GameObject Highlight_left;
	public GameObject Highlight_right;
	public GameObject Gates;
	public float Accuracy;
	public float Power;
	private float Speed;
	public float SpeedInCalc;
	public int fly;
	public float BlockedTime;
	public Vector3 ExplosionDir;
	private float FlyRotation;
	public Material Team1mtrl;
	public Material Team2mtrl;
	public GameObject FlagTeam1Pref;
	public GameObject FlagTeam2Pref;
	public GameObject Flaggy;
	public float Burning;
	private string tagToPush1="team2";
	private string tagToPush2 = "FAN2";

	/// <summary>
	/// Aims at to with a uniform random error of up to Accuraci added to the angle, and scales
	/// strength with 2D distance: at distance 1 and mulPower 1, Power is 1.0, giving horizontal
	/// speed 1.0 and vertical (0.5 - 0.2) * HeightMUL = 0.3 * HeightMUL. Setting HitMeTimer matters
	/// because fans punch only while it is zero.
	/// </summary>
	public static void Punch (GameObject ball, Vector3 to, float mulPower, float Accuraci, float HeightMUL)
	{
		float Angle = AWE.GetAngle2D (to.x, to.z, ball.transform.position.x, ball.transform.position.z) + Random.Range (-Accuraci, Accuraci);
		float Power = 0.7f + AWE.FindDistance2D (new Vector2 (to.x, to.z), new Vector2 (ball.transform.position.x, ball.transform.position.z)) * 0.3f;
		Power *= mulPower;
		A_Ball ballScript = ball.GetComponent<A_Ball> ();
		ballScript.Dir = new Vector3 (AWE.RADsin (Angle) * Power, (Power * 0.5f-0.2f)*HeightMUL, AWE.RADcos (Angle) * Power);
		ballScript.HitMeTimer = 0.85f;
		AWE_coreCalc.Punch_Sound (ball.transform.position);
	}
	private Transform LeftHand;
	private Transform RightHand;
	private int FansNumber;
	private Vector2 targRand;
	private float BurnPanic;
	public ParticleSystem MyFire;

	/// <summary>
	/// The child order is relied on: 2 and 3 are the hands, 4 holds the fire particles, 5 is
	/// optional and 0 is hidden unless PlanetSelectedInSpace is 0.
	/// </summary>
	void Awake () {
		LeftHand=transform.GetChild(2).transform;
		RightHand=transform.GetChild(3).transform;
		MyFire=gameObject.transform.GetChild(4).particleSystem;


		// The number of fans already tagged at spawn is this fan's seed, fixed after Awake.
		FansNumber = GameObject.FindGameObjectsWithTag ("FAN1").Length;
		FansNumber += GameObject.FindGameObjectsWithTag ("FAN2").Length;
		fanActivity = 0;
		Vector3 targPos = transform.position;
		float Dist = 20f;
		bool TeamBlue = false;
		// Each Gate1 makes this fan team 1 and records its distance. A Gate2 closer than that
		// distance then switches the fan to team 2, which pushes team1 and FAN1 instead. With no
		// Gate1, a Gate2 must be within 20 units.
		foreach(GameObject obj in GameObject.FindGameObjectsWithTag ("Gate1"))
		{
			Dist = AWE.FindDistance3D_opt(targPos, obj.transform.position);
			Gates = obj;
			tagToPush1 = "team2";
			tagToPush2="FAN2";
			gameObject.tag="FAN1";
			gameObject.renderer.material = Team1mtrl;
			TeamBlue=false;
		}
		foreach(GameObject obj in GameObject.FindGameObjectsWithTag ("Gate2"))
		{
			if(AWE.FindDistance3D_opt(targPos, obj.transform.position)<Dist)
			{
				Gates = obj;
				tagToPush1 = "team1";
				tagToPush2="FAN1";
				gameObject.tag="FAN2";
				gameObject.renderer.material = Team2mtrl;
				TeamBlue=true;
			}
		}if (Gates.transform.position.x < 0) {
			Instantiate (Highlight_left, new Vector3(-0.7f,0.1f,Gates.transform.position.z), Quaternion.Euler(-90f,0f,0f));
		}
		else
		{
			Instantiate (Highlight_right, new Vector3(0.7f,0.1f,Gates.transform.position.z), Quaternion.Euler(-90f,0f,0f));
		}
		// Fans start at z 1.2, just short of the z 1.3 line past which they are removed after 20
		// seconds.
		targPos.z = 1.2f;
		transform.position = targPos;
		// Base speed ranges from 0.4 to 0.56; for example, a seed of 7 gives 7 % 5 = 2 and a speed
		// of 0.48.
		Speed = 0.4f+(FansNumber%5)*0.04f;
		SpeedInCalc = Speed;

		Burning = 0;
		Flaggy = null;
		// One seed in four carries its team's flag, scaled to 70%.
		if (FansNumber % 4 == 0) {
			if (!TeamBlue)
			{
				Flaggy = Instantiate (FlagTeam1Pref, transform.position, Quaternion.Euler (-90f, 0f, 0f)) as GameObject;
			}
			else
			{
				Flaggy = Instantiate (FlagTeam2Pref, transform.position, Quaternion.Euler (-90f, 0f, 0f)) as GameObject;
			}
			if(Flaggy!=null){
				Flaggy.transform.localScale=Flaggy.transform.localScale*0.7f;
			}
		}
		// Child 5 is kept only when seed % 3 is 1.
		if(FansNumber%3!=1)
			{
				Destroy(transform.GetChild(5).gameObject);
			}

		if (AWE_trueGlobal.PlanetSelectedInSpace != 0) {
			transform.GetChild(0).gameObject.SetActive(false);		}
	}
	void Update () {
		Vector3 MyPosLocal = transform.position;
		if (AWE_trueGlobal.BeginMatch &&  !AWE_trueGlobal.Pause)
		{
			// While burning, the fire plays and speed is fixed at 0.47. Once the timer drops below
			// zero, it is cleared and the seed-based speed returns.
			if(Burning>0)
			{
				if(!MyFire.isPlaying)MyFire.Play();
				
				MyFire.enableEmission=true;
				Burning-=Time.deltaTime;
				Speed=0.47f;
				if(Burning<=0)
				{
					MyFire.enableEmission=false;
				}
			}
			if(Burning<0)
			{
				Burning=0;
				MyFire.enableEmission=false;
				Speed = 0.4f+(FansNumber%5)*0.04f;
			}
			// fly 1 is a ballistic flight with gravity 2.7 and spin. fly 2 is a two-second wait on
			// the ground. fly 3 is a straight-up hop at speed 1 while the spin eases back. fly 4
			// settles the angle to zero before walking resumes.
			if (fly != 0) {
				Vector3 MyPos = transform.position;
				if(fly==1)
				{
					transform.position += ExplosionDir*Time.deltaTime;
					ExplosionDir.y-=2.7f*Time.deltaTime;
					if(MyPos.y<0)
					{
						MyPos.y=0f;
						transform.position=MyPos;
						ExplosionDir=new Vector3(0f,0f,0f);
						fly=2;
					}
					// The spin rate in degrees per second comes from the seed: a seed % 3 of 0, 1
					// or 2 gives -270, -120 or +30.
					FlyRotation+=(FansNumber%3-1.8f)*150*Time.deltaTime;
					if(FlyRotation>360)FlyRotation-=360;
					if(FlyRotation<0)FlyRotation+=360;
					transform.rotation = Quaternion.Euler(0,0,FlyRotation);
				}
				else if(fly==2)
				{
					BlockedTime+=Time.deltaTime;
					if(BlockedTime>2)
					{
						BlockedTime=0f;
						ExplosionDir.y=1f;
						fly=3;
					}
				}
				else if(fly==3)
				{
					transform.position += ExplosionDir*Time.deltaTime;
					ExplosionDir.y-=2.7f*Time.deltaTime;
					AWE.Flow(ref FlyRotation,0,2,3);
					transform.rotation = Quaternion.Euler(0,0,FlyRotation);
					MyPos=transform.position;
					if(MyPos.y<(0.05348875f*1f) && ExplosionDir.y<0)
					{
						MyPos.y=0.05348875f*1f;
						transform.position=MyPos;
						fly=4;
					}
				}
				else if(fly==4)
				{
					AWE.Flow(ref FlyRotation,0,1,2);
					AWE.Fade(ref FlyRotation,0f,40f);
					transform.rotation = Quaternion.Euler(0,0,FlyRotation);
					if(FlyRotation==0)
					{
						fly=0;
					}
				}
			}
			else
			{
				// The nearest ball on the x-z plane becomes the target. With no ball, the target
				// stays at the origin and targetBall keeps its last value.
				float MinDist = 500;
				Vector2 Target = new Vector2(0f,0f);
				foreach(GameObject obj in GameObject.FindGameObjectsWithTag ("Ball"))
				{
					float Dist = AWE.FindDistance2D_opt(new Vector2(MyPosLocal.x,MyPosLocal.z), new Vector2(obj.transform.position.x,obj.transform.position.z));
					if(Dist<MinDist)
					{
						MinDist = Dist;
						Target.x = obj.transform.position.x;
						Target.y = obj.transform.position.z;
						targetBall=obj;
					}
					
				}
				// After 20 seconds the fan heads for (0, 1.4), which crosses the z 1.3 removal
				// line.
				if(fanActivity>20)
				{
					Target = new Vector2(0f,1.4f);
				}
				else
				{
					// Offsets the target by a seed-phased wobble over time, with amplitude up to
					// 0.55 on x and 0.35 on z.
					Target.x+=Mathf.Cos ((FansNumber%6)*3.154f+A_PlayerAI.Timer*47)*((FansNumber-1)%12)*0.05f;
					Target.y+=Mathf.Sin ((FansNumber%4)*3.451f+A_PlayerAI.Timer*40)*((FansNumber-1)%8)*0.05f;
				}
				// Burning overrides both targets with a random point in the ±2 square, re-rolled
				// every 0.15 seconds.
				if(Burning>0)
				{
					BurnPanic+=Time.deltaTime;
					if(BurnPanic>0.15f)
					{
						BurnPanic=0f;
						targRand.x=Random.Range(-2f,2f);
						targRand.y=Random.Range(-2f,2f);
					}
					Target=targRand;
					
				}
				// The normalized direction scaled by SpeedInCalc splits the step between the axes
				// in proportion to the distance on each, and each axis is passed to AWE.Fade
				// separately.
				Vector2 Direction = new Vector2(Target.x-MyPosLocal.x, Target.y-MyPosLocal.z);
				Direction.Normalize();
				Direction*=SpeedInCalc;
				AWE.Fade(ref MyPosLocal.x, Target.x, Mathf.Abs(Direction.x));
				AWE.Fade(ref MyPosLocal.z, Target.y, Mathf.Abs(Direction.y));
				transform.position = MyPosLocal;
				if(targetBall!=null)
				{
					if(targetBall.GetComponent<A_Ball>().HitMeTimer==0)
					{
						// Integer Random.Range excludes 10, so only 8 or 9 pass, a 20% chance per
						// frame. The ball must then be low and within 0.035 on both axes.
						if(Random.Range(0,10)>7)
						{
							if(targetBall.transform.position.y<0.048f*1f)//ballRaduis
							{
									if(Mathf.Abs(MyPosLocal.x-targetBall.transform.position.x)<0.035f)
									{
										if(Mathf.Abs(MyPosLocal.z-targetBall.transform.position.z)<0.035f)
										{
											Punch (targetBall, Gates.transform.position, Power+0.6f, Accuracy,0.7f);
										}
									}
							}
						}
					}
				}
				
				Quaternion Rot_rotation = transform.rotation;

				// Writes the raw quaternion z component, giving a small sway that depends on x
				// position.
				Rot_rotation.z = AWE.RADcos ((transform.position.x)*100)*(0.03f);
				transform.rotation = Rot_rotation;
			}
			
		}
		// Only even seeds push nearby opponents and opposing fans, every frame, whether or not the
		// match has begun or is paused.
		if (FansNumber % 2 == 0) {
			A_AbilProc.Sumo(transform.position, 0.1f, 1750f, tagToPush1);
			A_AbilProc.SumoFAN(transform.position, 0.1f, 1750f, tagToPush2);
		}

		// Because it is reset to Speed here after use, any outside change to SpeedInCalc lasts one
		// frame.
		SpeedInCalc = Speed;

		// The hands swing ±60 degrees about +90 and -90 at different rates, phase-shifted by the
		// seed.
		LeftHand.localRotation = Quaternion.Euler(0f,0f, -AWE.RADsin (A_PlayerAI.Timer*70*AWE.PI2+FansNumber*0.3f)*60+90f);
		RightHand.localRotation = Quaternion.Euler(0f,0f, AWE.RADsin (A_PlayerAI.Timer*56*AWE.PI2+FansNumber*0.3f)*60-90f);

		//Flaggy
		if (Flaggy != null) {
			Flaggy.transform.position=transform.position+new Vector3(-0.025f,0.25f,-0.02f);
			Flaggy.transform.rotation = Quaternion.Euler(0,0,AWE.RADcos (transform.position.x*70f)*20f);
			Flaggy.transform.localRotation = Quaternion.Euler(-90,0,0);
		}
		

		// fanActivity counts unpaused time, including time before the match begins.
		if (!AWE_trueGlobal.Pause) {
			fanActivity+=Time.deltaTime;
			if(fanActivity>20)
			{
				if(transform.position.z>1.3f)
				{
					if (Flaggy != null) {
						DestroyImmediate(Flaggy);
					}
					DestroyImmediate (gameObject);
				}
			}
		}
	}
}
