/*
 * Runs the map menu scene. A_menu_map saves and restores player progress through AWE's SAVE_/LOAD_
 * key calls on AWE_trueGlobal's static fields. Each frame it decides which menu windows are open,
 * handles planet browsing and buying, ability-point spending and the Play flow, and drives the
 * trainer messages and the planet and texture animation. Awake sets ability pick limits from
 * achievements, forces the first planet open and saves at once. Update then reacts to button
 * Action flags and to the static A_MapPoints.PointSelected, doing extra work when that selection
 * changes. Most state is static in AWE_trueGlobal, so this class and the panels it calls
 * (AbilsPanel, Garderobe_Window) work on the same values. A_menu_tv_screen, also here, scrolls a
 * texture to imitate a noisy TV screen.
 */
using System;
using AWE_WindowsSystems;
using UnityEngine;

public class A_menu_map : MonoBehaviour {
    /// <summary>
    /// Indexed the same way as PlanetSelectedInSpace; Update rotates all four every frame, so every
    /// slot must be assigned.
    /// </summary>
    public GameObject[] Planets = new GameObject[4];
    /// <summary>
    /// Last point index that Update reacted to. Awake sets it to -1, so the first Update always
    /// differs from A_MapPoints.PointSelected and refreshes the ability panel and the enemy
    /// preview.
    /// </summary>
    public static int PointSelected_curr;
    /// <summary>
    /// Set when the store opener is pressed; once true, the trainer's store hint is never raised
    /// again for this component.
    /// </summary>
    private bool OnceShow_Store = false;
    /// <summary>
    /// Writes every persisted field. Booleans become 1 or 0 ints, and arrays use one key per
    /// element with the index appended, e.g. FlagStore[3] under "Flg3". Element counts must match
    /// the loops in LOAD. Writing Firstrun as 1 is what sends later LOAD calls into the
    /// returning-player branch.
    /// </summary>
    public static void SAVE()
    {
        AWE.SAVE_int("Firstrun", 1);
        AWE.SAVE_string("Name", AWE_trueGlobal.Name);
        AWE.SAVE_int("ResSel", AWE_trueGlobal.ResolSelected);
        
        AWE.SAVE_string("NameRec1", AWE_trueGlobal.RecentName1);
        AWE.SAVE_string("NameRec2", AWE_trueGlobal.RecentName2);
        AWE.SAVE_string("NameRec3", AWE_trueGlobal.RecentName3);
        
        AWE.SAVE_int("Money", AWE_trueGlobal.Money);
        AWE.SAVE_float("EyeTex", AWE_trueGlobal.MoneyCrypt);
        AWE.SAVE_int("Abils", AWE_trueGlobal.OpenedAbilPoints);
        
        AWE.SAVE_int("Flag", AWE_trueGlobal.CountrySelectedTeam1);
        AWE.SAVE_int("Hat", AWE_trueGlobal.hatSelectedTeam1);
        AWE.SAVE_int("Eye", AWE_trueGlobal.eyeSelectedTeam1);
        AWE.SAVE_int("winsCnt", AWE_trueGlobal.WinsCounter);

        AWE.SAVE_int("Ach_1", AWE_trueGlobal.Ach_Victories);
        AWE.SAVE_int("Ach_2", AWE_trueGlobal.Ach_WebWins);
        
        for(int i = 0; i < 24; i ++)
        {
            if(AWE_trueGlobal.ProfileOpenedAbilities[i] == true)
                AWE.SAVE_int("Abil" + i, 1); 
            else
                AWE.SAVE_int("Abil" + i, 0); 
        }
        
        AWE.SAVE_int("Sllt", AWE_trueGlobal.SlotsOpened);
        for(int i = 0; i < 6; i ++)
            AWE.SAVE_int("Grade" + i, AWE_trueGlobal.GradesCur[i]);  
        
        for(int i = 0; i < 10; i ++)
        {
            if(AWE_trueGlobal.FlagStore[i] == true)
                AWE.SAVE_int("Flg" + i, 1); 
            else
                AWE.SAVE_int("Flg" + i, 0); 
        }
        
        for(int i = 0; i < 8; i ++)
        {
            if(AWE_trueGlobal.HatStore[i] == true)
                AWE.SAVE_int("Hat" + i, 1); 
            else
                AWE.SAVE_int("Hat" + i, 0); 
        }

        
        for(int i = 0; i < 13; i ++)
        {
            if(AWE_trueGlobal.EyeStore[i] == true)
                AWE.SAVE_int("Eyee" + i, 1); 
            else
                AWE.SAVE_int("Eyee" + i, 0); 
        }
        
        for(int i = 0; i < 60; i ++)
        {
            AWE.SAVE_int("lev" + i, AWE_trueGlobal.LevelsGRID[i]);
        }
        
        for(int i = 0; i < 4; i ++)
        {
            if(AWE_trueGlobal.PlanetsOpen[i] == true)
                AWE.SAVE_int("Pla" + i, 1);
            else
                AWE.SAVE_int("Pla" + i, 0);
        }
        
        if(AWE_trueGlobal.FixedCamera == true)
            AWE.SAVE_int("Camera", 1);
        else
            AWE.SAVE_int("Camera", 0);
    }
    
