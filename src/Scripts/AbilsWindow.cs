/*
 * Runs the list of 24 abilities. It labels each ability as picked, pickable or locked, turns list
 * clicks into picks for the seven slots in AWE_trueGlobal, shows name and description hints, and
 * animates the stack icons. Stack, StackTarget, StackGUI and StackPidjom are parallel arrays that
 * AbilsPanel also writes. An entry is in use while its StackGUI is visible, and each frame it
 * glides toward its StackTarget button. A pick only happens when menuMapLink.DecreaseAbil()
 * returns true.
 */
using UnityEngine;
using System.Collections;

public class AbilsWindow : MonoBehaviour {
	public AWE_window NoAbils;
	public AWE_window NoFreeSlots;
	public A_menu_map menuMapLink;
	public AbilsPanel abilpanelLink;
	public AWE_window AbilListWindow;
	public Texture UnlockButton;
	public Texture PickButton;
	public Texture PickedButton;
	public AudioClip BuySound;
	public AWE_guiProc_button[] AbilsListButtons;
	public AWE_guiProcText[] AbilsCostOrCount;
	public AWE_guiProc_image[] Stack;
	public AWE_guiProc_button[] StackTarget;
	/// <summary>
	/// Awake fills StackGUI from Stack, so Stack needs at least as many entries as StackGUI.
	/// </summary>
	public AWE_gui[] StackGUI = new AWE_gui[12];
	/// <summary>
	/// For each stack entry, holds the slot's pick count when the entry was added; this lifts the
	/// icon and marks the newest stack for removal.
	/// </summary>
	public int[] StackPidjom = new int[12];
	public AWE_guiProc_image SelectedAbil;
	/// <summary>
	/// Static flag that closes the window on the next Update and is then cleared.
	/// </summary>
	public static bool ReqwestClose;
	/// <summary>
	/// Ability index clicked this frame, or -1 when none; it is rewritten on every Update.
	/// </summary>
	public static int ClickOnAbilIndex = -1;
	/// <summary>
	/// Index of a locked ability shown as selected, or -1.
	/// </summary>
	public static int LockedSelected = -1;
	public AWE_guiProc_button Close;
	public AWE_guiProc_button CloseNoFrPlace;
	public AWE_guiProcText HintAbilName;
	public AWE_guiProcText HintAbilDesc;

	/// <summary>
	/// For each ability: if it is held in any slot, it shows the per-pick amount and PickedButton.
	/// If it is opened, it shows the amount and PickButton. Otherwise it shows a blank label,
	/// UnlockButton and the buy sound.
	/// </summary>
	public void RefreshAbilsTexturesAndLabels() {
		for (int i = 0; i < 24; i++) {
			if (i < 24) {
				if (AWE_trueGlobal.SelectedAbilsType7[0] == i ||
				    AWE_trueGlobal.SelectedAbilsType7[1] == i ||
				    AWE_trueGlobal.SelectedAbilsType7[2] == i ||
				    AWE_trueGlobal.SelectedAbilsType7[3] == i ||
				    AWE_trueGlobal.SelectedAbilsType7[4] == i ||
				    AWE_trueGlobal.SelectedAbilsType7[5] == i ||
				    AWE_trueGlobal.SelectedAbilsType7[6] == i) {
					float ce = AWE_trueGlobal.abilsCountPick[i];
					ce = ce + (ce * 0.1f * AWE_trueGlobal.GradesCur[1]);
					AbilsCostOrCount[i].TextLANG[AWE.LANG] = Mathf.RoundToInt(ce).ToString();
					AbilsCostOrCount[i].Refreh_Text_Lang();
					AbilsListButtons[i].guiTexture.texture = PickedButton;
					AbilsListButtons[i].ClickSound = null;
					continue;
				}
			}
			if (AWE_trueGlobal.ProfileOpenedAbilities[i]) {
				float ce = AWE_trueGlobal.abilsCountPick[i];
				ce = ce + (ce * 0.1f * AWE_trueGlobal.GradesCur[1]);
				AbilsCostOrCount[i].TextLANG[AWE.LANG] = Mathf.RoundToInt(ce).ToString();
				AbilsCostOrCount[i].Refreh_Text_Lang();
				AbilsListButtons[i].guiTexture.texture = PickButton;
				AbilsListButtons[i].ClickSound = null;
			} else {
				AbilsCostOrCount[i].TextLANG[AWE.LANG] = " ";
				AbilsCostOrCount[i].Refreh_Text_Lang();
				AbilsListButtons[i].guiTexture.texture = UnlockButton;
				AbilsListButtons[i].ClickSound = BuySound;
			}
		}
	}

	void Awake() {
		for (int i = 0; i < StackGUI.Length; i++) {
			StackGUI[i] = Stack[i].GetComponent<AWE_gui>();
		}
	}

