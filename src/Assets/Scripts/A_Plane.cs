/*
 * Flies at about 3 units per second along (0.848, 0, -0.5299) and drops five bombs at fixed x
 * offsets around targetXpass. Then it flies on and destroys itself past x 3.5.
 */
using UnityEngine;


	public class A_Plane:MonoBehaviour
	{
		private Vector3 movement = new Vector3(0.848f,0,-0.5299f)*3;
		private float targetXpass;
		
		public int BombsDroped;
		public GameObject BombPrefab;
		
		public int RocketCatch = 0;
		
		void  Awake()
		{
			// Example: starting at x -3 gives targetXpass -0.5832, so the first bomb falls once x
			// passes -1.1332.
			targetXpass = this.transform.position.x + 2.4167998f;
			BombsDroped = 0;
		}

		
		void  Update()
		{
			if(!AWE_trueGlobal.Pause)
			{
				this.transform.position += movement * Time.deltaTime;

				// BombsDroped works as a step counter: each branch waits for its x threshold and
				// then moves to the next, so at most one bomb falls per frame. Bombs appear at x
				// offsets -0.55, -0.27, 0, +0.22 and +0.51 from targetXpass, at height 0.8603432,
				// with small z shifts.
				if(BombsDroped != 5)
				{
					
					// Drop 1
					if(BombsDroped==0)
				    {
					  if(this.transform.position.x > targetXpass - 0.55f)
					  {
						BombsDroped++;
						Instantiate(BombPrefab,new Vector3(targetXpass - 0.55f,0.8603432f,this.transform.position.z - 0.05f),Quaternion.Euler(0,-32,0));
					  }
				    }
					
					// Drop 2
					else if(BombsDroped==1)
				    {
					  if(this.transform.position.x > targetXpass - 0.27f)
					  {
						BombsDroped++;
						Instantiate(BombPrefab,new Vector3(targetXpass - 0.27f,0.8603432f,this.transform.position.z + 0.03f),Quaternion.Euler(0,-32,0));
					  }
				    }
					
					// Drop 3
					else if(BombsDroped==2)
				    {
					  if(this.transform.position.x > targetXpass)
					  {
						BombsDroped++;
						Instantiate(BombPrefab,new Vector3(targetXpass ,0.8603432f,this.transform.position.z),Quaternion.Euler(0,-32,0));
					  }
				    }
					
					// Drop 4
					else if(BombsDroped==3)
				    {
					  if(this.transform.position.x > targetXpass + 0.22f)
					  {
						BombsDroped++;
						Instantiate(BombPrefab,new Vector3(targetXpass + 0.22f,0.8603432f,this.transform.position.z - 0.02f),Quaternion.Euler(0,-32,0));
					  }
				    }
					
					// Drop 5
					else if(BombsDroped==4)
				    {
					  if(this.transform.position.x > targetXpass + 0.51f)
					  {
						BombsDroped++;
						Instantiate(BombPrefab,new Vector3(targetXpass + 0.51f,0.8603432f,this.transform.position.z + 0.04f),Quaternion.Euler(0,-32,0));
					  }
				    }
					
				}
				else
				{
					// Dissappear					
					if(this.transform.position.x > 3.5f)
					{
						// Only reached after all five bombs, so a plane that never passes its last
						// threshold is never removed here.
						Destroy(this.gameObject);
					}
					
				}


			}
		}
		
		

	}
