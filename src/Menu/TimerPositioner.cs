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
			float op = (Screen.height+0.0001f);
			pos.x = 0.142f*(Screen.width/op);
			pos.y = -0.175f;
			
			transform.localPosition = pos;
			
			float g = (Screen.width/op)*7f;
			
			transform.localScale = new Vector3(g,g,1f);
		}
	}
}
