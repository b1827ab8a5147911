/*
 * Moves by DirMove per sixtieth of a second and destroys itself after 0.07 s.
 */
using UnityEngine;

public class A_TurretBlt : MonoBehaviour {
	
	public Vector3 DirMove;
	
	void Start () {
		Destroy (this.gameObject, 0.07f);
	}
	
	void Update () {
	    transform.position += DirMove * Time.deltaTime * 60f;
	}
}
