using UnityEngine;


	public class A_Meteor:MonoBehaviour
	{
		public GameObject CraterPref;
		void  Update()
		{
			if(!AWE_trueGlobal.Pause)
			{
				var FD = this.transform.position;
				FD.x -= 1.5f*Time.deltaTime*1.5f;
				FD.z -= 0.75f*Time.deltaTime*1.5f;
				FD.y -= 2.25f*Time.deltaTime*1.5f;
				this.transform.position = FD;
				
				if(FD.y < 0)
				{
					FD.y = 0;
					Instantiate(CraterPref,FD,Quaternion.Euler(-90,Random.Range(0,360),0));

					FD.y = -0.07f;
					A_AbilProc.Explosion(FD,0.4f,32,true,2);
					A_AbilProc.DestructArea(FD,0.17f,false);
					
					DestroyImmediate(this.gameObject);						
				}
				
			}
		}
		
	}
