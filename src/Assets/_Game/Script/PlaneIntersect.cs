using UnityEngine;

// The point of the ground plane (y = 0) under the mouse, seen from the main camera
public class PlaneIntersect : MonoBehaviour {
	public static Vector3 Cursor3D;

	void Update() {
		Ray ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
		if(ray.direction.y < 0) {
			Cursor3D = ray.origin + ray.direction*(-ray.origin.y/ray.direction.y);
			Cursor3D.y = 0;
		}
	}
}
