/*
 * Runs the store window for six purchasable grades. Each grade's current count, limit and cost
 * live in AWE_trueGlobal. CallStore fills the price and count labels, clears the selection and
 * shows the window with the player's flag, uniform, hat and eyes. Update closes or opens the
 * window from its buttons and moves the selector to a pressed grade. On a buy press it spends
 * money through LinkMapMenu, raises the grade, applies the grade's effect, refreshes the labels
 * and saves.
 */
using UnityEngine;

public class Store_Window : MonoBehaviour 
{
	public AWE_window SelfWin;
	public AbilsPanel DownPanel;
	public A_menu_map LinkMapMenu;

	public AWE_window NotAllAbilsList;
	
	
	public AWE_guiProc_button OpenStoreBtn;
	
	
	public AWE_guiProc_button[] Grade;
	public AWE_guiProc_image Selector;
	public AWE_guiProc_image BuyAnimation;
	
	
	public AWE_guiProcText[] CostOutput;
	public AWE_guiProcText[] CountOutput;
	
	
	
	public AWE_guiProc_button CloseBtn;
	/// <summary>
	/// Index of the grade chosen for purchase. It is -1 when no grade is chosen or the chosen grade
	/// is at its limit, and being static it is shared by every instance.
	/// </summary>
	public static int SelectedToBuy = -1;

	public AWE_guiProc_button ButBtn;
	public AWE_guiProcText ButTxt;
	
	public AWE_guiProcText AskGrade;
	public AWE_guiProcText DescribeGrade;
	
	
	public AWE_guiProcText CountryOutPut;
	public GUITexture CountryFlag;
	public GUITexture CountryEyes;
	public GUITexture CountryForm;
	public GUITexture CountryHat;
	
	public AWE_guiProc_button Garder;
	
	/// <summary>
	/// Flags and uniforms are indexed by CountrySelectedTeam1, hats by hatSelectedTeam1, and eyes
	/// by eyeSelectedTeam1 plus one.
	/// </summary>
	public Texture[] FLAGS = new Texture[40];
	public Texture[] FORMS = new Texture[40];
	public Texture[] HATS = new Texture[8];
	public Texture[] EYES = new Texture[13];
	
	// Use this for initialization
	void Start ()
	{
	}
	
	public void CallStore()
	{
		if(!SelfWin.isVisible)
		{
			// Six grades are assumed, so Grade, CostOutput and CountOutput need at least six
			// entries. A grade at its limit shows "-" instead of a price, and the count reads like
			// [2/5].
			for(int i=0;i<6;i++)
			{
				if(AWE_trueGlobal.GradesCur[i] != AWE_trueGlobal.GradesLim[i])
					CostOutput[i].TextLANG[AWE.LANG] = AWE_trueGlobal.GradesCost[i] + "$";
				else CostOutput[i].TextLANG[AWE.LANG] = "-";
				CostOutput[i].Refreh_Text_Lang();
				CountOutput[i].TextLANG[AWE.LANG] = "[" + AWE_trueGlobal.GradesCur[i] + "/" + AWE_trueGlobal.GradesLim[i] + "]"; 
				CountOutput[i].Refreh_Text_Lang();
			}
			// Opening starts with no selection, so the selector, buy button and texts stay hidden
			// until a grade is pressed.
			SelectedToBuy = -1;
			
			SelfWin.SetVisible(true);

			ButBtn.SetVisible(false);
			
			Selector.SetVisible(false);
			BuyAnimation.SetVisible(false);
			ButTxt.SetVisible(false);
			
			DescribeGrade.SetVisible(false);
			AskGrade.SetVisible(false);

			if(AWE_trueGlobal.CountrySelectedTeam1 != -1)
			{
				CountryOutPut.TextLANG[AWE.LANG] = AWE_trueGlobal.Countries[AWE_trueGlobal.CountrySelectedTeam1];
				CountryOutPut.Refreh_Text_Lang();
				
				CountryFlag.texture = FLAGS[AWE_trueGlobal.CountrySelectedTeam1];
				CountryForm.texture = FORMS[AWE_trueGlobal.CountrySelectedTeam1];
			}
				
			// A hat index of -1 hides the hat instead of indexing HATS.
			if(AWE_trueGlobal.hatSelectedTeam1 == -1) CountryHat.GetComponent<AWE_gui>().SetVisible(false);
			else
			{
				CountryHat.GetComponent<AWE_gui>().SetVisible(true);
				CountryHat.texture = HATS[AWE_trueGlobal.hatSelectedTeam1];
			}
			// The +1 offset maps an eye selection of -1 to EYES[0].
			CountryEyes.texture = EYES[AWE_trueGlobal.eyeSelectedTeam1+1];
		}
	}
	