	void Update() {

		// Closing clears the selection and hints, hides the list and its popups, then refreshes
		// the panel's slot visuals.
		if (Close.Action || ReqwestClose) {
			ReqwestClose = false;
			SelectedAbil.SetVisible(false);
			LockedSelected = -1;
			HintAbilDesc.TextLANG[AWE.LANG] = " ";
			HintAbilDesc.Refreh_Text_Lang();
			HintAbilName.TextLANG[AWE.LANG] = " ";
			HintAbilName.Refreh_Text_Lang();
			AbilListWindow.SetVisible(false);
			abilpanelLink.UpdateAbilsTexturesAndCount();
			NoAbils.SetVisible(false);
			NoFreeSlots.SetVisible(false);
		}
		if (CloseNoFrPlace.Action) {
			NoFreeSlots.SetVisible(false);
		}
		ClickOnAbilIndex = -1;
		// Clicks are read only when AWE.Input_OnGui[0] is set; if several buttons report Action,
		// the highest index wins.
		if (AWE.Input_OnGui[0]) {
			for (int i = 0; i < 24; i++) {	
				if (AbilsListButtons[i].Action) {
					ClickOnAbilIndex = i;
				}
			}
		}

		// A locked ability that is in no slot is only highlighted and stored in LockedSelected;
		// otherwise it is highlighted and a pick is attempted.
		if (ClickOnAbilIndex != -1) {
			if (AWE_trueGlobal.SelectedAbilsType7[0] != ClickOnAbilIndex &&
			    AWE_trueGlobal.SelectedAbilsType7[1] != ClickOnAbilIndex &&
			    AWE_trueGlobal.SelectedAbilsType7[2] != ClickOnAbilIndex &&
			    AWE_trueGlobal.SelectedAbilsType7[3] != ClickOnAbilIndex &&
			    AWE_trueGlobal.SelectedAbilsType7[4] != ClickOnAbilIndex &&
			    AWE_trueGlobal.SelectedAbilsType7[5] != ClickOnAbilIndex &&
			    AWE_trueGlobal.SelectedAbilsType7[6] != ClickOnAbilIndex &&

			    AWE_trueGlobal.ProfileOpenedAbilities[ClickOnAbilIndex] == false) {
				LockedSelected = ClickOnAbilIndex;
				SelectedAbil.alignHorizontal = AbilsListButtons[LockedSelected].alignHorizontal;
				SelectedAbil.YPercentOffset = AbilsListButtons[LockedSelected].YPercentOffset;
				SelectedAbil.SetVisible(true);
			} else {
				SelectedAbil.alignHorizontal = AbilsListButtons[ClickOnAbilIndex].alignHorizontal;
				SelectedAbil.YPercentOffset = AbilsListButtons[ClickOnAbilIndex].YPercentOffset;
				SelectedAbil.SetVisible(true);
				LockedSelected = -1;
				bool ok = false;
				int slot = -1;
				for (int i = 0; i < 7; i++) {
					if (AWE_trueGlobal.SelectedAbilsType7[i] == ClickOnAbilIndex) {
						slot = i;
					}
				}

				// An ability already in a slot adds one more per-pick amount there. Otherwise it
				// goes into the first empty slot (24) for which DecreaseAbil() returns true.
				if (slot != -1) {
					if(menuMapLink.DecreaseAbil()){
						ok = true;
						float x = AWE_trueGlobal.abilsCountPick[ClickOnAbilIndex];
						x = x + (x * 0.1f * AWE_trueGlobal.GradesCur[1]);
						AWE_trueGlobal.SelectedAbilsCount7[slot] += Mathf.RoundToInt(x);
						abilpanelLink.UpdateAbilsTexturesAndCount();
						for (int j = 0; j < 12; j++) {
							if (StackGUI[j].Visible == false) {
								// Pick count for the slot, e.g. 24 at 12 per pick gives 2. The
								// icon starts beside the list button and is then drawn toward the
								// slot button.
								StackPidjom[j] = AWE_trueGlobal.SelectedAbilsCount7[slot] / (Mathf.RoundToInt(x));
								Stack[j].alignHorizontal = AbilsListButtons[ClickOnAbilIndex].alignHorizontal * 1.025f;
								Stack[j].YPercentOffset = AbilsListButtons[ClickOnAbilIndex].YPercentOffset - 0.005f;
								Stack[j].alignVertical = AbilsListButtons[ClickOnAbilIndex].alignVertical;
								Stack[j].guiTexture.texture = abilpanelLink.ABIL[ClickOnAbilIndex];
								Stack[j].SetVisible(true);
								StackTarget[j] = abilpanelLink.AbilBtn[slot];
								break;
							}
						}
					}
				} else {
					for (int i = 0; i < 7; i++) {
						if (AWE_trueGlobal.SelectedAbilsType7[i] == 24) {
							if(menuMapLink.DecreaseAbil()){
								ok = true;
								AWE_trueGlobal.SelectedAbilsType7[i] = ClickOnAbilIndex;
								float x = AWE_trueGlobal.abilsCountPick[ClickOnAbilIndex];
								x = x + (x * 0.1f * AWE_trueGlobal.GradesCur[1]);
								AWE_trueGlobal.SelectedAbilsCount7[i] = Mathf.RoundToInt(x);
								abilpanelLink.UpdateAbilsTexturesAndCount();
								for (int j = 0; j < 12; j++) {
									if (StackGUI[j].Visible == false) {
										StackPidjom[j] = AWE_trueGlobal.SelectedAbilsCount7[i] / (Mathf.RoundToInt(x));
										Stack[j].alignHorizontal = AbilsListButtons[ClickOnAbilIndex].alignHorizontal * 1.025f;
										Stack[j].YPercentOffset = AbilsListButtons[ClickOnAbilIndex].YPercentOffset - 0.005f;
										Stack[j].alignVertical = AbilsListButtons[ClickOnAbilIndex].alignVertical;
										Stack[j].guiTexture.texture = abilpanelLink.ABIL[ClickOnAbilIndex];
										Stack[j].SetVisible(true);
										StackTarget[j] = abilpanelLink.AbilBtn[i];
										break;
									}
								}
								break;
							}
						}
					}
				}
				// NoFreeSlots appears only when the pick failed while points remain.
				if (ok == false) {
					//Noenough
					if (AWE_trueGlobal.CurrentAbilPoints != 0)
						NoFreeSlots.SetVisible(true);
				}
				RefreshAbilsTexturesAndLabels();
			}
			// abilsNames holds 25 entries per language; entry 24 of each block supplies the
			// description used for locked abilities.
			HintAbilName.TextLANG[AWE.LANG] = AWE_trueGlobal.abilsNames[ClickOnAbilIndex + AWE.LANG * 25][0];
			HintAbilName.Refreh_Text_Lang();
			if (AWE_trueGlobal.ProfileOpenedAbilities[ClickOnAbilIndex]) {
				HintAbilDesc.TextLANG[AWE.LANG] = AWE_trueGlobal.abilsNames[ClickOnAbilIndex + AWE.LANG * 25][1];
				HintAbilDesc.Refreh_Text_Lang();
			}else {
				HintAbilDesc.TextLANG[AWE.LANG] = AWE_trueGlobal.abilsNames[24+ AWE.LANG * 25][1];
				// Finds the first of the 60 TournamentAbils rows whose five entries contain the
				// ability, and puts its one-based row number in place of "99", so row 0 gives "1".
				// With no match, the text keeps "99".
				int fi = -1;
				for(int i=0;i<60;i++){
					if(AWE_trueGlobal.TournamentAbils[i][0]==ClickOnAbilIndex){fi = i+1;break;}
					if(AWE_trueGlobal.TournamentAbils[i][1]==ClickOnAbilIndex){fi = i+1;break;}
					if(AWE_trueGlobal.TournamentAbils[i][2]==ClickOnAbilIndex){fi = i+1;break;}
					if(AWE_trueGlobal.TournamentAbils[i][3]==ClickOnAbilIndex){fi = i+1;break;}
					if(AWE_trueGlobal.TournamentAbils[i][4]==ClickOnAbilIndex){fi = i+1;break;}
				}
				if(fi!=-1) {
					HintAbilDesc.TextLANG[AWE.LANG] = HintAbilDesc.TextLANG[AWE.LANG].Replace("99",fi.ToString());
				}
				HintAbilDesc.Refreh_Text_Lang();
			}


		}

		// Only entries with non-zero alpha move. The vertical target rises 0.003 per StackPidjom
		// and drops 0.005, so with StackPidjom 3 the icon settles 0.004 above the target button.
		for (int i = 0; i < StackGUI.Length; i++) {
			if (StackGUI[i].guiTexture.color.a != 0) {
				AWE.Flow(ref Stack[i].alignHorizontal, StackTarget[i].alignHorizontal, 1, 2);
				AWE.Fade(ref Stack[i].alignHorizontal, StackTarget[i].alignHorizontal, 0.07f);
				AWE.Flow(ref Stack[i].YPercentOffset, StackTarget[i].YPercentOffset + StackPidjom[i] * 0.003f - 0.005f, 2, 3);
				AWE.Fade(ref Stack[i].YPercentOffset, StackTarget[i].YPercentOffset + StackPidjom[i] * 0.003f - 0.005f, 0.07f);
				AWE.Flow(ref Stack[i].alignVertical, StackTarget[i].alignVertical, 2, 3);
				AWE.Fade(ref Stack[i].alignVertical, StackTarget[i].alignVertical, 0.07f);
			}
		}
	}

}
