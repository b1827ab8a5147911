/*
 * Drives a clickable GUITexture button that also lays itself out. MyUpdate turns the ShortCut key
 * or the public RemoteAction and RemoteDowned flags into one-call Action and Downed results. It
 * tints the colour, plays ClickSound and flips a check state, and AWE_gui's LateUpdate then fades
 * the tint back toward OriginalColor. LateUpdate places the element from align values or over
 * AttachedToObject.
 */
using UnityEngine;

[ExecuteInEditMode()] 
public class AWE_guiProc_button : MonoBehaviour {
		public bool Enabled;
		public KeyCode ShortCut;
		public float PercentWidth = 0.1f; 
		public float PercentHeight = 0.1f; 
		public float alignHorizontal; 
		public float alignVertical; 
		public float YPercentOffset; 
		public bool SelfUpdateEveryFrame; 
		public GameObject AttachedToObject;
		public AudioClip ClickSound;
		
		public Texture CheckStateON;
		public Texture CheckStateOFF;
		
		public string[] TextLANG = new string[5];
		
		public bool State = true;
		
		public bool Action,Downed,RemoteAction,RemoteDowned;
		
		Transform myTransform;
		AWE_gui MeGui;
		
	
		void Awake() {
			MeGui = GetComponent<AWE_gui>();
			myTransform = transform;
			// Within this class MyUpdate runs only here, so Action and Downed are refreshed only
			// when it is called.
			MyUpdate();
			LateUpdate();
		}
		public void SetVisible(bool vis) {
			MeGui.SetVisible(vis);
		}
		void Start() {
			if(CheckStateON!=null) SetCheced(State);
		}
		
		public void SetCheced(bool Check) {
			State = Check;
			if(Check) {
				guiTexture.texture = CheckStateON;
			} else {
				guiTexture.texture = CheckStateOFF;
			}
		}
	
		public void MyUpdate () {
			Action = false;
			Downed = false;
			if(MeGui.Visible) {
				
				//---------DETECTANDO EVENTOS---------
				Color Color = guiTexture.color;
				// Releasing the key sets RemoteAction, while holding it sets RemoteDowned. Both
				// flags are consumed and cleared below, so one release yields Action on one call.
				if(Enabled) {
					if(Input.GetKeyUp(ShortCut)) {
						RemoteAction = true;
					} else if(Input.GetKey(ShortCut)) {
						RemoteDowned = true;
					}
					 
					
					if(RemoteAction) {
						Action = true;
						RemoteAction = false;
					
						Color = MeGui.OriginalColor*1.6f;
						if(ClickSound!=null) AudioSource.PlayClipAtPoint(ClickSound, Camera.mainCamera.transform.position, 0.8f);
						
						// Assigning CheckStateON makes the button a toggle.
						if(CheckStateON!=null) {
							State = !State;
							SetCheced(State);
						}
					}
					if(RemoteDowned) {
						Downed = true;
						RemoteDowned = false;
						Color = MeGui.OriginalColor*1.15f;
					}
				} else {
					// A disabled button is dimmed to 70 percent of its original colour.
					Color = MeGui.OriginalColor*0.7f;
				}
				//---------CONFIGURA EL COLOR SEGUN ESTADO---------
		
					
				guiTexture.color = Color;
			} else {
				// Hidden buttons drop pending remote presses so they do not fire when shown again.
				RemoteAction = false;
				RemoteDowned = false;
			}
		}
	
		void LateUpdate () {
			Vector3 position = myTransform.position;
			if(SelfUpdateEveryFrame || AWE.ResolutionChanged) {
				float BlockHeightAspectRatio = (Screen.height+0.001f);
				
				//---------CONFIGURACION DE TAMANO-----------
				Vector3 TamanoTex = new Vector3( PercentWidth , (Screen.width/BlockHeightAspectRatio)*PercentHeight, 1  );
				myTransform.localScale = TamanoTex;
				
				//--------------POSICION--------------
				if(AttachedToObject==null) {
					// Multiplying by 1-scale keeps the element inside the screen: a width of 0.2
					// at alignHorizontal 1 gives a centre of 0.9.
					position.x = alignHorizontal * (1-TamanoTex.x)*0.5f + 0.5f;
					position.y = alignVertical * (1-TamanoTex.y)*0.5f + 0.5f;
					
					
					position.y = position.y+(YPercentOffset/BlockHeightAspectRatio)*Screen.width;  
					myTransform.position = position;
				}
			}
			if(AttachedToObject!=null) {
				float BlockHeightAspectRatio = (Screen.height+0.001f);
				
				Vector2 tloc = AWE.WorldToScreenPos(AttachedToObject.transform.position);
				 
				position.x = tloc.x/Screen.width;
				position.y = (Screen.height-tloc.y)/BlockHeightAspectRatio;
			 
				position.y = position.y+(YPercentOffset/BlockHeightAspectRatio)*Screen.width;
				myTransform.position = position;
				
			}
		}
}
