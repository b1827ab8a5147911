/*
 * Scrolls a credits roll upward by reusing a fixed set of child text lines. Awake writes
 * successive Credits entries into the children and stacks them below the screen. Update moves
 * every child each frame. A child that leaves the top gets the next entry, and one dragged back
 * past the bottom gets an earlier entry. The roll returns to the stored render mode when all lines
 * are near the top or on a tap.
 */
using UnityEngine;

public class AWE_cast : MonoBehaviour {
	
	public Material Title;
	public Material Text;
	
	public string[] Credits;
	
	static int backRendermodeIndex = 1;
	int LinesOuted;
	void Awake() {
		LinesOuted = 0;
		for(int a = 0;a<transform.GetChildCount();a++) {
			if(LinesOuted<Credits.Length) {
				// An entry starting with an underscore is a heading: the underscore is stripped,
				// and the Title material and a larger font are used.
				if(Credits[LinesOuted].StartsWith("_")) {
					transform.GetChild(a).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] = Credits[LinesOuted].Remove(0,1);
					transform.GetChild(a).guiText.text = Credits[LinesOuted].Remove(0,1);
					transform.GetChild(a).GetComponent<AWE_guiProcText>().FontPercentWidth = 0.14f;
					transform.GetChild(a).GetComponent<AWE_guiProcText>().FontPercentHeight = 0.13f;
					transform.GetChild(a).guiText.material = Title;
				}
				else {
					transform.GetChild(a).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] = Credits[LinesOuted];
					transform.GetChild(a).guiText.text = Credits[LinesOuted];
					transform.GetChild(a).GetComponent<AWE_guiProcText>().FontPercentWidth = 0.11f;
					transform.GetChild(a).GetComponent<AWE_guiProcText>().FontPercentHeight = 0.12f;
					transform.GetChild(a).guiText.material = Text;
				}
			} else {
				transform.GetChild(a).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] = " ";
				transform.GetChild(a).guiText.text = " ";
			}
			// Each child starts 0.15 below the previous one, from -1.15, so the fourth child gets
			// -1.15-0.45=-1.6. LinesOuted counts children even past the end of Credits.
			transform.GetChild(a).GetComponent<AWE_guiProcText>().alignVertical = -1.15f - 0.15f*LinesOuted;
			LinesOuted++;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		bool Check = true;
		float speed = 0.25f * Time.deltaTime;
		if(AWE.Input_Downed[0]) {
			speed = speed * 0.5f; 
			// While held, the automatic speed halves and the vertical drag, in screen heights, is
			// subtracted, so dragging can reverse the scroll.
			speed -= AWE.Input_Frame_delta[0].y/Screen.height;
		}
		
		for(int a = 0;a<transform.GetChildCount();a++) {
			AWE_guiProcText pguiText = transform.GetChild(a).GetComponent<AWE_guiProcText>();
			pguiText.alignVertical+=speed;
			if(pguiText.alignVertical>1.15f && LinesOuted<Credits.Length) {
				
				if(Credits[LinesOuted].StartsWith("_")) {
					transform.GetChild(a).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] = Credits[LinesOuted].Remove(0,1);
					transform.GetChild(a).guiText.text = Credits[LinesOuted].Remove(0,1);
					pguiText.FontPercentWidth = 0.16f;
					pguiText.FontPercentHeight = 0.15f;
					transform.GetChild(a).guiText.material = Title;
				}
				else {
					transform.GetChild(a).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] = Credits[LinesOuted];
					transform.GetChild(a).guiText.text = Credits[LinesOuted];
					pguiText.FontPercentWidth = 0.13f;
				pguiText.FontPercentHeight = 0.14f;
					transform.GetChild(a).guiText.material = Text;
				}
				LinesOuted++;
				// Shifting down by 2.3 wraps the line to the bottom: 1.16 becomes -1.14.
				pguiText.alignVertical-=1.15f*2;
			}
			
			// Scrolling back refills the line with the entry 16 behind the counter and moves it up
			// 2.3, undoing a forward wrap.
			if(pguiText.alignVertical<-1.15f && LinesOuted>15) {
				if(Credits[LinesOuted-16].StartsWith("_")) {
					transform.GetChild(a).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] = Credits[LinesOuted-16].Remove(0,1);
					transform.GetChild(a).guiText.text = Credits[LinesOuted-16].Remove(0,1);
					pguiText.FontPercentWidth = 0.16f;
					pguiText.FontPercentHeight = 0.15f;
					transform.GetChild(a).guiText.material = Title;
				}
				else {
					transform.GetChild(a).GetComponent<AWE_guiProcText>().TextLANG[AWE.LANG] = Credits[LinesOuted-16];
					transform.GetChild(a).guiText.text = Credits[LinesOuted-16];
					pguiText.FontPercentWidth = 0.13f;
					pguiText.FontPercentHeight = 0.14f;
					transform.GetChild(a).guiText.material = Text;
				}	
				LinesOuted--;
				pguiText.alignVertical+=1.15f*2;
			}
			
			// The roll ends on its own only when no child is below 0.9.
			if(pguiText.alignVertical<0.9f) {
				Check = false;
			}
		}
		
		if(AWE.Input_click[0] && !AWE.Input_Moving[0]) Check = true;
		
		if(Check) AWE.SetRenderMode(backRendermodeIndex);
	}
}
