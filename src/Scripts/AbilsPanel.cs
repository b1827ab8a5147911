/*
 * Manages the seven ability slots, whose state lives in AWE_trueGlobal. SelectedAbilsType7 holds
 * each slot's ability index below 24, or 24 for an empty usable slot, or 25 or 26 for slots that
 * StartFillAbilsButton closes. SelectedAbilsCount7 holds each slot's stacked amount. Update turns
 * a slot click into removing one pick while the ability list is open, or into opening the list,
 * and it also runs the clear and random buttons. The stack icons it hides or adds are
 * AbilsWindow's twelve Stack entries, and AbilsWindow's Awake fills StackGUI before Start here
 * reads it.
 */
using UnityEngine;
using System.Collections;

public class AbilsPanel : MonoBehaviour {
	public AWE_guiProc_button ClearAbils;
	public AWE_guiProc_button RandomAbils;
	public AWE_window ClosedSlotMessage;
	public AWE_guiProcText ClosedSlotlabel;
	public AWE_guiProc_button ClosedSlotClose;
	public AWE_window AbilsListlink;
	private AbilsWindow AbilsListWinlink;
	public AWE_guiProc_button[] AbilBtn;
	public AWE_guiProc_button[] AbilBtnBack;
	public AWE_guiProcText[] AbilCount;
	public Texture[] ABIL;
	public Texture BorderAbil;
	public Texture DecreaseAbil;
	/// <summary>
	/// Slot index for the closed-slot message, or -1 until a closed slot is clicked.
	/// </summary>
	private int LockedSlotInfo = -1;

	void Awake() {
		AbilsListWinlink = AbilsListlink.GetComponent<AbilsWindow>();
	}

	// Use this for initialization
	void Start () {
		StartFillAbilsButton();
	}
	