    /// <summary>
    /// Mirrors SAVE key by key into AWE_trueGlobal. intValue starts at 0, so the first-run branch
    /// runs whenever the Firstrun read yields 0 or leaves the variable untouched.
    /// </summary>
    public static void LOAD()
    {
        int intValue = 0;
        
        AWE.LOAD_int("Firstrun", ref intValue);
        if(intValue == 0)
        {
            // Random.Range with int arguments excludes the upper bound, so names run from
            // Player_1000 to Player_9998.
            AWE_trueGlobal.Name = "Player_" + UnityEngine.Random.Range(1000, 9999);
            AWE_trueGlobal.FirstRunTeamSelected = false;
            
            // Fresh level grid: every entry is 0 except indices 9, 19, 29, 39, 49 and 59, which
            // get 5; index 0 is then set to 1 below.
            for(int i = 0; i < 60; i ++)
            {
                AWE_trueGlobal.LevelsGRID[i] = 0;
                if(i%10 == 9)
                    AWE_trueGlobal.LevelsGRID[i] = 5;
            }
            AWE_trueGlobal.LevelsGRID[0] = 1;  
            
            
            AWE_trueGlobal.Money = 500;
            AWE_trueGlobal.MoneyCrypt = AWE_trueGlobal.Money;
            // Worked: Money 500 gives (500 - 246) * 0.12452 = 31.62808, which SAVE later stores
            // under its own key beside Money.
            AWE_trueGlobal.MoneyCrypt = (AWE_trueGlobal.MoneyCrypt - 246) * 0.12452f;
            
            // Only the first planet starts open; the other three are opened through the
            // ConfirmPlanetBuy purchase in Update.
            AWE_trueGlobal.PlanetsOpen[0] = true;
            AWE_trueGlobal.PlanetsOpen[1] = false;
            AWE_trueGlobal.PlanetsOpen[2] = false;
            AWE_trueGlobal.PlanetsOpen[3] = false;
        }
        else
        {
            AWE_trueGlobal.FirstRunTeamSelected = true;
            
            AWE.LOAD_string("Name", ref AWE_trueGlobal.Name);
            AWE.LOAD_int("ResSel", ref AWE_trueGlobal.ResolSelected);
            AWE.LOAD_string("NameRec1", ref AWE_trueGlobal.RecentName1);
            AWE.LOAD_string("NameRec2", ref AWE_trueGlobal.RecentName2);
            AWE.LOAD_string("NameRec3", ref AWE_trueGlobal.RecentName3);
            
            AWE.LOAD_int("Money", ref AWE_trueGlobal.Money);
            AWE.LOAD_float("EyeTex", ref AWE_trueGlobal.MoneyCrypt);
            AWE.LOAD_int("Abils", ref AWE_trueGlobal.OpenedAbilPoints);
            
            AWE.LOAD_int("Flag", ref AWE_trueGlobal.CountrySelectedTeam1);
            AWE.LOAD_int("Hat", ref AWE_trueGlobal.hatSelectedTeam1);
            AWE.LOAD_int("Eye", ref AWE_trueGlobal.eyeSelectedTeam1);
            AWE.LOAD_int("winsCnt", ref AWE_trueGlobal.WinsCounter);
            
            AWE.LOAD_int("Ach_1", ref AWE_trueGlobal.Ach_Victories);
            AWE.LOAD_int("Ach_2", ref AWE_trueGlobal.Ach_WebWins);
            
            // temp is reused by every boolean loop below; only an exact 1 loads as true, and any
            // other stored number loads as false.
            int temp = 0;
            for(int i = 0; i < 24; i ++)
            {
                AWE.LOAD_int("Abil" + i, ref temp);
                if(temp == 1)
                    AWE_trueGlobal.ProfileOpenedAbilities[i] = true;
                else
                    AWE_trueGlobal.ProfileOpenedAbilities[i] = false;
            }
            
            
            AWE.LOAD_int("Sllt", ref AWE_trueGlobal.SlotsOpened);
            // Clamps to at least one open slot, so a zero value never leaves the player with none.
            if(AWE_trueGlobal.SlotsOpened == 0)
                AWE_trueGlobal.SlotsOpened = 1;
            for(int i = 0; i < 6; i ++)
                AWE.LOAD_int("Grade" + i, ref AWE_trueGlobal.GradesCur[i]);  
            
            for(int i = 0; i < 10; i ++)
            {
                AWE.LOAD_int("Flg" + i, ref temp);
                if(temp == 1)
                    AWE_trueGlobal.FlagStore[i] = true;
                else
                    AWE_trueGlobal.FlagStore[i] = false;
            }
            for(int i = 0; i < 8; i ++)
            {
                AWE.LOAD_int("Hat" + i, ref temp);
                if(temp == 1)
                    AWE_trueGlobal.HatStore[i] = true;
                else
                    AWE_trueGlobal.HatStore[i] = false;
            }
            for(int i = 0; i < 13; i ++)
            {
                AWE.LOAD_int("Eyee" + i, ref temp);
                if(temp == 1)
                    AWE_trueGlobal.EyeStore[i] = true;
                else
                    AWE_trueGlobal.EyeStore[i] = false;
            }
            
            
            
            for(int i = 0; i < 60; i ++)
            {
                AWE.LOAD_int("lev" + i, ref AWE_trueGlobal.LevelsGRID[i]);
            }
            // If level 0 came back as 0, the first 30 entries are rebuilt with the first-run
            // pattern (5 at indices 9, 19 and 29) and level 0 is set to 1. Entries 30 to 59 keep
            // their loaded values.
            if( AWE_trueGlobal.LevelsGRID[0] == 0)
            {
                for(int i = 0; i < 30; i ++)
                {
                    AWE_trueGlobal.LevelsGRID[i] = 0;
                    if(i%10 == 9)
                        AWE_trueGlobal.LevelsGRID[i] = 5;
                }
                AWE_trueGlobal.LevelsGRID[0] = 1;  
            }
            
            for(int i = 0; i < 4; i ++)
            {
                AWE.LOAD_int("Pla" + i, ref temp);
                if(temp == 1)
                    AWE_trueGlobal.PlanetsOpen[i] = true;
                else
                    AWE_trueGlobal.PlanetsOpen[i] = false;
            }
            
            AWE.LOAD_int("Camera", ref temp);
            if(temp == 1)
                AWE_trueGlobal.FixedCamera = true;
            else
                AWE_trueGlobal.FixedCamera = false;
        }
    }
    
    
    public AWE_guiProc_button ExitButton;
    public AWE_guiProc_button PlayButton;

    
    public AWE_window NotAllAbilsUsedWin;
    public AWE_guiProc_button Ab_Used_Yes;
    public AWE_guiProc_button Ab_Used_No;
    public AWE_window NotEnoughtAbils;
    public AWE_guiProc_button Ab_NotEn_Close;
    public AWE_guiProc_button callgarder;
    public AWE_guiProc_button callstore;
    public AWE_guiProc_button callachive;
    public AWE_guiProc_button planet_Locker;
    
