/*
 * Sizes and places a GUITexture image in viewport units, using the same layout rules as the
 * button. Scale and an align-based position are applied when SelfUpdateEveryFrame or
 * AWE.ResolutionChanged holds. When AttachedToObject is set, the image follows its screen position
 * every frame. Visibility is passed to the AWE_gui on the same object.
 */
using UnityEngine;

[ExecuteInEditMode()] 
public class AWE_guiProc_image : MonoBehaviour {

		public float PercentWidth = 0.1f; 
		public float PercentHeight = 0.1f; 
		public float alignHorizontal; 
		public float alignVertical; 
		public float YPercentOffset; 
		public bool SelfUpdateEveryFrame; 
	
		public GameObject AttachedToObject;
		
		Transform MyTransform;
		AWE_gui Me;
	
		void Awake() {
			Me = gameObject.GetComponent<AWE_gui>();
			MyTransform = transform;
			LateUpdate();
		}
		public void SetVisible(bool vis) {
			Me.SetVisible(vis);
		}
		void LateUpdate () {
			//-------OBTENIENDO Position RATIO Image------------
			Vector3 position = MyTransform.position;
			if(SelfUpdateEveryFrame || AWE.ResolutionChanged) {
				float BlockHeightAspectRatio = Screen.height+0.001f;
				
				//---------CONFIGURACION DE TAMANO-----------
				Vector3 TamanoTex = new Vector3( PercentWidth , (Screen.width/BlockHeightAspectRatio)*PercentHeight, 1  );
				MyTransform.localScale = TamanoTex; 
		
				//--------------POSICION--------------
				if(AttachedToObject==null) {
					position.x = alignHorizontal * (1-TamanoTex.x)*0.5f + 0.5f;
					position.y = alignVertical * (1-TamanoTex.y)*0.5f + 0.5f;
					
					
					position.y = position.y+(YPercentOffset/BlockHeightAspectRatio)*Screen.width;
					MyTransform.position = position;
				}
			}
			if(AttachedToObject!=null) {
				 
				float BlockHeightAspectRatio = (Screen.height+0.001f);
				
				Vector2 tloc = AWE.WorldToScreenPos(AttachedToObject.transform.position);
				 
				position.x = tloc.x/Screen.width;
				// Screen y is flipped against the screen height before becoming a fraction.
				position.y = (Screen.height-tloc.y)/BlockHeightAspectRatio;
			 
				position.y = position.y+(YPercentOffset/BlockHeightAspectRatio)*Screen.width;
				MyTransform.position = position;
				
			}
		}
}
