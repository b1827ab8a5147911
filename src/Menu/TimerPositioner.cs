/*
 * Places and scales this object from the screen's width-to-height ratio, on its first frame and
 * whenever AWE reports a resolution change, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TimerPositioner : MonoBehaviour 
{
	bool UpPlease = true;
	
	void Start () 
	{
		UpPlease = true;
	}


	void Update () 
	{
		if(AWE.ResolutionChanged || UpPlease)
		{
			UpPlease = false;

			Vector3 pos = transform.localPosition;
			float height = (Screen.height+0.0001f);
			pos.x = 0.142f*(Screen.width/height);
			pos.y = -0.175f;
			
			transform.localPosition = pos;
			
			float scale = (Screen.width/height)*7f;
			
			transform.localScale = new Vector3(scale,scale,1f);
		}
	}
}
