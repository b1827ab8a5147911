/*
 * Stops the attached particle system's emission three seconds after Start; the countdown halts
 * while AWE_trueGlobal.Pause is set, and ends at zero.
 */
using UnityEngine;

public class A_portalOutDestr : MonoBehaviour {

    private float    timeDestr;
    
    
	// Use this for initialization
	private void Start () {
        timeDestr = 3;
	}
	
	// Update is called once per frame
	private void Update () {
            if(AWE_trueGlobal.Pause == false && timeDestr > 0)
            {
            	timeDestr -= Time.deltaTime;
                if(timeDestr <= 0)
                {
                    timeDestr = 0;
                    particleSystem.enableEmission = false;
                }
            }
	}
}
