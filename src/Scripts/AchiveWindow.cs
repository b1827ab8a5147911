/*
 * Toggles the achievements window from AchivesButton and fills in the win count, a rank derived
 * from the wins, and the gained achievements. While the window is open, it shows the clicked
 * achievement's name and short description. Its first 15 children serve as the achievement
 * buttons.
 */
using UnityEngine;

public class AchiveWindow : MonoBehaviour {
	public Texture AchiveOpened;
	public AWE awe;
	public AWE_guiProc_button AchivesButton;
	public AWE_guiProc_button Close;
	public AWE_window AchWind;
	public AWE_guiProcText Victories;
	public AWE_guiProcText Rank;
	public AWE_guiProcText Describe;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Close.Action) {
			AchWind.SetVisible(false);
		}

		if (AchivesButton.Action) {
			if (AchWind.isVisible == false) {
				AchWind.SetVisible(true);
				Victories.TextLANG[AWE.LANG] = AWE_trueGlobal.WinsCounter.ToString();
				Victories.Refreh_Text_Lang();

				int Slev = 0;
				// Rank level from wins: under 5 gives 0, then the thresholds are 10, 25, 50, 75,
				// 100, 150 and 200. So 30 wins give 3, and 200 or more give 8. Ranks holds nine
				// entries per language.
				if (AWE_trueGlobal.WinsCounter < 5)
					Slev = 0;
				else if (AWE_trueGlobal.WinsCounter < 10)
					Slev = 1;
				else if (AWE_trueGlobal.WinsCounter < 25)
					Slev = 2;
				else if (AWE_trueGlobal.WinsCounter < 50)
					Slev = 3;
				else if (AWE_trueGlobal.WinsCounter < 75)
					Slev = 4;
				else if (AWE_trueGlobal.WinsCounter < 100)
					Slev = 5;
				else if (AWE_trueGlobal.WinsCounter < 150)
					Slev = 6;
				else if (AWE_trueGlobal.WinsCounter < 200)
					Slev = 7;
				else
					Slev = 8;

				Rank.TextLANG[AWE.LANG] =AWE_trueGlobal.Ranks[Slev+AWE.LANG*9];
				Rank.Refreh_Text_Lang();
				Describe.TextLANG[AWE.LANG] =" ";
				Describe.Refreh_Text_Lang();
				// Gained achievements get the opened texture; the others keep their current
				// texture.
				for (int i = 0; i < 15; i++) {
					if (AWE.AchivesGained[i]) {
						transform.GetChild(i).guiTexture.texture = AchiveOpened;
					}
				}
			}else{
				AchWind.SetVisible(false);
			}
		}
		if (AchWind.isVisible) {
			int act = -1;
			for (int i = 0; i < 15; i++) {
				if(transform.GetChild(i).GetComponent<AWE_guiProc_button>().Action){
					act = i;
					break;
				}
			}
			// Only languages 0 to 4 have text; for any other value, the description stays
			// unchanged.
			if(act!=-1){
				if (AWE.LANG == 0) {
					Describe.TextLANG[AWE.LANG] = awe.AchivesNames_LANG0[act] + "\n" + awe.AchivesDescribeShort_LANG0[act];
				} else if (AWE.LANG == 1) {
					Describe.TextLANG[AWE.LANG] = awe.AchivesNames_LANG1[act] + "\n" + awe.AchivesDescribeShort_LANG1[act];
				} else if (AWE.LANG == 2) {
					Describe.TextLANG[AWE.LANG] = awe.AchivesNames_LANG2[act] + "\n" + awe.AchivesDescribeShort_LANG2[act];
				} else if (AWE.LANG == 3) {
					Describe.TextLANG[AWE.LANG] = awe.AchivesNames_LANG3[act] + "\n" + awe.AchivesDescribeShort_LANG3[act];
				} else if (AWE.LANG == 4) {
					Describe.TextLANG[AWE.LANG] = awe.AchivesNames_LANG4[act] + "\n" + awe.AchivesDescribeShort_LANG4[act];
				}
				Describe.Refreh_Text_Lang();
			}
		}
	}
}
