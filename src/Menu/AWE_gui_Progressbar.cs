/*
 * Draws a horizontal bar whose width is PercentWidth times Progress, shifted so its left edge
 * stays put, and colours it from four ProgressColor entries by progress. Layout runs every
 * LateUpdate. The bar is rescaled when updates are forced or the width no longer matches Progress,
 * and it may follow AttachedTo on screen.
 */
using UnityEngine;

[ExecuteInEditMode()] 
public class AWE_gui_Progressbar : MonoBehaviour {

		public float PercentWidth = 0.1f; 
		public float PercentHeight = 0.1f; 
		
		public Color[] ProgressColor = new Color[4]; 
		public float Progress = 0.75f; 
		 
		
		public float alignHorizontal; 
		public float alignVertical; 
		public float YPercentOffset; 
		public bool SelfUpdateEveryFrame; 
		
		public bool AttachToObject;
		public GameObject AttachedTo;
		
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
			
			if(!AttachToObject) { 
				// The shift keeps the left edge fixed: PercentWidth 0.4 and Progress 0.5 give a
				// centre of 0.4, so the 0.2-wide bar spans 0.3 to 0.5, starting where the full bar
				// does.
				position.x = alignHorizontal * (1-PercentWidth)*0.5f + 0.5f - PercentWidth*(0.5f-Progress*0.5f);
			}
			
			float BlockHeightAspectRatio = (Screen.height+0.001f);
			Vector3 TamanoTex;
			
			if(SelfUpdateEveryFrame || AWE.ResolutionChanged || MyTransform.localScale.x != PercentWidth*Progress) {
				TamanoTex = new Vector3( PercentWidth*Progress , (Screen.width/BlockHeightAspectRatio)*PercentHeight, 1  );
				
				if(!AttachToObject) {
					position.y = alignVertical * (1-TamanoTex.y)*0.5f + 0.5f;
					position.y = position.y+(YPercentOffset/BlockHeightAspectRatio)*Screen.width;
				}
				MyTransform.localScale = TamanoTex; 
				
			}
		
			//--------------POSICION--------------
			if(AttachToObject) {
				Vector2 pos_screen = AWE.WorldToScreenPos(AttachedTo.transform.position); 
				position.x = pos_screen.x/Screen.width - PercentWidth*(0.5f-Progress*0.5f);
				position.y = (Screen.height-pos_screen.y)/BlockHeightAspectRatio;
			 
				position.y = position.y+(YPercentOffset/BlockHeightAspectRatio)*Screen.width;
			}
			
			MyTransform.position = position;
				
			
			// Progress 0.75 gives round(2.25)=2. Values outside 0..1 are clamped to indices 0..3.
			int IndexColor  = Mathf.RoundToInt(Progress*(4-1));
			if(IndexColor>=4) IndexColor=4-1;
			else if(IndexColor<0) IndexColor=0;
			
			// Copying the current alpha into the entry leaves fading to AWE_gui.
			ProgressColor[IndexColor].a = guiTexture.color.a;
			
			guiTexture.color = ProgressColor[IndexColor];
		}
}