    /// <summary>
    /// Static request flag set from outside this class; Update hides the other windows once and
    /// clears it in the same frame.
    /// </summary>
    public static bool HideAllWhenCall_AbilList;
    public AWE_window Win_AbilList;
    public AWE_window Win_AbilDownPanel;
    
    public AWE_window AchiveWindow;
    public AWE_window Monetization;
    public AWE_window ConfirmPlanetBuy;
    public AWE_window Garderobe;
    public AWE_window Store;
    
    public AWE_window LockedSlot;
    
    public GUITexture AbilsBar_CUR;
    public GUITexture AbilsBar_LIM;
    
    /// <summary>
    /// Update indexes these by maximum ability points and by points spent (clamped to 12), so both
    /// arrays must cover those ranges.
    /// </summary>
    public Texture[] ProgressBARAbils;
    public Texture[] ProgressBARAbilsEMPTY;
    
    
    public AWE_window PlanetRotationBlock;
    public AWE_guiProc_button PlanetPrev, PlanetNext, PlanetBuyYes, PlanetBuyNo;
    public AWE_guiProcText planet_Locker_label;   

    public GUITexture Trener;
    public AWE_guiProcText Trener_text;
    public Texture TrenerNormal;
    public Texture TrenerSpace;    
    /// <summary>
    /// Offset into TranerSpeech for a forced trainer message; -1 means none. Update shows it and
    /// resets it to -1.
    /// </summary>
    public static int TrenerOverlay = -1;    
    
    public AWE_window EnemyAbils_Output;
    public AWE_guiProc_image[] EnAbils;
    
    public void Show_Monetization(bool vis)
    {
    }
        
        
    /// <summary>
    /// Accumulated rotation angles in degrees, kept below 360 in Update.
    /// </summary>
    private float    RotPlanet1 = 0;
    private float    RotPlanet2 = 0;
    
    
    /// <summary>
    /// Prepares shared state before the first Update: pick limits, first planet, an immediate save,
    /// removal of mode-0-only objects and the starting ability points.
    /// </summary>
    private void Awake()
    {
        OnceShow_Store = false;
        
        AWE.SetSlowMo(1, 50);
        PointSelected_curr = -1;
       
        // Achievements 0 to 4 each raise one pick limit from 10 to 20, for abilities 19, 18, 20, 7
        // and 9 respectively.
        if(AWE.AchivesGained[0] == false)
            AWE_trueGlobal.abilsCountPick[19] = 10;
        else
            AWE_trueGlobal.abilsCountPick[19] = 20;
        
        if(AWE.AchivesGained[1] == false)
            AWE_trueGlobal.abilsCountPick[18] = 10;
        else
            AWE_trueGlobal.abilsCountPick[18] = 20;
        
        if(AWE.AchivesGained[2] == false)
            AWE_trueGlobal.abilsCountPick[20] = 10;
        else
            AWE_trueGlobal.abilsCountPick[20] = 20;
        
        if(AWE.AchivesGained[3] == false)
            AWE_trueGlobal.abilsCountPick[7] = 10;
        else
            AWE_trueGlobal.abilsCountPick[7] = 20;
        
        if(AWE.AchivesGained[4] == false)
            AWE_trueGlobal.abilsCountPick[9] = 10;
        else
            AWE_trueGlobal.abilsCountPick[9] = 20;
        
        // Planet 0 is forced open and everything is saved immediately, so the stored state is
        // current on entering the map.
        AWE_trueGlobal.PlanetsOpen[0] = true;
        
        SAVE();
        
            
        // Outside map mode 0 the trainer and the enemy-ability preview are destroyed; Update
        // touches them only inside its MapMenuMode == 0 blocks.
        if(AWE_trueGlobal.MapMenuMode != 0)
        {
            Destroy(Trener.gameObject);
            Destroy(Trener_text.gameObject);
            Destroy(EnemyAbils_Output.gameObject);
        }
        
        // Spendable points = opened points + GradesCur[3]; e.g. 4 opened and grade 2 give 6.
        AWE_trueGlobal.CurrentAbilPoints = AWE_trueGlobal.OpenedAbilPoints + AWE_trueGlobal.GradesCur[3];      
    }
    
    public AudioClip BuySound;
    public AudioClip NoMoneySound;
    
    public AWE_guiProcText MoneyLabel;
    public AWE_guiProc_image MoneyAddIcon;
    public AWE_guiProc_button MoneyAddButton;
    
