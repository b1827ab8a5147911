/*
 * Runs the map menu tutorial, and removes itself in Awake unless MapMenuMode is 0. Each
 * LateUpdate, while the monetization window is hidden, it first enables every window and button.
 * It then picks a stage from the selected map point, saved progress and its own tap flags. It
 * locks all but the control to use next, sets A_menu_map.TrenerOverlay, and places a pulsing arrow
 * and a shadow. Last, it syncs the tap prompt, arrow and shadow with what the stage requested.
 */
using UnityEngine;

public class Tutorz : MonoBehaviour 
{
	int pointmap;
	/// <summary>
	/// Phase of the arrow's alpha pulse. It advances 15 units per second and wraps at AWE.PI2 so it
	/// stays bounded.
	/// </summary>
	float Mercannja = 0;
	
    /// <summary>
    /// When true, map points without a stage of their own show the arrow at a fixed upper position.
    /// It is cleared at the end of each tutorial pass, so a request lasts one frame.
    /// </summary>
    public static bool ArrowOnStore = false;
	
	public AWE_guiProc_image Trener;
	public AWE_guiProcText Trener_text;
	
	public AWE_guiProcText TapAnywhere;
	public AWE_guiProc_image TapAnywhereBG;
	AWE_gui TapAnywhereBGgui;
	bool IsVisibleTap = false;
	/// <summary>
	/// Whether the tap prompt is wanted this pass; IsVisibleTap holds the state last applied.
	/// </summary>
	bool ReqireTap = false;
	
	/// <summary>
	/// Set once the achievements window has been seen from point 6. It is reset only in Awake.
	/// </summary>
	bool OnceOpenedAchives = false;
	
	public AWE_guiProc_image Arrow;
	public AWE_guiProc_image Shadow;
	bool ReqireArrow = false;
	bool ReqireShadow = false;
	
	public AWE_window Monetization;
	public AWE_window Win_AbilList;
	public AWE_window Store;
	public AWE_window Garderobe;
	public AWE_window Achives;
	public AWE_window ConfirmPlanetBuy;
	public AWE_window Win_AbilDownPanel;
	
	public AWE_guiProc_button CallStore;
	public AWE_guiProc_button CallGarde;
	public AWE_guiProc_button CallAchives;
	public AWE_guiProc_button PlayButton;
	public AWE_guiProc_button CallMonetization;
	public AWE_guiProc_button RandomBTN;
	
	public AbilsPanel LinkToPanel;
	
	/// <summary>
	/// Step flags for point 0, with ClickAnywhere5 doing the same on point 1. Each is set by a
	/// single input release and never cleared here.
	/// </summary>
	bool ClickAnywhere1 = false;
	bool ClickAnywhere2 = false;
	
	public AWE_guiProc_button ShieldAbilButton;
	public AWE_guiProc_button MinesAbilButton;
	public AWE_guiProc_button AbilsCloseButton;
	bool ClickAnywhere5 = false;
	
	public AWE_guiProc_button DisableFirstMission;
	
