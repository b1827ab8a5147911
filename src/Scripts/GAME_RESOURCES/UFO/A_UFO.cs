/*
 * Runs a UFO that moves 3.5 units along x to a hover point, pulls up whatever stands under it,
 * then leaves and is destroyed past x 3.7. TimeToGoAway only grows while the UFO is within 0.2 of
 * targX, and reaching 6 starts the departure phase. On each hovering frame, objects within 0.1 of
 * targX in x and of the UFO's z are lifted. Once such an object rises above y 0.6, a player is
 * moved back onto the field, a fan is destroyed along with its Flaggy, and a cow is counted and
 * destroyed.
 */
using UnityEngine;

public class A_UFO : MonoBehaviour {
	private float rot;
	private float targX;
	public float TimeToGoAway;
	public int RocketCatch;
	void Start () {
		// The hover point sits 3.5 units along x from the spawn point; child 0's particles start
		// switched off.
		targX = this.transform.position.x + 3.5f;
		transform.GetChild(0).particleSystem.enableEmission = false;
	}
	
	void Update () {
		if (AWE_trueGlobal.Pause == false)
		{
			Vector3 pos = this.transform.position;
			if (TimeToGoAway < 6)
			{
				// AWE.Flow is applied twice per frame, so the approach step is taken twice.
				AWE.Flow(ref pos.x, targX, 1, 2);
				AWE.Flow(ref pos.x, targX, 1, 2);
				transform.position = pos;
			}else{
				// After 6 s of hovering, targX itself flows toward 4 and the UFO follows it with
				// larger parameters.
				AWE.Flow(ref targX, 4, 4, 5);
				AWE.Flow(ref pos.x, targX, 4, 5);
				transform.position = pos;
				if ( pos.x > 3.7f )
				{
					Destroy (this.gameObject);
				}
			}
			// The capture window is tied to targX, so during departure it travels with it.
			if (Mathf.Abs(pos.x - targX) < 0.2f)
			{
				TimeToGoAway += Time.deltaTime;
				foreach (GameObject c in GameObject.FindGameObjectsWithTag( "team1") ) 
				{
					// Box check: x within 0.1 of targX and z within 0.1 of the UFO's own z.
					if (c.transform.position.x > targX - 0.1f) 
					{
						if (c.transform.position.x < targX + 0.1f) 
						{
							if (c.transform.position.z > this.transform.position.z - 0.1f) 
							{
								if (c.transform.position.z < this.transform.position.z + 0.1f) 
								{
									A_PlayerAI t = c.GetComponent<A_PlayerAI>();
									t.fly = 1;
									
									t.ExplosionDir = new Vector3(0, 0.3f, 0);
									// The horizontal pull scales with the offset; a player 0.05
									// left of targX gets x 0.005 toward it.
									t.ExplosionDir.x = (targX - c.transform.position.x) * 0.1f;
									
									// Above y 0.6 the player is put back at (0, ~0.053, z) with
									// fly 0. z is 2 only when MapMenuMode is 0 and PointSelected
									// is at least 50; otherwise it is -2.
									if (c.transform.position.y > 0.6f)
									{
										if (AWE_trueGlobal.MapMenuMode == 0 && A_MapPoints.PointSelected >= 50)
										{//обычный режим
											c.transform.position = new Vector3(0, 0.05334425f,  2);
										}else{
											c.transform.position = new Vector3(0, 0.05334425f, -2);
										}
										t.fly = 0;
									}	
								}
							}
						}
					}
				}
				foreach (GameObject c in GameObject.FindGameObjectsWithTag( "team2") ) 
				{
					if (c.transform.position.x > targX - 0.1f) 
					{
						if (c.transform.position.x < targX + 0.1f) 
						{
							if (c.transform.position.z > this.transform.position.z - 0.1f) 
							{
								if (c.transform.position.z < this.transform.position.z + 0.1f) 
								{
									A_PlayerAI t = c.GetComponent<A_PlayerAI>();
									t.fly = 1;
									
									t.ExplosionDir = new Vector3(0, 0.3f, 0);
									t.ExplosionDir.x = (targX - c.transform.position.x) * 0.1f;
									
									if (c.transform.position.y > 0.6f)
									{
										if (AWE_trueGlobal.MapMenuMode == 0 && A_MapPoints.PointSelected >= 50)
										{//обычный режим
											c.transform.position = new Vector3(0, 0.05334425f,  2);
										}else{
											c.transform.position = new Vector3(0, 0.05334425f, -2);
										}
										t.fly = 0;
									}	
								}
							}
						}
					}
				}
				foreach (GameObject c in GameObject.FindGameObjectsWithTag( "FAN1") ) 
				{
					if (c.transform.position.x > targX - 0.1f) 
					{
						if (c.transform.position.x < targX + 0.1f) 
						{
							if (c.transform.position.z > this.transform.position.z - 0.1f) 
							{
								if (c.transform.position.z < this.transform.position.z + 0.1f) 
								{
									A_PlayerFAN t = c.GetComponent<A_PlayerFAN>();
									t.fly = 1;
									
									t.ExplosionDir = new Vector3(0, 0.3f, 0);
									t.ExplosionDir.x = (targX - c.transform.position.x) * 0.1f;
									
									if (c.transform.position.y > 0.6f)
									{
										// Fans are removed instead; their Flaggy is destroyed
										// first, while it can still be reached through the fan's
										// component.
										if (c.GetComponent<A_PlayerFAN>().Flaggy != null)
										{
											DestroyImmediate(c.GetComponent<A_PlayerFAN>().Flaggy);
										}
										DestroyImmediate(c);
									}	
								}
							}
						}
					}
				}
				foreach (GameObject c in GameObject.FindGameObjectsWithTag( "FAN2") ) 
				{
					if (c.transform.position.x > targX - 0.1f) 
					{
						if (c.transform.position.x < targX + 0.1f) 
						{
							if (c.transform.position.z > this.transform.position.z - 0.1f) 
							{
								if (c.transform.position.z < this.transform.position.z + 0.1f) 
								{
									A_PlayerFAN t = c.GetComponent<A_PlayerFAN>();
									t.fly = 1;
									
									t.ExplosionDir = new Vector3(0, 0.3f, 0);
									t.ExplosionDir.x = (targX - c.transform.position.x) * 0.1f;
									
									if (c.transform.position.y > 0.6f)
									{
										if (c.GetComponent<A_PlayerFAN>().Flaggy != null)
										{
											DestroyImmediate(c.GetComponent<A_PlayerFAN>().Flaggy);
										}
										DestroyImmediate(c);
									}	
								}
							}
						}
					}
				}
				foreach (GameObject c in GameObject.FindGameObjectsWithTag( "Cow") ) 
				{
					if (c.transform.position.x > targX - 0.1f) 
					{
						if (c.transform.position.x < targX + 0.1f) 
						{
							if (c.transform.position.z > this.transform.position.z - 0.1f) 
							{
								if (c.transform.position.z < this.transform.position.z + 0.1f) 
								{
									A_Cow t = c.GetComponent<A_Cow>();
									t.Landed = false;
									// Cows get a negative grav rather than an ExplosionDir; a cow
									// above 0.6 adds to Ach_CowsInUfoCnt and is then destroyed.
									t.grav = -0.27f;
									if (c.transform.position.y > 0.6f)
									{
										AWE_trueGlobal.Ach_CowsInUfoCnt++;
										Destroy(c);
									}
								}
							}
						}
					}
				}
				// Particles stay on while hovering until TimeToGoAway reaches 6.3, which is 0.3 s
				// into departure; they are off whenever the UFO is not near targX.
				transform.GetChild(0).particleSystem.enableEmission = (TimeToGoAway < 6.3f);
			}else{
				transform.GetChild(0).particleSystem.enableEmission = false;
			}
			
			
			// Spins 40 degrees per second about the axis left by the fixed -90 x tilt.
			rot += 40 * Time.deltaTime;
			transform.rotation = Quaternion.Euler(-90,rot,0);
		}
	}
}