    /// <summary>
    /// Charges only when affordable, and equal money and cost succeeds. Then it plays BuySound,
    /// subtracts through ChangeMoney and returns true. Otherwise it calls Show_Monetization, plays
    /// NoMoneySound and returns false with Money untouched.
    /// </summary>
    public bool DecreaseModeny(int cost)
    {
        if(AWE_trueGlobal.Money >= cost)
        {
            AudioSource.PlayClipAtPoint(BuySound, Camera.mainCamera.transform.position, 0.8f);
            AWE_trueGlobal.ChangeMoney(-cost);
            return true;
        }
        Show_Monetization(true);
        AudioSource.PlayClipAtPoint(NoMoneySound, Camera.mainCamera.transform.position, 0.8f);
        return false;
    }
    
    /// <summary>
    /// Spends one ability point if any remain. At zero it opens NotEnoughtAbils, hides AbilsPanel's
    /// ClosedSlotMessage and returns false.
    /// </summary>
    public bool DecreaseAbil()
    {
        if(AWE_trueGlobal.CurrentAbilPoints != 0)
        {
            AudioSource.PlayClipAtPoint(BuySound, Camera.mainCamera.transform.position, 0.8f);
            AWE_trueGlobal.CurrentAbilPoints --;
            
            return true;
        }
        NotEnoughtAbils.SetVisible(true);
            Win_AbilDownPanel.GetComponent<AbilsPanel>().ClosedSlotMessage.SetVisible(false);
        AudioSource.PlayClipAtPoint(NoMoneySound, Camera.mainCamera.transform.position, 0.8f);
        return false;
    }
    
