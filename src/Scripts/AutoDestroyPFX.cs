/*
 * Destroys its GameObject once its particle system has no particles left and at least half a
 * second has passed.
 */
using UnityEngine;

public class AutoDestroyPFX : MonoBehaviour {
	float waitSecond = 0.5f;

	void Start () {
		waitSecond = 0.5f;
	}
	void Update () {
		if (waitSecond >= 0) waitSecond -= Time.deltaTime;
		if ( particleSystem != null &&  particleSystem.particleCount == 0 && waitSecond<0 ) {
			Destroy(this.gameObject);
		}
	}
}
