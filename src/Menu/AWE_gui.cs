/*
 * Fades a GUITexture in and out. SetVisible(true) activates the object at zero alpha. Each
 * LateUpdate passes the colour channels to AWE.Fade with OriginalColor, and alpha with
 * OriginalColor.a or 0, and deactivates the object once hidden alpha reaches exactly 0.
 */
using UnityEngine;

public class AWE_gui : MonoBehaviour {
	public bool Visible;
	public bool RestoreVisiblity;
	public Color OriginalColor = Color.grey;
	
	public void SetVisible(bool vis) {
		if(Visible!=vis) {
			if(vis) {
				gameObject.SetActive(true);
				Color col = guiTexture.color;
				col.a = 0;
				guiTexture.color = col;
			}
			Visible = vis;
		}
	}
	
	void Awake() {
		guiTexture.color = new Color(OriginalColor.r,OriginalColor.g,OriginalColor.b,0);
		RestoreVisiblity = Visible;
	}
	
	void LateUpdate() {
		Color col = guiTexture.color;
		AWE.Fade(ref col.r , OriginalColor.r , 1.5f);
		AWE.Fade(ref col.g , OriginalColor.g , 1.5f);
		AWE.Fade(ref col.b , OriginalColor.b , 1.5f);
		guiTexture.color = col;
		if(Visible) {
			AWE.Fade(ref col.a , OriginalColor.a , 3);
		} else {
			AWE.Fade(ref col.a , 0 , 3);
			if(col.a==0) gameObject.SetActive(false);
		}
		guiTexture.color = col;
	}
}