    /// <summary>
    /// Runs in a fixed order each frame: window arbitration, achievements, point-change refresh,
    /// planet and Play handling, animation, money label layout, ability bars, then trainer text.
    /// Later steps read isVisible values that earlier steps changed in the same frame.
    /// </summary>
    private void Update()
    {
        // Each opener hides the other windows. These blocks never show the opener's own window,
        // except planet_Locker, which opens ConfirmPlanetBuy.
        if(callgarder.Action == true)
        {
            LockedSlot.SetVisible(false);
            Win_AbilList.SetVisible(false);
            AchiveWindow.SetVisible(false);
            Monetization.SetVisible(false);
            ConfirmPlanetBuy.SetVisible(false);
            Store.SetVisible(false);
            NotAllAbilsUsedWin.SetVisible(false);
            NotEnoughtAbils.SetVisible(false);
        }
        if(callstore.Action == true)
        {
            LockedSlot.SetVisible(false);
            OnceShow_Store = true;
            Win_AbilList.SetVisible(false);
            AchiveWindow.SetVisible(false);
            Monetization.SetVisible(false);
            ConfirmPlanetBuy.SetVisible(false);
            Garderobe.SetVisible(false);
            NotAllAbilsUsedWin.SetVisible(false);
            NotEnoughtAbils.SetVisible(false);
        }
        // The flag is cleared here, so the hide runs once per request.
        if(HideAllWhenCall_AbilList == true)
        {
            LockedSlot.SetVisible(false);
            HideAllWhenCall_AbilList = false;
            AchiveWindow.SetVisible(false);
            Monetization.SetVisible(false);
            ConfirmPlanetBuy.SetVisible(false);
            Garderobe.SetVisible(false);
            Store.SetVisible(false);
            NotAllAbilsUsedWin.SetVisible(false);
            NotEnoughtAbils.SetVisible(false);
        }
        if(planet_Locker.Action == true)
        {
            ConfirmPlanetBuy.SetVisible(true);
            LockedSlot.SetVisible(false);
            Win_AbilList.SetVisible(false);
            AchiveWindow.SetVisible(false);
            Monetization.SetVisible(false);
            Garderobe.SetVisible(false);
            Store.SetVisible(false);
            NotAllAbilsUsedWin.SetVisible(false);
            NotEnoughtAbils.SetVisible(false);
        }
        if(callachive.Action == true)
        {
            LockedSlot.SetVisible(false);
            Win_AbilList.SetVisible(false);
            Monetization.SetVisible(false);
            ConfirmPlanetBuy.SetVisible(false);
            Garderobe.SetVisible(false);
            Store.SetVisible(false);
            NotAllAbilsUsedWin.SetVisible(false);
            NotEnoughtAbils.SetVisible(false);
        }
        
        
            
        // Leaving switches render mode to 1 and hides Play; ABilPanelVis below is true only in
        // mode 2.
        if(ExitButton.Action == true)
        {
            AWE.SetRenderMode(1);
            PlayButton.SetVisible(false);
        }
        
        
        
        
        // Achievement 14 is granted once achievements 0 to 13 are all gained. It adds one ability
        // point and saves. The outer check skips the loop after it is gained.
        if(AWE.AchivesGained[14] == false)
        {
            bool   TotalAchives = true ;     
            for(int i = 0; i < 14; i ++)
            {
                if(AWE.AchivesGained[i] == false)
                    TotalAchives = false;
            }
            if (TotalAchives == true && AWE.AchivesGained[14] == false)
            {
                AWE_trueGlobal.OpenedAbilPoints += 1;
                AWE.GainAhive(14);
                SAVE();
            }
        }
        
        
        // The refresh below runs only when the selected map point changed since the last frame.
        if(AWE_trueGlobal.MapMenuMode == 0)
        {
            if(PointSelected_curr != A_MapPoints.PointSelected)
            {
                PointSelected_curr = A_MapPoints.PointSelected;
                // Recomputing here means that changing the map point restores the full point
                // count, discarding points spent at the previous point.
                AWE_trueGlobal.CurrentAbilPoints = AWE_trueGlobal.OpenedAbilPoints + AWE_trueGlobal.GradesCur[3];  
            
                Win_AbilDownPanel.GetComponent<AbilsPanel>().StartFillAbilsButton();
                Win_AbilDownPanel.GetComponent<AbilsPanel>().UpdateAbilsTexturesAndCount();
                
                AWE_trueGlobal.GameModeType = AWE_trueGlobal.TournamentTypeTime[PointSelected_curr][0];
                
                
                // The preview is shown when the point's AI list has any non-negative entry;
                // negative entries are ignored, and points 0 and 1 never show it.
                bool   hasEnemyAbils = false ;     
                for(int i = 0; i < AWE_trueGlobal.AITournamentAbils[A_MapPoints.PointSelected].Length; i ++)
                {
                    int abilIndx = AWE_trueGlobal.AITournamentAbils[A_MapPoints.PointSelected][i];
                    if(abilIndx >= 0)
                    {
                        hasEnemyAbils = true;
                    }
                }
                if(A_MapPoints.PointSelected < 2)//карта первого мира 1-2
                    hasEnemyAbils = false;
                
                EnemyAbils_Output.SetVisible(hasEnemyAbils);
                if(hasEnemyAbils == true)
                {
                    // At most five icons: all are hidden first, then each non-negative entry among
                    // the first five shows at its own list position.
                    for(int i = 0; i < 5; i ++)
                    {
                        EnAbils[i].SetVisible(false);
                    }
                    for(int i = 0; i < AWE_trueGlobal.AITournamentAbils[A_MapPoints.PointSelected].Length; i ++)
                    {
                        if(i < 5)
                        {
                            int abilIndx = AWE_trueGlobal.AITournamentAbils[A_MapPoints.PointSelected][i];
                            if(abilIndx >= 0)
                            {
                                // Up to three subtractions of 100 bring values below 400 into the
                                // ABIL texture index range, e.g. 215 becomes 115, then 15.
                                if(abilIndx >= 100) abilIndx -= 100;
                                if(abilIndx >= 100) abilIndx -= 100;
                                if(abilIndx >= 100) abilIndx -= 100;
                                EnAbils[i].guiTexture.texture = Win_AbilDownPanel.GetComponent<AbilsPanel>().ABIL[abilIndx];
                                EnAbils[i].SetVisible(true);   
                            }
                        }
                    }     
                }
                
            }
        }
 
        
        
        // ShowGarderobe is called every frame for as long as CountrySelectedTeam1 stays -1.
        if(AWE_trueGlobal.CountrySelectedTeam1 == -1)
        {
            Garderobe.GetComponent<Garderobe_Window>().ShowGarderobe();
        }
        
        
        // True only when none of these six windows is open and render mode is 2; it drives Play,
        // the planet block and the locker.
        bool ABilPanelVis = (!Store.isVisible 
                            && !AchiveWindow.isVisible 
                            && !Win_AbilList.isVisible
                            && !ConfirmPlanetBuy.isVisible
                            && !Monetization.isVisible
                            && !Garderobe.isVisible);
        
        if(AWE.NewRenderMode != 2)
            ABilPanelVis = false;
        
        // The store keeps Play visible even though an open store makes ABilPanelVis false.
        if(Store.isVisible == true)
        {
            PlayButton.SetVisible(true);
        }
        else
        {
            PlayButton.SetVisible(ABilPanelVis);
        }
        
        
        // Mode 2 pins the selection to planet 0 and hides planet browsing.
        if(AWE_trueGlobal.MapMenuMode == 2)
        {
            AWE_trueGlobal.PlanetSelectedInSpace = 0;   
            PlanetRotationBlock.SetVisible(false);
        }
        else
        {
            if(AWE_trueGlobal.MapMenuMode == 0 && A_MapPoints.PointSelected <= 5
            && AWE_trueGlobal.PlanetSelectedInSpace == 0 //планет 2 and 3 and 4 не выбраны
            && (AWE_trueGlobal.PlanetsOpen[1] == false && AWE_trueGlobal.PlanetsOpen[2] == false && AWE_trueGlobal.PlanetsOpen[3] == false))// все планеты закрыты (для первого запуска стратовой миссии)
            {
                if(PlanetRotationBlock.isVisible == true)
                    PlanetRotationBlock.SetVisible(false);
            }
            else
            {
                // SetVisible is called only when the state differs from the wanted one.
                if(PlanetRotationBlock.isVisible != ABilPanelVis)
                    PlanetRotationBlock.SetVisible(ABilPanelVis);
                
                if(PlanetRotationBlock.isVisible == true)
                {
                    // The lock button and its label appear only for a locked planet, and only
                    // while the panel may show.
                    planet_Locker.SetVisible( AWE_trueGlobal.PlanetsOpen[AWE_trueGlobal.PlanetSelectedInSpace] == true ? false : ABilPanelVis );
                    planet_Locker_label.SetVisible( AWE_trueGlobal.PlanetsOpen[AWE_trueGlobal.PlanetSelectedInSpace] == true ? false : ABilPanelVis );
                }
            }
        }
        // Cycles through four planets: adding 3 mod 4 steps back with wrap (0 becomes 3), and
        // adding 1 mod 4 steps forward (3 becomes 0).
        if(PlanetPrev.Action == true) AWE_trueGlobal.PlanetSelectedInSpace = (AWE_trueGlobal.PlanetSelectedInSpace + 3) % 4;
        if(PlanetNext.Action == true) AWE_trueGlobal.PlanetSelectedInSpace = (AWE_trueGlobal.PlanetSelectedInSpace + 1) % 4;
        // Switching to an open planet in mode 0 scans its level range: planet 0 covers 0 to 29,
        // and planet p covers 20+10p to 29+10p (planet 2: 40 to 49). The last entry that is
        // neither 0 nor 5 becomes PointSelected, through the assignment inside the Find argument,
        // and its A_Levelpoint object becomes targObj.
        if((PlanetPrev.Action || PlanetNext.Action) && AWE_trueGlobal.MapMenuMode == 0 && AWE_trueGlobal.PlanetsOpen[AWE_trueGlobal.PlanetSelectedInSpace])
            for(int i = AWE_trueGlobal.PlanetSelectedInSpace == 0 ? 0 : 20 + AWE_trueGlobal.PlanetSelectedInSpace*10; i < 30 + AWE_trueGlobal.PlanetSelectedInSpace*10; i ++)
                if(AWE_trueGlobal.LevelsGRID[i] != 0 && AWE_trueGlobal.LevelsGRID[i] != 5)
                    A_MapPoints.targObj = GameObject.Find("A_Levelpoint" + (A_MapPoints.PointSelected = i));
        if(PlanetBuyNo.Action == true) ConfirmPlanetBuy.SetVisible(false);
        // && short-circuits, so money is charged only when Yes was pressed. On success, planet p's
        // first level is 20 + 10p (planet 1: 30) and is set to 1 if still 0. That level's first
        // five TournamentAbils below 24 are unlocked in the profile, the map jumps there in mode
        // 0, and the state is saved.
        if(PlanetBuyYes.Action == true && DecreaseModeny(AWE_trueGlobal.PlanetCost))
        {
            int first = 20 + AWE_trueGlobal.PlanetSelectedInSpace*10;
            AWE_trueGlobal.PlanetsOpen[AWE_trueGlobal.PlanetSelectedInSpace] = true;
            if(AWE_trueGlobal.LevelsGRID[first] == 0)
                AWE_trueGlobal.LevelsGRID[first] = 1;
            for(int i = 0; i < 5; i ++)
                if(AWE_trueGlobal.TournamentAbils[first][i] < 24)
                    AWE_trueGlobal.ProfileOpenedAbilities[AWE_trueGlobal.TournamentAbils[first][i]] = true;
            if(AWE_trueGlobal.MapMenuMode == 0)
                A_MapPoints.PointSelected = A_MapPoints.UpdatePoints = first;
            ConfirmPlanetBuy.SetVisible(false);
            SAVE();
        }
        

        
        
        // Achievement 13 fires when level 14's grid value exceeds 1 and adds an ability point;
        // achievement 9 fires when level 29's exceeds 6 and adds 1000 money.
        if(AWE.AchivesGained[13] == false && AWE_trueGlobal.LevelsGRID[14] > 1)
        {
            AWE.GainAhive(13);
            AWE_trueGlobal.OpenedAbilPoints ++;
            SAVE();
        }
        
        if(AWE.AchivesGained[9] == false && AWE_trueGlobal.LevelsGRID[29] > 6)
        {
            AWE.GainAhive(9);
            AWE_trueGlobal.ChangeMoney(1000);
        }
        
        
        // Angles advance 15 and 5 degrees per second; subtracting 360 keeps them bounded without
        // changing the rotation.
        RotPlanet1 += Time.deltaTime*15;
        RotPlanet2 += Time.deltaTime*5;
        
        
        if(RotPlanet1 > 360) RotPlanet1 -= 360;
        if(RotPlanet2 > 360) RotPlanet2 -= 360;
        

        
        
        // The selected planet spins forward only outside mode 0; unselected planets always turn
        // backward at the slower rate.
        for(int i = 0 ; i < 4 ; i ++)
        {
            if(i == AWE_trueGlobal.PlanetSelectedInSpace)
            {
                if(AWE_trueGlobal.MapMenuMode != 0)
                    Planets[i].transform.rotation = Quaternion.Euler(0, 0, RotPlanet1);   
            }
            else
            {
                Planets[i].transform.rotation = Quaternion.Euler(0, 0, -RotPlanet2);
            }
        }
        
        
        
        if(NotEnoughtAbils.isVisible == true && Ab_NotEn_Close.Action == true)
        {
            NotEnoughtAbils.SetVisible(false);
        }
        
        
        
        // Confirmation for starting with unspent points. Yes clears and randomizes the loadout
        // when no point was spent (current equals maximum), or calls CallUseRestand otherwise,
        // then sets PlayButton.RemoteAction. No just closes the window.
        if(NotAllAbilsUsedWin.isVisible == true)
        {
            
            if(Ab_Used_Yes.Action == true)
            {

                if(AWE_trueGlobal.CurrentAbilPoints == AWE_trueGlobal.OpenedAbilPoints + AWE_trueGlobal.GradesCur[3])
                {
                    Win_AbilDownPanel.GetComponent<AbilsPanel>().CallClear();
                    Win_AbilDownPanel.GetComponent<AbilsPanel>().CallRand();
                }
                else
                {
                    Win_AbilDownPanel.GetComponent<AbilsPanel>().CallUseRestand();
                }
                NotAllAbilsUsedWin.SetVisible(false);
                PlayButton.RemoteAction = true;
            }
            if(Ab_Used_No.Action == true)
            {
                NotAllAbilsUsedWin.SetVisible(false);
            }
        }
        
        if(AWE_trueGlobal.PlanetsOpen[AWE_trueGlobal.PlanetSelectedInSpace] == true)
        {
            // With zero points left, SelectedAbilsType7[0] not 24 and Play enabled, the button
            // colour pulses. blink wraps at AWE.PI2, and RADcos(blink*10) scaled by 0.3 is added
            // to each colour channel of the base colour.
            if(AWE_trueGlobal.CurrentAbilPoints == 0 && AWE_trueGlobal.SelectedAbilsType7[0] != 24 && PlayButton.Enabled == true)
            {
                blink+=Time.deltaTime;
                if(blink > AWE.PI2)     blink -= AWE.PI2;
                	
                float _blink = AWE.RADcos(blink*10)*0.3f;
                PlayButton.GetComponent<AWE_gui>().OriginalColor = new Color(0.55f + _blink, 0.7f + _blink, 0.28f + _blink, 0.5f);
            
            }else
            {
                PlayButton.GetComponent<AWE_gui>().OriginalColor = new Color(0.65f, 0.8f, 0.38f, 0.5f);
            }
            
            if(PlayButton.Action == true)
            {
                // Points left, or slot 0 still holding 24, opens the confirmation window instead
                // of starting.
                if(AWE_trueGlobal.CurrentAbilPoints != 0 || AWE_trueGlobal.SelectedAbilsType7[0] == 24)
                {
                    NotAllAbilsUsedWin.SetVisible(true);
                }else
                {
                    // Starting: mode 0 refreshes GameModeType from the selected point and render
                    // mode 3 is set. The seven chosen counts are then copied to
                    // SelectedAbilsCountSaveOnStart7, and the ability panel and Exit are hidden.
                    if(AWE_trueGlobal.MapMenuMode == 0)
                        AWE_trueGlobal.GameModeType = AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][0];
                    AWE.SetRenderMode(3);          
                    
                    for(int i = 0 ; i < 7; i ++)
                        AWE_trueGlobal.SelectedAbilsCountSaveOnStart7[i] = AWE_trueGlobal.SelectedAbilsCount7[i];
                    
                    Win_AbilDownPanel.SetVisible(false);
                    ExitButton.SetVisible(false);
                }
            }
        }
        else
        {
            // A locked planet greys Play out, and its Action is not handled in this branch.
            PlayButton.GetComponent<AWE_gui>().OriginalColor = new Color(0.3f, 0.3f, 0.3f, 0.25f);
        }
        
        
        // Scrolls the attached material 1.75 texture lengths per second, wrapping the offset into
        // 0..1.
        trackMovement += 1.75f*Time.deltaTime;
        if(trackMovement > 1)
        {
            trackMovement--;
        }
        renderer.material.mainTextureOffset = new Vector2(0.1f, -trackMovement);    
        
        
        
        
        // The money text is rewritten each frame for the current language. Its placement is then
        // chosen by the open window, checked in order: wardrobe, store, achievements or ability
        // list, otherwise default.
        MoneyLabel.TextLANG[AWE.LANG] = AWE_trueGlobal.Money.ToString();
        MoneyLabel.Refreh_Text_Lang();
        if(Garderobe.isVisible == true)
        {
            MoneyLabel.alignHorizontal = -0.615f;
            MoneyLabel.alignVertical = 0;
            MoneyLabel.YPercentOffset = 0.075f;
            
            MoneyAddButton.alignHorizontal = -0.78f;
            MoneyAddButton.alignVertical = 0;
            MoneyAddButton.YPercentOffset = 0.09f;
            
            MoneyAddIcon.alignHorizontal = -0.69f; 
            MoneyAddIcon.alignVertical = 0;
            MoneyAddIcon.YPercentOffset = .067f;
        }else if(Store.isVisible == true)
        {
            MoneyLabel.alignHorizontal = 0.45f;
            MoneyLabel.alignVertical = 0;
            MoneyLabel.YPercentOffset = 0.19f;
            
            MoneyAddButton.alignHorizontal = 0.38f;
            MoneyAddButton.alignVertical = 0;
            MoneyAddButton.YPercentOffset = 0.2025f;
            
            MoneyAddIcon.alignHorizontal = 0.42f; 
            MoneyAddIcon.alignVertical = 0;
            MoneyAddIcon.YPercentOffset = .182f;
        }else if(AchiveWindow.isVisible == true || Win_AbilList.isVisible == true)
        {
            MoneyLabel.alignHorizontal = -0.4f;
            MoneyLabel.alignVertical = 2;
            MoneyLabel.YPercentOffset = 0.045f;
            
            MoneyAddButton.alignHorizontal = -0.525f;
            MoneyAddButton.alignVertical = 2;
            MoneyAddButton.YPercentOffset = 0.009f;
            
            MoneyAddIcon.alignHorizontal = -0.45f; 
            MoneyAddIcon.alignVertical = 2;
            MoneyAddIcon.YPercentOffset = -0.031f;
        }
        else
        {
            MoneyLabel.alignHorizontal = -0.375f;
            MoneyLabel.alignVertical = 1;
            MoneyLabel.YPercentOffset = -0.047f;
            
            MoneyAddButton.alignHorizontal = -0.525f;
            MoneyAddButton.alignVertical = 1;
            MoneyAddButton.YPercentOffset = 0.009f;
            
            MoneyAddIcon.alignHorizontal = -0.45f; 
            MoneyAddIcon.alignVertical = 1;
            MoneyAddIcon.YPercentOffset = -0.031f;
        }
        
        
        
        
        // The empty bar is indexed by maximum points, the filled bar by points spent (clamped to
        // 12); e.g. a maximum of 8 with 3 left gives diffIndx 5.
        int maxAb = AWE_trueGlobal.OpenedAbilPoints + AWE_trueGlobal.GradesCur[3];
        AbilsBar_CUR.texture = ProgressBARAbilsEMPTY[maxAb];
        int diffIndx = maxAb - AWE_trueGlobal.CurrentAbilPoints;
        if(diffIndx > 12) diffIndx = 12;
        AbilsBar_LIM.texture = ProgressBARAbils[diffIndx];
        
        
        
