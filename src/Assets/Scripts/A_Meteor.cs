/*
 * While not paused, moves the meteor each second by (-2.25, -3.375, -1.125). Once it goes below y
 * 0 it leaves a crater with a random yaw, damages the area, and removes itself.
 */
using UnityEngine;


	public class A_Meteor:MonoBehaviour
	{
		public GameObject CraterPref;
		void  Update()
		{
			if(!AWE_trueGlobal.Pause)
			{
				var pos = this.transform.position;
				pos.x -= 1.5f*Time.deltaTime*1.5f;
				pos.z -= 0.75f*Time.deltaTime*1.5f;
				pos.y -= 2.25f*Time.deltaTime*1.5f;
				this.transform.position = pos;
				
				if(pos.y < 0)
				{
					pos.y = 0;
					Instantiate(CraterPref,pos,Quaternion.Euler(-90,Random.Range(0,360),0));

					// The explosion and area destruction are centred just below the ground, while
					// the crater sits at y 0.
					pos.y = -0.07f;
					A_AbilProc.Explosion(pos,0.4f,32,true,2);
					A_AbilProc.DestructArea(pos,0.17f,false);
					
					DestroyImmediate(this.gameObject);						
				}
				
			}
		}
		
	}
