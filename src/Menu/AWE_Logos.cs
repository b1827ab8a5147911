/*
 * Plays a timed splash sequence. Start picks the first logo by screen width and hides every logo
 * it finds. Update then alternates between showing one logo for 5 seconds and a 0.4-second gap,
 * using AWE_gui fades, and calls AWE.SetRenderMode(1) once the next slot is empty.
 */
using UnityEngine;

public class AWE_Logos : MonoBehaviour {
	private int LogoIndex;
	private bool Showed;
	static GameObject[] logos = new GameObject[5]; 
	private float show_Logos = 0.5f;
	void Start() {
		if (Screen.width==800) logos[0] = GameObject.Find("Logo1"); 
		else if (Screen.width==1024) logos[0] = GameObject.Find("Logo2"); 
		else logos[0] = GameObject.Find("Logo3");
		logos[1] = GameObject.Find("Logo4");
		logos[2] = GameObject.Find("Logo5");

		for(int a = 0;a<5;a++) {
			if(logos[a]==null) break;
			logos[a].guiTexture.color = new Color(0.5f,0.5f,0.5f,0);
			logos[a].GetComponent<AWE_gui>().SetVisible(false);
			logos[a].SetActive(false);
		}
	}
	void Update() {
		show_Logos-=Time.deltaTime;
		if(Input.anyKey || Input.GetMouseButtonDown(0)) {
			// Only a shown logo's 5-second timer can exceed 1, so a key or click skips straight to
			// the hide branch.
			if(show_Logos>1) {
				show_Logos=-1 ;
			}
		}
		
		if(show_Logos<0) {
			if(!Showed)	{
				if(logos[LogoIndex]!=null) {
					logos[LogoIndex].GetComponent<AWE_gui>().SetVisible(true);
					Showed = true;
				} else {
					AWE.SetRenderMode(1);
				}
				show_Logos = 5;
			} else {
				logos[LogoIndex].GetComponent<AWE_gui>().SetVisible(false);
				Showed = false;
				LogoIndex++;
				show_Logos = 0.4f;
			}
		}
	}
}
