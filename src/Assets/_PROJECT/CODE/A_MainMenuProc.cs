/*
 * Drives the main menu. Awake builds the resolution list into shared AWE_trueGlobal arrays and
 * labels. Update polls each button's Action every frame to switch panels, languages and quality,
 * volume, window and resolution settings, and starts a mode by setting MapMenuMode and calling
 * AWE.SetRenderMode(2). PlayChosemode records whether mode selection is open; it gates the Back
 * button and picks which of two points the menu camera flows toward. Quick and Multi stay locked
 * until LevelsGRID values reach thresholds, and pressing a locked one shows a hint for 4 seconds.
 */
using UnityEngine;

public class A_MainMenuProc : MonoBehaviour
{
	public static bool PlayChosemode;
	public AWE_window LogoAndPlay;
	public AWE_window Options;
	public AWE_window OptionsPC;
	
	public AWE_guiProc_button _Opt_AA;
	public AWE_guiProc_button _Opt_Mute;
	public AWE_guiProc_button _Opt_Windowed;
	
	public AWE_guiProc_button Play;
	public AWE_guiProc_button OptionsButton;
	public AWE_guiProc_button Credits;
	
	public AWE_window ModeSelection;
	
	public AWE_guiProc_button ExitButton;
	public AWE_guiProc_button BackButton;
	
	public AWE_guiProc_button PlayTournament;
	public AWE_guiProc_button PlayQuick;
	public AWE_guiProc_button PlayMulty;
	
	public AWE_guiProc_button[] Reso=new AWE_guiProc_button[5];
	public AWE_guiProcText[] Reso_Label=new AWE_guiProcText[5];
	
	public AWE_guiProc_button Lang0;
	public AWE_guiProc_button Lang1;
	public AWE_guiProc_button Lang2;
	public AWE_guiProc_button Lang3;
	public AWE_guiProc_button Lang4;
	
	public AWE_gui LockHint_1;
	public AWE_gui LockHint_2;
	public AWE_gui LockHint_1_locker;
	public AWE_gui LockHint_2_locker;
	public GameObject LockHint_1_lockerLabel;
	public GameObject LockHint_2_lockerLabel;
#region BASICS
/// <summary>
/// Seconds left before each lock hint hides. These are static, so every instance of this class
/// shares them.
/// </summary>
static private float HintHide1;
static private float HintHide2;

	void Awake() {
		AWE.LOAD_int("ResSel",ref AWE_trueGlobal.ResolSelected);

		PlayChosemode=false;
		// Keeps at most 4 modes of at least 800 by 600, in the order Screen.resolutions returns
		// them, so slots 0 to 3 hold real modes.
		Resolution[] resolutions = Screen.resolutions;
		AWE_trueGlobal.ResolCount=0;
		for (int I=0;I<resolutions.Length;I++) 
			{
			if (resolutions[I].width>799) 
			if (resolutions[I].height>599) 
				{
				AWE_trueGlobal.Reso_Width[AWE_trueGlobal.ResolCount]=resolutions[I].width;
				AWE_trueGlobal.Reso_Height[AWE_trueGlobal.ResolCount]=resolutions[I].height;
				AWE_trueGlobal.ResolCount++;
				if (AWE_trueGlobal.ResolCount==4) break;
				}
			}
		for (int i=0;i<AWE_trueGlobal.ResolCount;i++) 
		{
		Reso_Label[i].TextLANG[0]=Reso_Label[i].TextLANG[1]=Reso_Label[i].TextLANG[2]=Reso_Label[i].TextLANG[3]=Reso_Label[i].TextLANG[4]=Reso_Label[i].guiText.text=AWE_trueGlobal.Reso_Width[i]+" x "+AWE_trueGlobal.Reso_Height[i];
		}
		// The slot right after the last real mode becomes Max with 9999 by 9999; with 4 modes kept
		// this is slot 4, the last of the 5 buttons. Labels beyond it keep whatever text they
		// already had.
		Reso_Label[AWE_trueGlobal.ResolCount].TextLANG[0]=Reso_Label[AWE_trueGlobal.ResolCount].TextLANG[1]=Reso_Label[AWE_trueGlobal.ResolCount].TextLANG[2]=Reso_Label[AWE_trueGlobal.ResolCount].TextLANG[3]=Reso_Label[AWE_trueGlobal.ResolCount].TextLANG[4]=Reso_Label[AWE_trueGlobal.ResolCount].guiText.text="Max";
		AWE_trueGlobal.Reso_Width[AWE_trueGlobal.ResolCount]=9999;
		AWE_trueGlobal.Reso_Height[AWE_trueGlobal.ResolCount]=9999;
	}
	