	// Update is called once per frame
	void Update () {
		// A click on a slot's back overlay is passed to the slot button through RemoteAction and
		// then consumed.
		for (int i = 0; i < 7; i++) {
			if (AbilBtnBack[i].Action) {
				AbilBtn[i].RemoteAction = true;
				AbilBtnBack[i].Action = false;
			}
		}
		// Only the first clicked slot is handled each frame. Removing a pick subtracts one
		// per-pick amount and refunds one point.
		if (AbilsListlink.isVisible) {
			for (int i = 0; i < 7; i++) {
				if (AbilBtn[i].Action) {
					int type = AWE_trueGlobal.SelectedAbilsType7[i];
					if (type < 24) {
						float x = AWE_trueGlobal.abilsCountPick[type];
						// Per-pick amount: a base of 10 with GradesCur[1] = 2 gives 10 + 10 * 0.1
						// * 2 = 12.
						x = x + (x * 0.1f * AWE_trueGlobal.GradesCur[1]);
						if (AWE_trueGlobal.SelectedAbilsCount7[i] > 0) {
							AWE_trueGlobal.SelectedAbilsCount7[i] = AWE_trueGlobal.SelectedAbilsCount7[i] - Mathf.RoundToInt(x);
							AWE_trueGlobal.CurrentAbilPoints++;
							// The highest StackPidjom among this slot's visible stacks marks the
							// newest icon. The next loop hides that icon and aims it back at the
							// ability's list button.
							float pidjom = -1;
							for (int j = 0; j < 12; j++) {
								if (AbilsListWinlink.StackGUI[j].Visible) {
									if (AbilsListWinlink.StackTarget[j] == AbilBtn[i]) {
										if (pidjom < AbilsListWinlink.StackPidjom[j]) {
											pidjom = AbilsListWinlink.StackPidjom[j];
										}
									}
								}
							}
							for (int j = 0; j < 12; j++) {
								if (AbilsListWinlink.StackGUI[j].Visible) {
									if (AbilsListWinlink.StackTarget[j] == AbilBtn[i]) {
										if (pidjom == AbilsListWinlink.StackPidjom[j]) {
											AbilsListWinlink.Stack[j].SetVisible(false);
											AbilsListWinlink.StackTarget[j] = AbilsListWinlink.AbilsListButtons[type];
											break;
										}
									}
								}
							}
							if (AWE_trueGlobal.SelectedAbilsCount7[i] == 0) {
								AWE_trueGlobal.SelectedAbilsType7[i] = 24;
							}
							AbilsListlink.GetComponent<AbilsWindow>().RefreshAbilsTexturesAndLabels();
							UpdateAbilsTexturesAndCount();
						}
					} else if (type > 24) {
						AbilsListWinlink.NoAbils.SetVisible(false);
						ClosedSlotMessage.SetVisible(true);
						LockedSlotInfo = i;
					}
					break;
				}
			}
		} else {
			// With the list closed, clicking any usable slot (24 or below) opens the list and
			// clears the window's selection statics.
			for (int i = 0; i < 7; i++) {
				if (AbilBtn[i].Action) {
					if (AWE_trueGlobal.SelectedAbilsType7[i] <= 24) {
						A_menu_map.HideAllWhenCall_AbilList = true;
						AbilsListlink.SetVisible(true);
						AbilsListlink.GetComponent<AbilsWindow>().RefreshAbilsTexturesAndLabels();
						AbilsWindow.ClickOnAbilIndex = -1;
						AbilsWindow.LockedSelected = -1;
						UpdateAbilsTexturesAndCount();
					} else {
						ClosedSlotMessage.SetVisible(true);
						LockedSlotInfo = i;
					}
					break;
				}
			}
		}

		if (ClosedSlotMessage.isVisible) {
			// The "99" in the message text is replaced by a number chosen by slot; slots 0, 5 and
			// 6 leave the text as it was.
			if (LockedSlotInfo == 1)
				ClosedSlotlabel.guiText.text = ClosedSlotlabel.TextLANG[AWE.LANG].Replace("99", "2");
			if (LockedSlotInfo == 2)
				ClosedSlotlabel.guiText.text = ClosedSlotlabel.TextLANG[AWE.LANG].Replace("99", "10");
			if (LockedSlotInfo == 3)
				ClosedSlotlabel.guiText.text = ClosedSlotlabel.TextLANG[AWE.LANG].Replace("99", "15");
			if (LockedSlotInfo == 4)
				ClosedSlotlabel.guiText.text = ClosedSlotlabel.TextLANG[AWE.LANG].Replace("99", "35");

			if (ClosedSlotClose.Action) {
				ClosedSlotMessage.SetVisible(false);
			}
		}

		// Clear is shown only while CurrentAbilPoints differs from the full pool that CallClear
		// restores.
		if (AWE_trueGlobal.CurrentAbilPoints != AWE_trueGlobal.OpenedAbilPoints + AWE_trueGlobal.GradesCur[3])
			ClearAbils.SetVisible(true); else ClearAbils.SetVisible(false);
		// Random also triggers the clear here, and CallRand clears once more on its own.
		if (ClearAbils.Action || RandomAbils.Action) {
			CallClear();
		}
		if (RandomAbils.Action) {
			CallRand();
		}
		for (int i = 0; i < 7; i++) {
			AbilCount[i].TextLANG[AWE.LANG] = AWE_trueGlobal.SelectedAbilsCount7[i].ToString();
			AbilCount[i].Refreh_Text_Lang();
		}
	}

	/// <summary>
	/// Hides every visible stack icon and aims it at list button 4, restores the full point pool
	/// and resets the slots. The window's selection statics are reset only while the list is open.
	/// </summary>
	public void CallClear() {
		for (int i = 0; i < 12; i++) {
			if (AbilsListWinlink.StackGUI[i].Visible) {
				AbilsListWinlink.Stack[i].SetVisible(false);
				AbilsListWinlink.StackTarget[i] = AbilsListWinlink.AbilsListButtons[4];
			}
		}
		AWE_trueGlobal.CurrentAbilPoints = AWE_trueGlobal.OpenedAbilPoints + AWE_trueGlobal.GradesCur[3];
		StartFillAbilsButton();
		UpdateAbilsTexturesAndCount();
		if (AbilsListlink.isVisible) {
			AbilsListlink.GetComponent<AbilsWindow>().RefreshAbilsTexturesAndLabels();
			AbilsWindow.ClickOnAbilIndex = -1;
			AbilsWindow.LockedSelected = -1;
		}
	}

