/*
 * Controls one rain cloud for ten seconds of unpaused time. Every 3 to 8 seconds it plays a
 * lightning clip and shows a short flash. Every frame, it affects tagged objects in a square
 * around the cloud: players, fans, the ball and cows get Burning = -0.1, players also get
 * AccuracyInCalc = 2, and firewalls and glue get hidingTimer = 20. The object destroys itself when
 * its timer runs out.
 */
using UnityEngine;

public class A_Raining : MonoBehaviour {

	/// <summary>
	/// Remaining life in seconds. It counts only while the game is not paused.
	/// </summary>
	float timer = 10f;

	float FlashTime = 2;

	public GameObject FlashPrefab;

	public Material FlashTex;

	/// <summary>
	/// Index 4 plays once at spawn and indices 0 to 2 play on flashes, so the array needs at least
	/// five clips.
	/// </summary>
	public AudioClip[] FlashRain = new AudioClip[5];
	

	void Start () {

		timer = 10;

		// Delays the first flash by 2 to 8 s. Later flashes come every 3 to 8 s.
		FlashTime = Random.Range(2f, 8f);

		AudioSource.PlayClipAtPoint(FlashRain[4], transform.position);
		
	}

	void Update () {

		if (!AWE_trueGlobal.Pause) {

			if (timer > 0) {

				FlashTime -= Time.deltaTime;

				if (FlashTime <= 0) {

					FlashTime = Random.Range(3f,8f);

					// The integer Range excludes its maximum, so only clips 0, 1 and 2 are chosen
					// here.
					AudioSource.PlayClipAtPoint(FlashRain[Random.Range(0, 3)], transform.position);

					// Picks one of four texture quadrants, with offsets 0 or 0.5 on each axis.
					// This changes the referenced Material itself, so every renderer that uses it
					// shows the new quadrant.
					FlashTex.mainTextureOffset = new Vector2(Random.Range(0, 2) * 0.5f, Random.Range(0, 2) * 0.5f);

					// The flash is a short visual, removed after 0.15 s.
					GameObject newprefab = Instantiate(FlashPrefab, transform.position, Quaternion.Euler(-90, 0, 0)) as GameObject;
					Destroy(newprefab, 0.15f);

				}

				// Each tag below is checked against an open 0.6 by 0.6 square centred on the cloud
				// in x and z; height is ignored. Example: a cloud at x = 1 affects x strictly
				// between 0.7 and 1.3. The values are written again every frame an object stays
				// inside.
				foreach (GameObject team in GameObject.FindGameObjectsWithTag("team1")) {
					
					if (team.transform.position.x > transform.position.x	- 0.3f) {
						if (team.transform.position.x < transform.position.x	+ 0.3f) {
							if (team.transform.position.z > transform.position.z	- 0.3f) {
								if (team.transform.position.z < transform.position.z	+ 0.3f) {
									team.GetComponent<A_PlayerAI>().Burning = -0.1f;
									team.GetComponent<A_PlayerAI>().AccuracyInCalc = 2f;
								}
							}
						}
					}
					
				};
				
				foreach (GameObject team in GameObject.FindGameObjectsWithTag("team2")) {
					
					if (team.transform.position.x > transform.position.x	- 0.3f) {
						if (team.transform.position.x < transform.position.x	+ 0.3f) {
							if (team.transform.position.z > transform.position.z	- 0.3f) {
								if (team.transform.position.z < transform.position.z	+ 0.3f) {
									team.GetComponent<A_PlayerAI>().Burning = -0.1f;
									team.GetComponent<A_PlayerAI>().AccuracyInCalc = 2f;
								}
							}
						}
					}
					
				};
				
				foreach (GameObject team in GameObject.FindGameObjectsWithTag("FAN1")) {
					
					if (team.transform.position.x > transform.position.x	- 0.3f) {
						if (team.transform.position.x < transform.position.x	+ 0.3f) {
							if (team.transform.position.z > transform.position.z	- 0.3f) {
								if (team.transform.position.z < transform.position.z	+ 0.3f) {
									team.GetComponent<A_PlayerFAN>().Burning = -0.1f;
								}
							}
						}
					}
					
				};
				
				foreach (GameObject team in GameObject.FindGameObjectsWithTag("FAN2")) {
					
					if (team.transform.position.x > transform.position.x	- 0.3f) {
						if (team.transform.position.x < transform.position.x	+ 0.3f) {
							if (team.transform.position.z > transform.position.z	- 0.3f) {
								if (team.transform.position.z < transform.position.z	+ 0.3f) {
									team.GetComponent<A_PlayerFAN>().Burning = -0.1f;
								}
							}
						}
					}
					
				};
				
				foreach (GameObject team in GameObject.FindGameObjectsWithTag("Ball")) {
					
					if (team.transform.position.x > transform.position.x	- 0.3f) {
						if (team.transform.position.x < transform.position.x	+ 0.3f) {
							if (team.transform.position.z > transform.position.z	- 0.3f) {
								if (team.transform.position.z < transform.position.z	+ 0.3f) {
									team.GetComponent<A_Ball>().Burning = -0.1f;
								}
							}
						}
					}
					
				};

				foreach (GameObject Items in GameObject.FindGameObjectsWithTag("Cow")) {
					
					if (Items.transform.position.x > transform.position.x - 0.3f) {
						if (Items.transform.position.x < transform.position.x + 0.3f) {
							if (Items.transform.position.z > transform.position.z	- 0.3f) {
								if (Items.transform.position.z < transform.position.z	+ 0.3f) {
									Items.GetComponent<A_Cow>().Burning = -0.1f;
								}
							}
						}
					}
					
				};

				// Firewalls use a deeper z band of ±0.4, so the box for them is 0.6 by 0.8.
				foreach (GameObject Items in GameObject.FindGameObjectsWithTag("Firewall")) {
					
					if (Items.transform.position.x > transform.position.x - 0.3f) {
						if (Items.transform.position.x < transform.position.x + 0.3f) {
							if (Items.transform.position.z > transform.position.z	- 0.4f) {
								if (Items.transform.position.z < transform.position.z	+ 0.4f) {
									Items.GetComponent<A_Firewall>().hidingTimer = 20;
								}
							}
						}
					}
					
				};

				foreach (GameObject Items in GameObject.FindGameObjectsWithTag("Gluer")) {
					
					if (Items.transform.position.x > transform.position.x - 0.3f) {
						if (Items.transform.position.x < transform.position.x + 0.3f) {
							if (Items.transform.position.z > transform.position.z	- 0.3f) {
								if (Items.transform.position.z < transform.position.z	+ 0.3f) {
									Items.GetComponent<A_Glue>().hidingTimer = 20;
								}
							}
						}
					}
					
				};

				// Example: with no pauses the cloud lasts 10 s. Paused frames skip this decrement,
				// which extends its life.
				timer -= Time.deltaTime;

				if (timer <= 0) {

					Destroy(gameObject);

				}
			}
		}

	}
	
}