	void Update () {
		
		if (OptionsButton.Action) 
			{
			// Options and OptionsPC flip together, and Play is disabled while the PC options are
			// showing.
			Options.SetVisible(!Options.isVisible);
			OptionsPC.SetVisible(!OptionsPC.isVisible);
			Play.Enabled=!OptionsPC.isVisible;
			}
		
		if (ExitButton.Action) Application.Quit();
		
		if (Play.Action && !OptionsPC.isVisible) 
			{
			PlayChosemode=true;
			Options.SetVisible(false);
			LogoAndPlay.SetVisible(false);
			ModeSelection.SetVisible(true);
			BackButton.SetVisible(true);
			ExitButton.SetVisible(false);
				// Lock icons show while LevelsGRID[4] is below 2 or LevelsGRID[9] is below 7, the
				// same tests that block Quick and Multi further down.
				LockHint_1_locker.SetVisible(AWE_trueGlobal.LevelsGRID[4]<2);
				LockHint_2_locker.SetVisible(AWE_trueGlobal.LevelsGRID[9]<7);
			}
		
		
		if (Lang0.Action) 
			{
			AWE.LANG=0;
			AWE.SAVE_int("language",AWE.LANG);
			AWE.Refresh_Labels_UI();
			}
		if (Lang1.Action) 
			{
			AWE.LANG=1;
			AWE.SAVE_int("language",AWE.LANG);
			AWE.Refresh_Labels_UI();
			}
		if (Lang2.Action) 
			{
			AWE.LANG=2;
			AWE.SAVE_int("language",AWE.LANG);
			AWE.Refresh_Labels_UI();
			}
		if (Lang3.Action) 
			{
			AWE.LANG=3;
			AWE.SAVE_int("language",AWE.LANG);
			AWE.Refresh_Labels_UI();
			}
		if (Lang4.Action) 
			{
			AWE.LANG=4;
			AWE.SAVE_int("language",AWE.LANG);
			AWE.Refresh_Labels_UI();
			}
			
		// All five colours are reset every frame and then the current language's button is greyed,
		// so exactly one button is marked when LANG is 0 to 4.
		Lang0.GetComponent<AWE_gui>().OriginalColor=new Color(0.3f,0.3f,0.3f,0.4f);
		Lang1.GetComponent<AWE_gui>().OriginalColor=new Color(0.3f,0.3f,0.3f,0.4f);
		Lang2.GetComponent<AWE_gui>().OriginalColor=new Color(0.3f,0.3f,0.3f,0.4f);
		Lang3.GetComponent<AWE_gui>().OriginalColor=new Color(0.3f,0.3f,0.3f,0.4f);
		Lang4.GetComponent<AWE_gui>().OriginalColor=new Color(0.3f,0.3f,0.3f,0.4f);

		if (AWE.LANG==0) Lang0.GetComponent<AWE_gui>().OriginalColor=Color.gray;
		if (AWE.LANG==1) Lang1.GetComponent<AWE_gui>().OriginalColor=Color.gray;
		if (AWE.LANG==2) Lang2.GetComponent<AWE_gui>().OriginalColor=Color.gray;
		if (AWE.LANG==3) Lang3.GetComponent<AWE_gui>().OriginalColor=Color.gray;
		if (AWE.LANG==4) Lang4.GetComponent<AWE_gui>().OriginalColor=Color.gray;
		
		if (BackButton.Action && PlayChosemode) 
			{
			PlayChosemode=false;
			ModeSelection.SetVisible(false);
			BackButton.SetVisible(false);
			ExitButton.SetVisible(true);
			LogoAndPlay.SetVisible(true);
			}
		
		if (Credits.Action) AWE.SetRenderMode(4);
		// The else-if chain lets only one mode button act per frame, with Tournament checked
		// first. MapMenuMode 0, 1 or 2 tells the map menu which mode was picked.
		if (PlayTournament.Action) 
			{
			ModeSelection.SetVisible(false);
			BackButton.SetVisible(false);
			ExitButton.SetVisible(false);
			AWE_trueGlobal.MapMenuMode=0;
			AWE.SetRenderMode(2);
			} else
		if (PlayQuick.Action) 
			{
			if (AWE_trueGlobal.LevelsGRID[4]<2) 
				{
				HintHide1=4;
				LockHint_1.SetVisible(true);
				LockHint_1_lockerLabel.SetActive(true);
				} else
				{
				ModeSelection.SetVisible(false);
				BackButton.SetVisible(false);
				ExitButton.SetVisible(false);
				AWE_trueGlobal.MapMenuMode=1;
				AWE.SetRenderMode(2);
				}
			} else
		if (PlayMulty.Action) 
			{
				if (AWE_trueGlobal.LevelsGRID[9]<7) 
				{
				HintHide2=4;
				LockHint_2.SetVisible(true);
				LockHint_2_lockerLabel.SetActive(true);
				} else
				{
				ModeSelection.SetVisible(false);
				BackButton.SetVisible(false);
				ExitButton.SetVisible(false);
				AWE_trueGlobal.MapMenuMode=2;
				AWE.SetRenderMode(2);
				}
				
			}
			
			
		if (HintHide1>0) 
			{
			HintHide1-=Time.deltaTime;
			if (HintHide1<=0) 
				{
				LockHint_1.SetVisible(false);
				LockHint_1_lockerLabel.SetActive(false);
				}
			}
			
		if (HintHide2>0) 
			{
			HintHide2-=Time.deltaTime;
			if (HintHide2<=0) 
				{
				LockHint_2.SetVisible(false);
				LockHint_2_lockerLabel.SetActive(false);
				}
			}
		
		// Checked whenever anti-aliasing is on; pressing it switches between 0 and 4 samples.
		_Opt_AA.SetCheced(QualitySettings.antiAliasing!=0);
		if (_Opt_AA.Action) 
		{
			if (QualitySettings.antiAliasing==0) 
			AWE.SetAA(4);
			else AWE.SetAA(0);
		}
		
		// Checked while volume is not zero; pressing it switches the global volume between 1 and
		// 0.
		_Opt_Mute.SetCheced(AWE.Volume!=0);
		if (_Opt_Mute.Action) 
		{
			if (AWE.Volume==0) 
			AWE.SetGlobalVolume(1);
			else AWE.SetGlobalVolume(0);
		}	
		if (OptionsPC.isVisible) 
		{
		
		_Opt_Windowed.SetCheced(!Screen.fullScreen);
		if (_Opt_Windowed.Action)  {
			Screen.fullScreen=_Opt_Windowed.State;
		}
		
		for (int i=0;i<5;i++) 
		{
		Reso[i].SetCheced(AWE_trueGlobal.ResolSelected==i);
		if (Reso[i].Action) 
			if (Reso_Label[i].guiText.text.Length>2) 
			{
			Screen.SetResolution(AWE_trueGlobal.Reso_Width[i],AWE_trueGlobal.Reso_Height[i],Screen.fullScreen);
			AWE_trueGlobal.ResolSelected=i;
			AWE.SAVE_int("ResSel",AWE_trueGlobal.ResolSelected);
			}
		}
		}
		// The camera flows toward the mode-selection view while a mode is being chosen and toward
		// the title view otherwise; the height is 0.3982 in both cases.
		if (PlayChosemode) 
			{
			AWE.Flow(ref CameraAlign.CamCoord.x,0.01779f,9,10);
			AWE.Flow(ref CameraAlign.CamCoord.z,0.6865f,9,10);
			AWE.Flow(ref CameraAlign.CamCoord.y,0.3982f,9,10);
			} else 
			{
			AWE.Flow(ref CameraAlign.CamCoord.x,1.0452f,9,10);
			AWE.Flow(ref CameraAlign.CamCoord.z,1.129f,9,10);
			AWE.Flow(ref CameraAlign.CamCoord.y,0.3982f,9,10);			
			}
	}
#endregion
}
