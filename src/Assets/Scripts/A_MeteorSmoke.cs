/*
 * Moves along the same path and at the same speed as the meteor, and stops emitting once below y 0
 * without destroying itself.
 */
using UnityEngine;


	public class A_MeteorSmoke:MonoBehaviour
	{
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
					this.particleSystem.enableEmission = false;
				}
				
			}
		}
		
	}
