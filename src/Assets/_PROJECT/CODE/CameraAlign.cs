using UnityEngine;

// The main camera: in the menus it orbits the scene's centre from CamCoord (x yaw, y pitch, z distance);
// in the match it follows the balls, or shows the whole field when FixedCamera is set. It shakes as AWE asks.
public class CameraAlign : MonoBehaviour {
	public static Vector3 CamCoord = new Vector3(1.0452f, 0.3982f, 1.129f);
	public GameObject SkyDome;
	Vector3 Look;

	void LateUpdate() {
		Vector3 pos;
		if(AWE.RenderMode == 3) {
			Vector3 target = new Vector3(0, 0, 0);
			if(!AWE_trueGlobal.FixedCamera && A_Ball.AccBCount > 0) target = new Vector3(A_Ball.AccCoordX/A_Ball.AccBCount*0.5f, 0, A_Ball.AccCoordY/A_Ball.AccBCount*0.5f);
			A_Ball.AccCoordX = A_Ball.AccCoordY = 0;
			A_Ball.AccBCount = 0;
			AWE.Flow(ref Look.x, target.x, 19, 20);
			AWE.Flow(ref Look.z, target.z, 19, 20);
			if(AWE_trueGlobal.FixedCamera) pos = Look + new Vector3(0, 2.6f, -2.3f);
			else pos = Look + new Vector3(0, 1.9f, -1.8f);
		} else {
			pos = new Vector3(AWE.RADsin(CamCoord.x)*AWE.RADcos(CamCoord.y), AWE.RADsin(CamCoord.y), AWE.RADcos(CamCoord.x)*AWE.RADcos(CamCoord.y))*CamCoord.z;
		}
		transform.rotation = Quaternion.LookRotation(Look-pos);
		pos = pos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f))*(AWE.CamShake*0.0005f);
		AWE.Fade(ref AWE.CamShake, 0, 40);
		transform.position = pos;
		if(SkyDome != null) SkyDome.transform.position = pos;
	}
}