        if(AWE_trueGlobal.MapMenuMode == 0)
        {
            
            
            // A point whose TournamentTypeTime entry [2] is -1 has no trainer message of its own.
            bool showMessage = true;
            if(AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][2] == -1 )
            {
                showMessage = false;
            }
        
            // Store hint: it needs no message of the point's own, the store never opened here, no
            // pending overlay, at least 3000 money and point 3 to 6. It then raises
            // Tutorz.ArrowOnStore and queues speech 52.
            if(  showMessage == false
                && OnceShow_Store == false
               && TrenerOverlay == -1
              && AWE_trueGlobal.Money>=3000
              && A_MapPoints.PointSelected < 7
               && A_MapPoints.PointSelected >= 3)
            {
                Tutorz.ArrowOnStore = true;
                TrenerOverlay = 52;
            }
            
            if(TrenerOverlay != -1)
            {
                showMessage = true;   
            }
            
            
            if(showMessage == true)
            {
                
                // Speech is laid out in blocks of 70 per language, so entry n for language L is n
                // + 70 * L. Priority: overlay first, then point 29 with grid above 6 (entry 56),
                // then point 59 with grid above 6 (entry 57), then the point's own entry.
                if(TrenerOverlay != -1)
                {
                    Trener_text.TextLANG[AWE.LANG] = AWE_trueGlobal.TranerSpeech[TrenerOverlay + AWE.LANG*70];
                    Trener_text.Refreh_Text_Lang();
                }else
                if(A_MapPoints.PointSelected == 29 && AWE_trueGlobal.LevelsGRID[29] > 6)
                {
                    Trener_text.TextLANG[AWE.LANG] = AWE_trueGlobal.TranerSpeech[56 + AWE.LANG*70];
                    Trener_text.Refreh_Text_Lang();
                }else
                if(A_MapPoints.PointSelected == 59 && AWE_trueGlobal.LevelsGRID[59] > 6)
                {
                    Trener_text.TextLANG[AWE.LANG] = AWE_trueGlobal.TranerSpeech[57 + AWE.LANG*70];
                    Trener_text.Refreh_Text_Lang();
                }else
                {
                    Trener_text.TextLANG[AWE.LANG] = AWE_trueGlobal.TranerSpeech[AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][2] + AWE.LANG*70];
                    Trener_text.Refreh_Text_Lang();
                }
                // The trainer hides behind the store, achievements, ability list or wardrobe
                // unless an overlay forces it to show.
                bool showCharacter = (!Store.isVisible 
                                    && !AchiveWindow.isVisible 
                    && !Win_AbilList.isVisible
                    && !Garderobe.isVisible
                    );
                