	/// <summary>
	/// Uses the first hidden stack entry and parks it on the slot button at alpha 0; if all twelve
	/// entries are visible, nothing is added. StackPidjom is the slot's pick count, e.g. a count of
	/// 36 at 12 per pick gives 3.
	/// </summary>
	public void AddStack(int slot, int type) {
		float x = AWE_trueGlobal.abilsCountPick[type];
		x = x + (x * 0.1f * AWE_trueGlobal.GradesCur[1]);
		for (int j = 0; j < 12; j++) {
			if (AbilsListWinlink.StackGUI[j].Visible == false) {
				AbilsListWinlink.StackPidjom[j] = AWE_trueGlobal.SelectedAbilsCount7[slot] / (Mathf.RoundToInt(x));
				AbilsListWinlink.Stack[j].alignHorizontal = AbilBtn[slot].alignHorizontal;
				AbilsListWinlink.Stack[j].YPercentOffset = 0.03f;
				AbilsListWinlink.Stack[j].alignVertical = -1f;
				AbilsListWinlink.Stack[j].guiTexture.texture = ABIL[type];
				AbilsListWinlink.Stack[j].SetVisible(true);
				AbilsListWinlink.StackTarget[j] = AbilBtn[slot];
				AbilsListWinlink.Stack[j].guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0);
				break;
			}
		}
	}

	public void CallRand() {
		CallClear();
		//Distributate between unused 7 class slots opened
		int tmcur = AWE_trueGlobal.CurrentAbilPoints;
		int BusySlots = 0;
		for (int j = 0; j < 7; j++) {
			if (tmcur > 0) {
				tmcur--;
				if (AWE_trueGlobal.SelectedAbilsType7[BusySlots] == 24) {
					int tpic = -1;
					for (int i = 0; i < 30; i++) {
						int tpi = Random.Range(0, 24);
						if (tpi == 24) tpi = 0;
						if (AWE_trueGlobal.ProfileOpenedAbilities[tpi]) {
							tpic = tpi;
							break;
						}
					}
					if (tpic != -1) {
						bool isSame = false;
						for (int z = 0; z < 7; z++) {
							if (AWE_trueGlobal.SelectedAbilsType7[z] == tpic) {
								isSame = true;
								break;
							}
						}
						if (isSame == false) {
							AWE_trueGlobal.SelectedAbilsType7[BusySlots] = tpic;
							BusySlots++;
						}
					}
				} else {
					BusySlots++;
				}
				if(BusySlots>=7)break;
			}
		}
		//Distributate with try random but nice own points -> + 1 by 1 -> with try random(smart random) but nice - now/move
		for (int q = 0; q < 20; q++) {
			for (int i = 0; i < 7; i++) {
				if (AWE_trueGlobal.SelectedAbilsType7[i] < 24 && AWE_trueGlobal.CurrentAbilPoints > 0) {
					AWE_trueGlobal.CurrentAbilPoints--;
					float x = AWE_trueGlobal.abilsCountPick[AWE_trueGlobal.SelectedAbilsType7[i]];
					x = x + (x * 0.1f * AWE_trueGlobal.GradesCur[1]);
					AWE_trueGlobal.SelectedAbilsCount7[i] += Mathf.RoundToInt(x);
					AddStack(i, AWE_trueGlobal.SelectedAbilsType7[i]);
					if (AWE_trueGlobal.CurrentAbilPoints == 0)
						break;
				}
			}
			if (AWE_trueGlobal.CurrentAbilPoints == 0)
				break;
		}
		UpdateAbilsTexturesAndCount();
	}
	/// <summary>
	/// Runs the same spending pass as CallRand on the slots already chosen, without clearing them
	/// first.
	/// </summary>
	public void CallUseRestand() {
		//Distributate with try random but nice own points -> + 1 by 1 -> with try random(smart random) but nice - now/move
		for (int q = 0; q < 20; q++) {
			for (int i = 0; i < 7; i++) {
				if (AWE_trueGlobal.SelectedAbilsType7[i] < 24 && AWE_trueGlobal.CurrentAbilPoints > 0) {
					AWE_trueGlobal.CurrentAbilPoints--;
					float x = AWE_trueGlobal.abilsCountPick[AWE_trueGlobal.SelectedAbilsType7[i]];
					x = x + (x * 0.1f * AWE_trueGlobal.GradesCur[1]);
					AWE_trueGlobal.SelectedAbilsCount7[i] += Mathf.RoundToInt(x);
					AddStack(i, AWE_trueGlobal.SelectedAbilsType7[i]);
					if (AWE_trueGlobal.CurrentAbilPoints == 0)
						break;
				}
			}
			if (AWE_trueGlobal.CurrentAbilPoints == 0)
				break;
		}
		UpdateAbilsTexturesAndCount();
	}
	/// <summary>
	/// Slots below SlotsOpened become empty (24) and the rest become 25. Slot 5 is usable only when
	/// GradesCur[0] is at least 1, and slot 6 only when it is exactly 2; otherwise both become 26,
	/// overriding SlotsOpened. All counts go to zero.
	/// </summary>
	public void StartFillAbilsButton() {
		for (int i = 0; i < 12; i++) {
			if (AbilsListWinlink.StackGUI[i].Visible) {
				AbilsListWinlink.Stack[i].SetVisible(false);
				AbilsListWinlink.StackTarget[i] = AbilsListWinlink.AbilsListButtons[4];
			}
		}
		for (int i = 0; i < 7; i++) {
			if (i < AWE_trueGlobal.SlotsOpened) {
				AWE_trueGlobal.SelectedAbilsType7[i] = 24;
			} else {
				AWE_trueGlobal.SelectedAbilsType7[i] = 25;
			}
			if (i == 5) {
				if (AWE_trueGlobal.GradesCur[0] >= 1)
					AWE_trueGlobal.SelectedAbilsType7[i] = 24;
				else
					AWE_trueGlobal.SelectedAbilsType7[i] = 26;
			}
			if (i == 6) {
				if (AWE_trueGlobal.GradesCur[0] == 2)
					AWE_trueGlobal.SelectedAbilsType7[i] = 24;
				else
					AWE_trueGlobal.SelectedAbilsType7[i] = 26;
			}
			AWE_trueGlobal.SelectedAbilsCount7[i] = 0;
		}
		UpdateAbilsTexturesAndCount();
	}
	/// <summary>
	/// Type 26 hides the slot button, 25 shows ABIL[25], and other values show ABIL[24]. The
	/// overlay and counter show only for a chosen ability, and the overlay's texture depends on
	/// whether the list is open.
	/// </summary>
	public void UpdateAbilsTexturesAndCount() {
		for (int i = 0; i < 7; i++) {
			AbilBtn[i].SetVisible((AWE_trueGlobal.SelectedAbilsType7[i] <= 25));
			if (AWE_trueGlobal.SelectedAbilsType7[i] <= 24)
				AbilBtn[i].guiTexture.texture = ABIL[24];
			else if (AWE_trueGlobal.SelectedAbilsType7[i] == 25)
				AbilBtn[i].guiTexture.texture = ABIL[25];
			AbilBtnBack[i].SetVisible((AWE_trueGlobal.SelectedAbilsType7[i] < 24));
			AbilCount[i].SetVisible((AWE_trueGlobal.SelectedAbilsType7[i] < 24));
			if (AbilsListlink.isVisible) {
				AbilBtnBack[i].guiTexture.texture = DecreaseAbil;
				if(AbilBtnBack[i].Enabled==false)AbilBtnBack[i].SetVisible(false);
			} else {
				AbilBtnBack[i].guiTexture.texture = BorderAbil;
			}
		}
	}
}
