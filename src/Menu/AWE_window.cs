/*
 * Shows, hides and enables a window's direct children as one group. SetVisible saves each child's
 * visible or active state before hiding and restores it on showing, so children hidden inside the
 * window stay hidden. SetEnable passes the flag to buttons and text bars. Both rely on MyTransform
 * being set in Awake.
 */
using UnityEngine;

//-----------CAMBIA LA VISIBILIDAD DE OBJETOS SEGUN EL  MODO DE MOSTRAR-------
public class AWE_window : MonoBehaviour {
	public bool isVisible;
	public bool isEnable;
	Transform MyTransform;
	public void SetVisible(bool Vis) {
		
		// Repeated calls with the same value do nothing.
		if(isVisible!=Vis) {
			 
			isVisible = Vis;
			for(int a=0; a<MyTransform.GetChildCount();a++) {
			
				GameObject Temp = MyTransform.GetChild(a).gameObject;
				AWE_gui tMe;
				AWE_guiProcText tMe2;
				AWE_guiProcTextBar tMe3;
				tMe = Temp.GetComponent<AWE_gui>();
				if(tMe!=null) {
					if(!Vis) {
						tMe.RestoreVisiblity = tMe.Visible;
						tMe.SetVisible(Vis);
					} else tMe.SetVisible(tMe.RestoreVisiblity);
				}
				else {
					tMe2 = Temp.GetComponent<AWE_guiProcText>();
					if(tMe2!=null) {
						if(!Vis){
							tMe2.SetRestore(Temp.activeSelf);
							Temp.SetActive(Vis);
						}
						else {
							tMe2.VisRestore();
							// Reshown text is refreshed so a language change made while hidden is
							// picked up.
							tMe2.Refreh_Text_Lang();
						}
					} else {
						tMe3 = MyTransform.GetChild(a).GetComponent<AWE_guiProcTextBar>();
						if(tMe3!=null) {
							if(!Vis) {
								tMe3.SetRestore(Temp.activeSelf);
								Temp.SetActive(Vis);
							}
							else {
								tMe3.VisRestore();
							}
						}else Temp.SetActive(Vis);
					}
				}
			}
		}
	}
	public void SetEnable(bool Enable) {
		isEnable = Enable;
		for(int a=0; a<MyTransform.GetChildCount();a++) {
			
			AWE_gui tMe = MyTransform.GetChild(a).GetComponent<AWE_gui>();
			if(tMe!=null) {
				AWE_guiProc_button tMe1 = MyTransform.GetChild(a).GetComponent<AWE_guiProc_button>();
				if(tMe1!=null) {
					tMe1.Enabled = Enable;
				} 
			}
			else  {
				AWE_guiProcTextBar tMe1 = MyTransform.GetChild(a).GetComponent<AWE_guiProcTextBar>();
				if(tMe1!=null) {
					tMe1.Enabled = Enable;
				} 
			}
		}
	}
	void Awake() {
		MyTransform = transform;
	}
	void Start() {
		bool Vis = isVisible;
		// Flipping isVisible first gets past the guard so the initial isVisible value is applied
		// to the children.
		isVisible = !isVisible;
		SetVisible(Vis);
		SetEnable(isEnable);
	}
}
