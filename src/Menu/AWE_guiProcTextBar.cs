/*
 * Draws an editable text area through OnGUI, with its layout kept in screen percentages.
 * LateUpdate recomputes the area while UpdateStyle, SelfUpdateEveryFrame or AWE.ResolutionChanged
 * holds. OnGUI applies the font to the shared skin once. It then draws with GUI.matrix scaled by
 * FontSizeX and FontSizeY, so the area is stored divided by those factors.
 */
using UnityEngine;

public class AWE_guiProcTextBar : MonoBehaviour {
		bool RestoreVisiblity;
		public bool Enabled;
		public float PercentWidth;
		public float PercentHeight;
		public float alignHorizontal; 
		public float alignVertical; 
		public float YPercentOffset; 
		public float PercentFontSizeX; 
		public float PercentFontSizeY; 
		float FontSizeX,FontSizeY;
		public bool SelfUpdateEveryFrame; 
		
		public int LimitLenght;
		public string text = "SomeEditable Text";
		public bool AllowEnter = true;
		public Color textColor;
		public Font SetFont;
		public Material SetFontMaterial;
		
		private Rect TexBarArea;
		private bool UpdateStyle = true;
		
		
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
			// Both factors scale with screen width: a PercentFontSizeX of 0.1 at 1000 pixels wide
			// gives 1.
			FontSizeX = PercentFontSizeX*0.01f*Screen.width;
			FontSizeY = PercentFontSizeY*0.01f*Screen.width;
			LateUpdate();
			
			RestoreVisiblity = gameObject.activeSelf;
		}
	
		void Start() {
			UpdateStyle = true;
		}
	
		void LateUpdate () {
			if(SelfUpdateEveryFrame || AWE.ResolutionChanged || UpdateStyle) {
				//-------OBTENIENDO Position RATIO TEXT------------
				FontSizeX = PercentFontSizeX*0.01f*Screen.width;
				FontSizeY = PercentFontSizeY*0.01f*Screen.width;
				Vector2 Position_xy;
				
				Vector2 TamanoTex = new Vector2(   PercentWidth/FontSizeX , ((float)Screen.width/(float)Screen.height)*PercentHeight   );
				
				Position_xy = new Vector2(   (alignHorizontal*(1-PercentWidth)*0.5f+0.5f)/FontSizeX     ,   alignVertical*(1-TamanoTex.y)*0.5f-0.5f	);   
				Position_xy.y = Position_xy.y + YPercentOffset/(float)Screen.height*Screen.width;
				
				
				
				// Take 1000x500 with both factors 1, PercentWidth 0.5, PercentHeight 0.1 and zero
				// align and offset. This gives width 500, height 0.2*500=100, x
				// (0.5-0.25)*1000=250 and y (0.5-0.1)*500=200, a centred box.
				TexBarArea	= new Rect(    (Position_xy.x-TamanoTex.x*0.5f)*Screen.width ,  (-Position_xy.y-TamanoTex.y*0.5f)*(float)Screen.height/FontSizeY     ,   TamanoTex.x*Screen.width,     TamanoTex.y/FontSizeY*(float)Screen.height	);
			}
		}
		
		void OnGUI() {
			if(UpdateStyle) { 
				// UpdateStyle stays true until the first OnGUI, so the area is recomputed every
				// frame until then. The font change affects every text area drawn with GUI.skin.
				UpdateStyle = false;
				GUI.skin.textArea.font = SetFont;
				GUI.skin.textArea.font.material = SetFontMaterial;
				GUI.skin.textArea.fontSize = 29;
			}
			
			GUI.color = textColor;
			if(Enabled) {
				Vector3 position = new Vector3(0, 0, 0);
				Quaternion rotation = Quaternion.Euler(0, 0, 0);
				Vector3 scale = new Vector3(FontSizeX, FontSizeY, 1);
				Matrix4x4 matrix = Matrix4x4.TRS(position, rotation, scale);
				GUI.matrix  = matrix;
				// A LimitLenght of 0 leaves the length unbounded. With AllowEnter off, newlines
				// are stripped after every edit.
				if(LimitLenght==0) text = GUI.TextArea (TexBarArea, text);
				else text = GUI.TextArea (TexBarArea, text, LimitLenght);
				if(!AllowEnter) text = text.Replace("\n", string.Empty);
				
			}
		}
}