                if(TrenerOverlay != -1)
                    showCharacter = true;
                
                Trener_text.SetVisible(showCharacter);    
                Trener.GetComponent<AWE_guiProc_image>().SetVisible(showCharacter);    
                
                if(A_MapPoints.PointSelected < 30)//на земле
                {
                    Trener.texture = TrenerNormal;
                }else
                {
                    Trener.texture = TrenerSpace;
                }
                
                // The overlay is consumed here, so it shows for one frame unless something sets it
                // again.
                TrenerOverlay = -1;
            }else
            {
                Trener_text.SetVisible(false);    
                Trener.GetComponent<AWE_guiProc_image>().SetVisible(false);            
            }
        }
        
    }
    
    
    
    /// <summary>
    /// Scroll position, kept within 0..1, for the material offset set in Update.
    /// </summary>
    private float   trackMovement = 0;
    
    
    public AudioClip TrrrSound;
    
    /// <summary>
    /// Static, so the pulse phase is shared by all instances and survives scene reloads.
    /// </summary>
    private static float    blink;
}


/// <summary>
/// Imitates a TV. In PlayChosemode it alternates random noise bursts with one of three channel
/// frames; otherwise it shows noise continuously.
/// </summary>
public class A_menu_tv_screen : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares one timer, burst and channel.
	/// </summary>
	private static float	NoiseTimer = 0.0f;
	private static float 	NoisePeriods = 0.0f;

	void Start () {
	}

	
	private static int TVision = 0;
	void Update () {
		if(A_MainMenuProc.PlayChosemode == true)
		{
			NoiseTimer -= Time.deltaTime;
			if(NoiseTimer < 0)
			{
				// Every 0.5 to 1.5 s, a 0.1 to 0.3 s noise burst starts and a channel 0 to 2 is
				// chosen (int Range excludes 3).
				NoiseTimer = UnityEngine.Random.Range(0.5f, 1.5f);
				NoisePeriods = UnityEngine.Random.Range(0.1f, 0.3f);
				TVision = UnityEngine.Random.Range(0, 3);
				if(TVision == 3) TVision = 0;
			}
			
			if(NoisePeriods > 0)
			{
		    	NoisePeriods -= Time.deltaTime;
				renderer.material.mainTextureOffset = new Vector2(0, UnityEngine.Random.Range(0f, 1));
			}else
			{
			    // Channel frame: y = 0.275 + 0.21 * TVision (channel 2 gives 0.695), with slight
			    // random jitter on both axes.
			    renderer.material.mainTextureOffset = new Vector2(0.5f + UnityEngine.Random.Range(-0.001f, 0.001f),  0.275f + (TVision*0.21f) + UnityEngine.Random.Range(-0.0005f, 0.0005f));
			}
		}else
		{
		    renderer.material.mainTextureOffset = new Vector2( 0, UnityEngine.Random.Range(0f, 1));
		}
	}
}