	void Awake()
	{
		TapAnywhereBGgui = TapAnywhereBG.GetComponent<AWE_gui>();
		OnceOpenedAchives = false;
		ArrowOnStore = false;
		if(AWE_trueGlobal.MapMenuMode != 0) Destroy(this.gameObject);
	}
	
	
	void LateUpdate () 
	{
		pointmap = A_MapPoints.PointSelected;
		
		// Arrow and shadow default to hidden on each pass, so only the branch reached below can
		// request them.
		ReqireArrow = false;
		ReqireShadow = false;
		
		Mercannja+=Time.deltaTime*15f;
		if(Mercannja > AWE.PI2) Mercannja-=AWE.PI2;
			
		if(pointmap != A_MapPoints.PointSelected)
		{
			pointmap = A_MapPoints.PointSelected;
		}
		
		// While the monetization window is open nothing changes, so the previous frame's locks and
		// arrow remain.
		if(!Monetization.isVisible)
		{
			// Everything is enabled first; the stage branches below then lock what the player
			// shouldn't use.
			Win_AbilList.SetEnable(true);
			Store.SetEnable(true);
			Garderobe.SetEnable(true);
			Achives.SetEnable(true);
			ConfirmPlanetBuy.SetEnable(true);
			Win_AbilDownPanel.SetEnable(true);
			
			RandomBTN.Enabled = true;
			CallStore.Enabled = true;
			CallGarde.Enabled = true;
			CallAchives.Enabled = true;
			PlayButton.Enabled = true;
			
			CallMonetization.Enabled = true;
			
			ReqireTap = false;
		
			if(pointmap == 0)
			{
				// Without a chosen country, or while the wardrobe is open, only the wardrobe stays
				// usable. Overlay 53 is set only when no country is chosen yet.
				if(AWE_trueGlobal.CountrySelectedTeam1 == -1 || Garderobe.isVisible)
				{
					if(AWE_trueGlobal.CountrySelectedTeam1 == -1)
					{
						A_menu_map.TrenerOverlay = 53;
					}
					
					Win_AbilList.SetEnable(false);
					Store.SetEnable(false);
					Garderobe.SetEnable(true);
					Achives.SetEnable(false);
					Win_AbilDownPanel.SetEnable(false);
					
					CallStore.Enabled = false;
					CallGarde.Enabled = false;
					CallAchives.Enabled = false;
					PlayButton.Enabled = false;
					
					CallMonetization.Enabled = false;
				}else
				if(!Garderobe.isVisible && !Garderobe.transform.GetChild(0).gameObject.activeSelf)
				{
				 // Reached once the wardrobe is closed and its first child is inactive. Three
				 // steps follow, each advanced by one release: overlay 0, then overlay 54 with an
				 // arrow, then overlay 55 with only Play usable. RandomBTN stays enabled
				 // throughout.
				 if(!ClickAnywhere1)
				 {
					A_menu_map.TrenerOverlay = 0;
					
		    		Win_AbilList.SetEnable(false);
		    		Store.SetEnable(false);
		    		Garderobe.SetEnable(false);
		    		Achives.SetEnable(false);
		    		Win_AbilDownPanel.SetEnable(false);
			
		    		CallStore.Enabled = false;
		    		CallGarde.Enabled = false;
		    		CallAchives.Enabled = false;
		    		PlayButton.Enabled = false;
					
		    		CallMonetization.Enabled = false;
						
					ReqireTap = true;
			
					if(AWE.Input_Up[0])
					{
						ClickAnywhere1 = true;
						
						// The first tap also fires LinkToPanel.CallRand.
						LinkToPanel.CallRand();
					}
				 }else
				 if(!ClickAnywhere2)
				 {
		    		Win_AbilList.SetEnable(false);
		    		Store.SetEnable(false);
		    		Garderobe.SetEnable(false);
		    		Achives.SetEnable(false);
		    		Win_AbilDownPanel.SetEnable(false);
			
		    		CallStore.Enabled = false;
		    		CallGarde.Enabled = false;
		    		CallAchives.Enabled = false;
		    		PlayButton.Enabled = false;
					
		    		CallMonetization.Enabled = false;
					
					A_menu_map.TrenerOverlay = 54;
					
					ReqireTap = true;
			
					if(AWE.Input_Up[0])
					{
						ClickAnywhere2 = true;
					}
					
						ReqireArrow = true;
						Arrow.alignHorizontal = -0.41f;
						Arrow.alignVertical = -1f;
						Arrow.YPercentOffset = 0.055f;
						Arrow.PercentHeight = 0.07f;
						
				 }else
				 {
					Win_AbilList.SetEnable(false);
			    	Store.SetEnable(false);
			    	Garderobe.SetEnable(false);
			    	Achives.SetEnable(false);
			    	Win_AbilDownPanel.SetEnable(false);
				
			    	CallStore.Enabled = false;
			    	CallGarde.Enabled = false;
			    	CallAchives.Enabled = false;
			    	PlayButton.Enabled = true;
				
			    	CallMonetization.Enabled = false;
				   	
					A_menu_map.TrenerOverlay = 55;
				   	// The arrow and shadow appear only when AWE.NewRenderMode equals
				   	// AWE.RenderMode.
				   	if(AWE.NewRenderMode == AWE.RenderMode)
				   	{
					ReqireArrow = true;
					Arrow.alignHorizontal = 0.86f;
					Arrow.alignVertical = -1f;
					Arrow.YPercentOffset = 0.11f;
					Arrow.PercentHeight = -0.07f;
						
					ReqireShadow = true;
					Shadow.alignHorizontal = 8.45f;
					Shadow.alignVertical = -1f;
					Shadow.YPercentOffset = -0.32f;
				   	}
				 }
				}
			}else 
			if(pointmap == 1)
			{
				// Nothing in this method re-enables DisableFirstMission once LevelsGRID[1] is 1.
				if(AWE_trueGlobal.LevelsGRID[1] == 1) DisableFirstMission.Enabled = false;
				
				if(AWE_trueGlobal.CurrentAbilPoints != 0)
				{
					// With points to spend and the ability list closed, only the lower ability
					// panel is usable, RandomBTN included in the lock, and the arrow points at the
					// panel.
					if(!Win_AbilList.isVisible)
					{
						Win_AbilList.SetEnable(false);
						Store.SetEnable(false);
						Garderobe.SetEnable(false);
						Achives.SetEnable(false);
						Win_AbilDownPanel.SetEnable(true);
					
						RandomBTN.Enabled = false;
						CallStore.Enabled = false;
						CallGarde.Enabled = false;
						CallAchives.Enabled = false;
						PlayButton.Enabled = false;
						CallMonetization.Enabled = false;
					
						ReqireArrow = true;
						Arrow.alignHorizontal = -0.41f;
						Arrow.alignVertical = -1f;
						Arrow.YPercentOffset = 0.07f;
						Arrow.PercentHeight = 0.07f;
						
						ReqireShadow = true;
						Shadow.alignHorizontal = -3.94f;
						Shadow.alignVertical = -1f;
						Shadow.YPercentOffset = -0.44f;
						
					}else if(AWE_trueGlobal.SelectedAbilsType7[0] == 24)
					{
						// With the list open and slot 0 holding type 24, overlay 58 steers toward
						// the mines button by dimming the shield button to half alpha.
						A_menu_map.TrenerOverlay = 58;
						
						Win_AbilList.SetEnable(false);
						Store.SetEnable(false);
						Garderobe.SetEnable(false);
						Achives.SetEnable(false);
						Win_AbilDownPanel.SetEnable(false);
		
						CallStore.Enabled = false;
						CallGarde.Enabled = false;
						CallAchives.Enabled = false;
						PlayButton.Enabled = false;
				
						CallMonetization.Enabled = false;
						
						MinesAbilButton.Enabled = true;
						Color col = ShieldAbilButton.guiTexture.color;
						col.a = 0.5f;
						ShieldAbilButton.guiTexture.color = col;
						
						
						
						ReqireArrow = true;
						Arrow.alignHorizontal = -0.76f;
						Arrow.alignVertical = 0f;
						Arrow.YPercentOffset = 0.14f;
						Arrow.PercentHeight = -0.07f;
						
					}else
					{
						if(!ClickAnywhere5)
						{
							A_menu_map.TrenerOverlay = 59;
							
							Win_AbilList.SetEnable(false);
							Store.SetEnable(false);
							Garderobe.SetEnable(false);
							Achives.SetEnable(false);
							Win_AbilDownPanel.SetEnable(false);
		
							CallStore.Enabled = false;
							CallGarde.Enabled = false;
							CallAchives.Enabled = false;
							PlayButton.Enabled = false;
				
							CallMonetization.Enabled = false;
			
							ReqireTap = true;
			
							// This tap must land off the GUI, so button presses don't skip the
							// step.
							if(AWE.Input_Up[0] && !AWE.Input_OnGui[0])
							{
								ClickAnywhere5 = true;
							}
							
								ReqireArrow = true;
								Arrow.alignHorizontal = -0.21f;
								Arrow.alignVertical = -1f;
								Arrow.YPercentOffset = 0.115f;
								Arrow.PercentHeight = 0.07f;
						
							
						}else{
							
							// Remaining points choose between mines and shield. Example:
							// OpenedAbilPoints 3 and GradesCur[3] 1 give a threshold of 2, so 2
							// points show overlay 60 with mines, and 1 point shows overlay 61 with
							// shield.
							if(AWE_trueGlobal.CurrentAbilPoints >= AWE_trueGlobal.OpenedAbilPoints + AWE_trueGlobal.GradesCur[3] - 2)
							{	
								A_menu_map.TrenerOverlay = 60;
								Win_AbilList.SetEnable(false);
								Store.SetEnable(false);
								Garderobe.SetEnable(false);
								Achives.SetEnable(false);
								Win_AbilDownPanel.SetEnable(false);
		
								CallStore.Enabled = false;
								CallGarde.Enabled = false;
								CallAchives.Enabled = false;
								PlayButton.Enabled = false;
				
								CallMonetization.Enabled = false;
								
								MinesAbilButton.Enabled = true;
								Color col = ShieldAbilButton.guiTexture.color;
								col.a = 0.5f;
								ShieldAbilButton.guiTexture.color = col;
								
								ReqireArrow = true;
								Arrow.alignHorizontal = -0.76f;
								Arrow.alignVertical = 0f;
								Arrow.YPercentOffset = 0.14f;
								Arrow.PercentHeight = -0.07f;
								
							}else
							{
								A_menu_map.TrenerOverlay = 61;
							
								Win_AbilList.SetEnable(false);
								Store.SetEnable(false);
								Garderobe.SetEnable(false);
								Achives.SetEnable(false);
								Win_AbilDownPanel.SetEnable(false);
		
								CallStore.Enabled = false;
								CallGarde.Enabled = false;
								CallAchives.Enabled = false;
								PlayButton.Enabled = false;
				
								CallMonetization.Enabled = false;
							
								MinesAbilButton.Enabled = false;
								ShieldAbilButton.Enabled = true;
							
								Color col = MinesAbilButton.guiTexture.color;
								col.a = 0.5f;
								MinesAbilButton.guiTexture.color = col;
							
								ReqireArrow = true;
								Arrow.alignHorizontal = -0.57f;
								Arrow.alignVertical = 0f;
								Arrow.YPercentOffset = 0.14f;
								Arrow.PercentHeight = -0.07f;
								
							}
						}
					}
				}else
				{
					
					// With no points left, the ability window is asked to close and only Play
					// stays usable, as in point 0's last step.
					if(Win_AbilList.isVisible)
					{
						AbilsWindow.ReqwestClose = true;
					}
					
					
					Win_AbilList.SetEnable(false);
					Store.SetEnable(false);
					Garderobe.SetEnable(false);
					Achives.SetEnable(false);
					Win_AbilDownPanel.SetEnable(false);
					
					CallStore.Enabled = false;
					CallGarde.Enabled = false;
					CallAchives.Enabled = false;
					PlayButton.Enabled = true;
					
					CallMonetization.Enabled = false;
						
					A_menu_map.TrenerOverlay = 55;
				
					if(AWE.NewRenderMode == AWE.RenderMode)
					{
						ReqireArrow = true;
						Arrow.alignHorizontal = 0.86f;
						Arrow.alignVertical = -1f;
						Arrow.YPercentOffset = 0.11f;
						Arrow.PercentHeight = -0.07f;
						
						ReqireShadow = true;
						Shadow.alignHorizontal = 8.45f;
						Shadow.alignVertical = -1f;
						Shadow.YPercentOffset = -0.32f;
					}
				}
			}else
			if(pointmap == 29)
			{
				// Point 29 only adds an arrow, and locks nothing. The arrow shows when planets 1
				// to 3 are all closed, LevelsGRID[29] exceeds 6 and planet 0 is selected in space.
				if(!AWE_trueGlobal.PlanetsOpen[1] &&
				   !AWE_trueGlobal.PlanetsOpen[2] &&
				   !AWE_trueGlobal.PlanetsOpen[3] &&
				   AWE_trueGlobal.LevelsGRID[29] > 6 &&
				   AWE_trueGlobal.PlanetSelectedInSpace == 0)
				   {
					ReqireArrow = true;
					Arrow.alignHorizontal = 0.45f;
					Arrow.alignVertical = -1f;
					Arrow.YPercentOffset = 0.12f;
					Arrow.PercentHeight = -0.07f;
				   }
			}else
			if(pointmap == 6)
			{
				// Point 6 shows overlay 10 and an arrow until the achievements window has been
				// seen open once.
				if(!OnceOpenedAchives)
				{
					A_menu_map.TrenerOverlay = 10;
				
					ReqireArrow = true;
					Arrow.alignHorizontal = 0.94f;
					Arrow.alignVertical = 1f;
					Arrow.YPercentOffset = -0.23f;
					Arrow.PercentHeight = -0.07f;					

					if(Achives.isVisible)
					{
					OnceOpenedAchives = true;
					}
				}
			}
			else if(ArrowOnStore)
			{				
				ReqireArrow = true;
				Arrow.alignHorizontal = 0.94f;
				Arrow.alignVertical = 1f;
				Arrow.YPercentOffset = -0.4f;
				Arrow.PercentHeight = -0.07f;
			}
			
			if(ReqireArrow)
			{
				Color col = Arrow.guiTexture.color;	 
				// If RADcos returns a cosine, alpha swings between 0.15 and 0.65.
				col.a = AWE.RADcos(Mercannja)*0.25f + 0.4f;
				Arrow.guiTexture.color = col;
			}
			
			
			// Any release hides the prompt for this pass. A step that still needs a tap requests
			// it again next pass.
			if(AWE.Input_Up[0])
			 ReqireTap = false;
			
			// The prompt is touched only when the wanted state differs from the one last applied.
			if(IsVisibleTap != ReqireTap)
			{
				bool shown = false;
				// The first path shows the prompt only when its background is hidden and fully
				// transparent. Otherwise the block below applies the state, so the prompt always
				// ends up matching ReqireTap.
				if(ReqireTap && !TapAnywhereBGgui.Visible)
				{
					if(TapAnywhereBGgui.guiTexture.color.a == 0)
					{
						IsVisibleTap = ReqireTap;
						
						TapAnywhere.SetVisible(ReqireTap);
						TapAnywhereBG.SetVisible(ReqireTap);
						
						shown = true;
					}
				}
				
				if(!shown)
				{
					IsVisibleTap = ReqireTap;
					
					TapAnywhere.SetVisible(ReqireTap);
					TapAnywhereBG.SetVisible(ReqireTap);
				}
			}
			
			Arrow.SetVisible(ReqireArrow);
			Shadow.SetVisible(ReqireShadow);
			
			// Cleared each pass, so ArrowOnStore must be set again to keep that arrow.
			ArrowOnStore = false;
		}
	}
}
