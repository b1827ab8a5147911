using UnityEngine;


	public class A_MeteorSmoke:MonoBehaviour
	{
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
					this.particleSystem.enableEmission = false;
				}
				
			}
		}
		
	}