	void Update () 
	{
		if(CloseBtn.Action || Garder.Action)
		{
			SelfWin.SetVisible(false);
			NotAllAbilsList.SetVisible(false);
		}
		
		if(OpenStoreBtn.Action) CallStore();
		
		if(SelfWin.isVisible)
		{
			for(int i=0;i<6;i++)
			{
				if(Grade[i].Action)
				{
					SelectedToBuy = -1;
					// A grade at its limit still gets the selector and its description, but
					// SelectedToBuy stays -1, so the buy controls stay hidden.
					if(AWE_trueGlobal.GradesCur[i] != AWE_trueGlobal.GradesLim[i])
						SelectedToBuy = i;
						
					Selector.alignHorizontal = Grade[i].alignHorizontal;
					Selector.alignVertical = Grade[i].alignVertical;
					Selector.YPercentOffset = Grade[i].YPercentOffset;
					Selector.SetVisible(true);
					Selector.guiTexture.color = Selector.GetComponent<AWE_gui>().OriginalColor;
					
					BuyAnimation.alignHorizontal = Grade[i].alignHorizontal;
					BuyAnimation.alignVertical = Grade[i].alignVertical;
					BuyAnimation.YPercentOffset = Grade[i].YPercentOffset;
					
					if(SelectedToBuy == -1)
					{
						DescribeGrade.TextLANG[AWE.LANG] = Grade[i].TextLANG[AWE.LANG];
						DescribeGrade.Refreh_Text_Lang();
						DescribeGrade.SetVisible(true);
						AskGrade.SetVisible(false);
						ButBtn.SetVisible(false);
						ButTxt.SetVisible(false);
					}else{
						DescribeGrade.TextLANG[AWE.LANG] = Grade[i].TextLANG[AWE.LANG];
						DescribeGrade.Refreh_Text_Lang();
						
						DescribeGrade.SetVisible(true);
						AskGrade.SetVisible(true);
						ButBtn.SetVisible(true);
						ButTxt.SetVisible(true);
					}
					break;
				}
			}

			// A purchase needs a buy press, a selection, room below the limit, and DecreaseModeny
			// returning true. If any of these fails, nothing changes.
			if(ButBtn.Action && SelectedToBuy != -1)
			if(AWE_trueGlobal.GradesCur[SelectedToBuy] < AWE_trueGlobal.GradesLim[SelectedToBuy])
			if(LinkMapMenu.DecreaseModeny(AWE_trueGlobal.GradesCost[SelectedToBuy]))
			{
				AWE_trueGlobal.GradesCur[SelectedToBuy]++;
				
				BuyAnimation.GetComponent<AWE_gui>().SetVisible(true);
				BuyAnimation.guiTexture.color = BuyAnimation.GetComponent<AWE_gui>().OriginalColor;
				BuyAnimation.GetComponent<AWE_gui>().SetVisible(false);
				
				// Grade 1 rescales each slot's count from the old per-pick amount to the new one,
				// and skips types 24 and above.
				if(SelectedToBuy == 1)
				{
					for(int i = 0; i < 7; i++)
					{
						if(AWE_trueGlobal.SelectedAbilsType7[i] < 24)
						{
							int j = AWE_trueGlobal.SelectedAbilsType7[i];
							float perPick = AWE_trueGlobal.abilsCountPick[j];
							
							// Per-pick is the base amount plus 10% per grade level. Example: with
							// base 10 and grade now 2, the old per-pick is 11, so a count of 22
							// gives 2 picks, and the new per-pick of 12 makes it 24. Integer
							// division drops any remainder.
							perPick+= (perPick*0.1f)*(AWE_trueGlobal.GradesCur[1]-1);
							
							int count = AWE_trueGlobal.SelectedAbilsCount7[i]/Mathf.RoundToInt(perPick);
							
							perPick = AWE_trueGlobal.abilsCountPick[j];
							perPick+= (perPick*0.1f)*(AWE_trueGlobal.GradesCur[1]);
							AWE_trueGlobal.SelectedAbilsCount7[i] = count*Mathf.RoundToInt(perPick);
						}
					}
					//AbilRefresh
					DownPanel.UpdateAbilsTexturesAndCount();
				}else
				if(SelectedToBuy == 0)
				{
					// Only the first of slots 5 and 6 that holds type 26 becomes 24.
					if(AWE_trueGlobal.SelectedAbilsType7[5] == 26)
					{
						AWE_trueGlobal.SelectedAbilsType7[5] = 24;
					}else if(AWE_trueGlobal.SelectedAbilsType7[6] == 26)
					{
						AWE_trueGlobal.SelectedAbilsType7[6] = 24;
					}
					DownPanel.UpdateAbilsTexturesAndCount();
				}else
				if(SelectedToBuy == 3)
				{
					AWE_trueGlobal.CurrentAbilPoints++;
				}
				
				
				
				for(int i=0;i<6;i++)
				{
					if(AWE_trueGlobal.GradesCur[i] != AWE_trueGlobal.GradesLim[i])
						CostOutput[i].TextLANG[AWE.LANG] = AWE_trueGlobal.GradesCost[i] + "$";
					else CostOutput[i].TextLANG[AWE.LANG] = "-";
					CostOutput[i].Refreh_Text_Lang();
					CountOutput[i].TextLANG[AWE.LANG] = "[" + AWE_trueGlobal.GradesCur[i] + "/" + AWE_trueGlobal.GradesLim[i] + "]"; 
					CountOutput[i].Refreh_Text_Lang();
				}

				// Reaching the limit hides the buy controls, though SelectedToBuy itself stays
				// set.
				if(AWE_trueGlobal.GradesCur[SelectedToBuy] == AWE_trueGlobal.GradesLim[SelectedToBuy])
				{
					ButBtn.SetVisible(false);
					ButTxt.SetVisible(false);	
				}
				
				A_menu_map.SAVE();
			}
		}
	}
	
	
}
