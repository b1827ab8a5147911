/*
 * Lays out a GUIText in viewport units. With SelfUpdateEveryFrame or AWE.ResolutionChanged, it
 * sets scale and a position from align values in -1..1. When AttachToObject is set, it follows the
 * screen position of AttachedTo every frame. Text comes from TextLANG at index AWE.LANG.
 */
using UnityEngine;

[ExecuteInEditMode()] 
public class AWE_guiProcText : MonoBehaviour {
		bool RestoreVisiblity;
		public float FontPercentWidth = 0.1f; 
		public float FontPercentHeight = 0.1f; 
		public float alignHorizontal; 
		public float alignVertical; 
		public float XPercentOffset; 
		public float YPercentOffset; 
		public bool SelfUpdateEveryFrame; 
		public bool AttachToObject; 
		public GameObject AttachedTo;

		public string[] TextLANG = new string[5];
	
		Transform MyTransform;
		
		public void Refreh_Text_Lang() {
			guiText.text = TextLANG[AWE.LANG];
		}
		
		public void SetVisible(bool vis) {
			gameObject.SetActive(vis);
		}
		public void VisRestore() {
			gameObject.SetActive(RestoreVisiblity);
		}
		public void SetRestore(bool rest) {
			RestoreVisiblity = rest;
		}
		
		void Awake() {
			MyTransform = transform;
			LateUpdate();
			
			RestoreVisiblity = gameObject.activeSelf;
		}
	
		void Start() {
			guiText.text = TextLANG[AWE.LANG];
		}
	
		void LateUpdate () {
			if(SelfUpdateEveryFrame || AWE.ResolutionChanged) {
				//-------OBTENIENDO Position RATIO TEXT------------
				Vector3 position = MyTransform.position;
				 
				// Adding 0.001 keeps the division defined when the height is 0.
				float BlockHeightAspectRatio = (Screen.height+0.001f);

				//---------CONFIGURACION DE TAMANO-----------
				Vector3 TamanoTex = new Vector3(   FontPercentWidth ,   (Screen.width/BlockHeightAspectRatio)*FontPercentHeight   , 1  );
				// Height is a fraction of screen width: at 1280x720, a FontPercentHeight of 0.1
				// gives about 0.178.
				MyTransform.localScale = TamanoTex; 
		
				//--------------POSICION--------------
				if(!AttachToObject) {
					// Align -1..1 maps to 0..1, so an alignVertical of -1.15 lands at -0.075, just
					// below the screen.
					position.x = alignHorizontal*0.5f + 0.5f;
					position.y = alignVertical*0.5f + 0.5f;
					
					position.x = position.x+XPercentOffset;
					position.y = position.y+(YPercentOffset/BlockHeightAspectRatio)*Screen.width;
					MyTransform.position = position;
				}
			}
			if(AttachToObject) {
				 
				float BlockHeightAspectRatio = (Screen.height+0.001f);
				Vector3 pos = MyTransform.position; 
				
				Vector2 tloc = AWE.WorldToScreenPos(AttachedTo.transform.position);
				 
				pos.x = tloc.x/Screen.width;
				// Screen y is flipped against the screen height before becoming a fraction.
				pos.y = (Screen.height-tloc.y)/BlockHeightAspectRatio;
			 
				pos.x = pos.x+XPercentOffset;
				pos.y = pos.y+(YPercentOffset/BlockHeightAspectRatio)*Screen.width;
				MyTransform.position = pos;
			}
		}
}
