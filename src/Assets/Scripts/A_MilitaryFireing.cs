/*
 * Keeps the particle effect at an offset of (0.07, 0, 0.07) from Attach; once Attach is null,
 * emission stops.
 */
using UnityEngine;

	public class A_MilitaryFireing:MonoBehaviour
	{
		public GameObject Attach;
	
	    void  Start()
	    {
	
	    }

	
		void  Update()
		{
		  if(this.Attach == null)
		  {
		     this.particleSystem.enableEmission = false;
			 return;
		  }
		  else
		  {
		     this.transform.position = Attach.transform.position + new Vector3(0.07f,0,0.07f);
		  }

		}

		
	}
