/*
 * Mine that beeps on spawn, blinks its first child as a light, and explodes when something tagged
 * team1, team2, FAN1, FAN2, Ball or Cow enters an axis-aligned box around it. Each tag uses its
 * own box: half-width 0.12 on x and z with y under 0.10 for teams and fans, 0.07 with y under 0.04
 * for balls, and 0.14 on x, 0.10 on z with y under 0.15 for cows. All bounds are strict, and
 * pausing freezes both blinking and detection.
 */
using UnityEngine;


	public class A_MineProc:MonoBehaviour
	{
		/// <summary>
		/// Blink cycle: when Freqlight passes 0 the light turns on and FreqStoplight is set to
		/// 0.07, so the light stays on for about 0.07 s out of every 1 s.
		/// </summary>
		private float Freqlight;
		private float FreqStoplight = 0.2f;

		public AudioClip Beep;

		void  Start()
		{
			Freqlight = 0;
			FreqStoplight = 0.2f;
			AudioSource.PlayClipAtPoint(Beep,this.transform.position);
		}

		void  Update()
		{
		    if(!AWE_trueGlobal.Pause)
		    {
				Freqlight-=Time.deltaTime;
				FreqStoplight-=Time.deltaTime;
				
				if(Freqlight<0)
				{
					Freqlight = 1;
					FreqStoplight = 0.07f;
					this.transform.GetChild(0).gameObject.SetActive(true);
				}

				if(FreqStoplight<0)
				{
					// Set longer than the 1 s cycle, so the light does not switch off again before
					// the next on-step resets this timer.
					FreqStoplight = 1.2f;
					this.transform.GetChild(0).gameObject.SetActive(false);
					this.gameObject.SetActive(true);
				}
				
				
				// If near object - mine must detonate
				bool isDetonate = false;
				
				// Check team1
				foreach(GameObject player in GameObject.FindGameObjectsWithTag("team1"))
				{
					// Box test is open on every side, so a unit exactly 0.12 away on x does not
					// trigger the mine.
					if(player.transform.position.x > this.transform.position.x - 0.12f && player.transform.position.x < this.transform.position.x + 0.12f)
					{
						if(player.transform.position.z > this.transform.position.z - 0.12f && player.transform.position.z < this.transform.position.z + 0.12f)
						{
							if(player.transform.position.y<0.10f)
							{
							   isDetonate = true;
							}
						}
					}
				}
				
				if(!isDetonate)
				{
				    // Check team2
				    foreach(GameObject player in GameObject.FindGameObjectsWithTag("team2"))
				    {
					  if(player.transform.position.x > this.transform.position.x - 0.12f && player.transform.position.x < this.transform.position.x + 0.12f)
					  {
						 if(player.transform.position.z > this.transform.position.z - 0.12f && player.transform.position.z < this.transform.position.z + 0.12f)
						 {
						 	if(player.transform.position.y<0.10f)
						    {
							   isDetonate = true;
							}
						 }
					  }
				    }
				}				

				// Check FAN1
				foreach(GameObject fan in GameObject.FindGameObjectsWithTag("FAN1"))
				{
					if(fan.transform.position.x > this.transform.position.x - 0.12f && fan.transform.position.x < this.transform.position.x + 0.12f)
					{
						if(fan.transform.position.z > this.transform.position.z - 0.12f && fan.transform.position.z < this.transform.position.z + 0.12f)
						{
							if(fan.transform.position.y<0.10f)
							{
							   isDetonate = true;
							}
						}
					}
				}		
				
				if(!isDetonate)
				{
				// Check FAN2
				foreach(GameObject fan in GameObject.FindGameObjectsWithTag("FAN2"))
				{
					if(fan.transform.position.x > this.transform.position.x - 0.12f && fan.transform.position.x < this.transform.position.x + 0.12f)
					{
						if(fan.transform.position.z > this.transform.position.z - 0.12f && fan.transform.position.z < this.transform.position.z + 0.12f)
						{
							if(fan.transform.position.y<0.10f)
							{
							   isDetonate = true;
							}
						}
					}
				}		
					}

				
				// Check ball
				if(!isDetonate)
				{
				foreach(GameObject ball in GameObject.FindGameObjectsWithTag("Ball"))
				{
					// Balls use a smaller, lower box than units.
					if(ball.transform.position.x > this.transform.position.x - 0.07f && ball.transform.position.x < this.transform.position.x + 0.07f)
					{
						if(ball.transform.position.z > this.transform.position.z - 0.07f && ball.transform.position.z < this.transform.position.z + 0.07f)
						{
							if(ball.transform.position.y<0.04f)
							{
							   isDetonate = true;
							}
						}
					}
				}
				}		
	
				
				// Check cow
				if(!isDetonate)
				{
				foreach(GameObject cow in GameObject.FindGameObjectsWithTag("Cow"))
				{
					if(cow.transform.position.x > this.transform.position.x - 0.14f && cow.transform.position.x < this.transform.position.x + 0.14f)
					{
						if(cow.transform.position.z > this.transform.position.z - 0.10f && cow.transform.position.z < this.transform.position.z + 0.10f)
						{
							if(cow.transform.position.y<0.15f)
							{
							   isDetonate = true;
							}
						}
					}
				}
				}		
				
				if(isDetonate)
				{
				  // The mine is destroyed in the same frame as its explosion, so it detonates only
				  // once.
				  A_AbilProc.Explosion(this.transform.position,0.2f,180,false,0);  

				  Destroy(this.gameObject);
				}

			}
		}

		
	}
