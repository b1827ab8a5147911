// Scene 2, the map, as the scripts expect it: the tournament's 60 levels on four planets (MapMenuMode 0), or the
// planets alone for a quick (1) or multiplayer (2) match; the skill slots and list, the store, the wardrobe,
// the achievements, the planet block and the coach's tutorial.
using System;
using System.Text;
using AWE_WindowsSystems;
using UnityEngine;
using static Footlol.Build;

namespace Footlol {
	public static partial class Scenes {
		/// <summary>
		/// Planet indices mean the same across the scene: 0 Earth, 1 Moon, 2 Mars, 3 Saturn. They
		/// name the planet objects, and MapState indexes this array by PlanetSelectedInSpace.
		/// </summary>
		public static readonly string[] PlanetNames = { "Earth", "Moon", "Mars", "Saturn" };
		/// <summary>
		/// Skill a (0 to 23) is the first entry of row a + 25 of abilsNames, so skill 0 reads row
		/// 25. The list's buttons are named by it, so a skill is clicked by this name.
		/// </summary>
		public static string AbilName(int a) { return AWE_trueGlobal.abilsNames[a + 25][0]; }

		/// <summary>
		/// Builds the map in dependency order: each script is wired to objects made before it, and
		/// the shared dialogs exist before the store that reuses one. The tutorial comes last, as
		/// it links to nearly every window and button made above.
		/// </summary>
		public static void Map() {
			AWE awe = Awe();
			// One array per language, in the order of Game.LangNames and of the Langs arguments.
			// The loop below overwrites their first 15 entries, so each must hold at least 15.
			string[][] names = { awe.AchivesNames_LANG0, awe.AchivesNames_LANG1, awe.AchivesNames_LANG2, awe.AchivesNames_LANG3, awe.AchivesNames_LANG4 };
			string[][] describe = { awe.AchivesDescribeShort_LANG0, awe.AchivesDescribeShort_LANG1, awe.AchivesDescribeShort_LANG2, awe.AchivesDescribeShort_LANG3, awe.AchivesDescribeShort_LANG4 };
			for(int i = 0; i < 15; i++)
				for(int l = 0; l < 5; l++) {
					// Achievements stores pairs: row 2i is the name and row 2i + 1 the
					// description. So achievement 3 (i = 2) takes rows 4 and 5, each indexed by
					// language l.
					names[l][i] = Achievements[i * 2][l];
					describe[l][i] = Achievements[i * 2 + 1][l];
				}
			// The camera looks down on the planet; A_MapPoints turns the chosen level to the top, towards it.
			Camera cam = MainCamera();
			cam.transform.position = new Vector3(0, 1.6f, 0);
			// Euler(90, 0, 0) turns the camera's forward from +z to -y, so from a height of 1.6 it
			// looks straight down at the origin.
			cam.transform.rotation = Quaternion.Euler(90, 0, 0);
			Add<TimerPositioner>("Timer", cam.transform);

			A_menu_map m = Add<A_menu_map>("MapMenu");
			m.gameObject.AddComponent<Renderer>().material = Mat("Track");
			m.BuySound = Clip("BuySound");
			m.NoMoneySound = Clip("NoMoneySound");
			m.TrrrSound = Clip("TrrrSound");
			A_MapPoints map = Add<A_MapPoints>("A_MapPoints");
			map.states = Texs("states", 10);
			// Both scripts get the same four planet objects, so a planet index means the same
			// planet in A_MapPoints and in A_menu_map.
			for(int p = 0; p < 4; p++) map.Planets[p] = m.Planets[p] = Obj(PlanetNames[p]);
			// Each planet's levels lie on a path in a cap round its pole, so a planet's points reach over y = 0.1 (shown)
			// only while A_MapPoints turns that planet to the camera; the planets A_menu_map spins keep theirs below.
			for(int i = 0; i < 60; i++) {
				// Earth's levels (indices 0 to 29) use their own index. Every later level reuses
				// the place of one of Earth's first ten, so index 47 takes k = 7.
				int k = i < 30 ? i : i % 10;
				// Points run in rows of six that snake: even rows go left to right, odd rows right
				// to left, spaced 0.03 and centred on the pole. For k = 7: row 1 is odd, so the
				// column is 5 - 1 = 4, x = (4 - 2.5) * 0.03 = 0.045 and y = (1 - 2) * 0.03 =
				// -0.03.
				float x = ((k / 6 % 2 == 0 ? k % 6 : 5 - k % 6) - 2.5f) * 0.03f, y = (k / 6 - 2) * 0.03f;
				// Indices below 30 go on planet 0. From 30 on, i / 10 - 2 puts 30-39 on planet 1,
				// 40-49 on 2 and 50-59 on 3. Object names here count from 0, while the button and
				// label names below count from 1.
				GameObject point = Obj("A_Levelpoint" + i, m.Planets[i < 30 ? 0 : i / 10 - 2].transform, "MapPoint");
				// z completes a unit vector in the planet's local space. The farthest points, k =
				// 0 and k = 29, have x² + y² = 0.075² + 0.06² ≈ 0.0092, so the root stays real and
				// z ≈ 0.995.
				point.transform.localPosition = new Vector3(x, y, (float)System.Math.Sqrt(1 - x * x - y * y));
				// The button is made before the label, so it is the point's first child, which
				// DisableFirstMission below relies on. Names run Level1 to Level60, so the command
				// "click Level5" picks index 4.
				Button("Level" + (i + 1), point.transform, 0, 0, 0.018f, 0.018f);
				Label("LevelNumber" + (i + 1), point.transform, 0, 0, Same((i + 1).ToString()));
			}

			m.ExitButton = Button("ExitButton", null, -0.95f, 0.92f);
			m.PlayButton = Button("PlayButton", null, 0.92f, -0.95f, 0.12f, 0.06f);
			m.callachive = Button("Achievements", null, 0.95f, 0.55f);
			m.callstore = Button("Store", null, 0.95f, 0.3f);
			m.callgarder = Button("Wardrobe", null, 0.95f, 0.05f);
			m.MoneyLabel = Label("Money", null, 0, 0, Same(""));
			m.MoneyAddIcon = Image("MoneyIcon", null, 0, 0, 0.03f, 0.03f);
			m.MoneyAddButton = Button("MoneyAdd", null, 0, 0, 0.03f, 0.03f);
			m.MoneyLabel.SelfUpdateEveryFrame = m.MoneyAddIcon.SelfUpdateEveryFrame = m.MoneyAddButton.SelfUpdateEveryFrame = true;
			// The coach image is shared: A_menu_map keeps its GUITexture, while Tutorz below gets
			// the image component itself along with the same Coach label.
			AWE_guiProc_image trener = Image("Trener", null, -0.9f, 0.35f, 0.1f, 0.12f, false);
			m.Trener = trener.guiTexture;
			m.TrenerNormal = Tex("TrenerNormal");
			m.TrenerSpace = Tex("TrenerSpace");
			m.Trener_text = Label("Coach", null, -0.8f, 0, Same(""));
			m.EnemyAbils_Output = Window("EnemySkills", false);
			m.EnAbils = new AWE_guiProc_image[5];
			// Five enemy skill icons sit 0.1 apart, from x = 0.3 to 0.7. MapState reads them back
			// by looking up each icon's texture in the slot panel's ABIL array.
			for(int i = 0; i < 5; i++) m.EnAbils[i] = Image("EnemySkill" + (i + 1), m.EnemyAbils_Output, 0.3f + 0.1f * i, 0.92f, 0.04f, 0.04f);

			// The skill slots along the bottom.
			m.Win_AbilDownPanel = Window("SkillSlots", true);
			// MapState finds this AbilsPanel again through GetComponent on the SkillSlots window,
			// so it must stay on that window's object.
			AbilsPanel panel = m.Win_AbilDownPanel.gameObject.AddComponent<AbilsPanel>();
			// MapState takes a texture's position in ABIL as a skill index, so these 26 textures
			// must keep the skills' order.
			panel.ABIL = Texs("ABIL", 26);
			panel.BorderAbil = Tex("BorderAbil");
			panel.DecreaseAbil = Tex("DecreaseAbil");
			panel.AbilBtn = new AWE_guiProc_button[7];
			panel.AbilBtnBack = new AWE_guiProc_button[7];
			panel.AbilCount = new AWE_guiProcText[7];
			// Seven slots, 0.17 apart: slot 1 at x = -0.75 and slot 7 at 0.27. The front and back
			// buttons share one place. The charges label sits at 0.93 of x, which is 0.2511 for
			// slot 7.
			for(int i = 0; i < 7; i++) {
				float x = -0.75f + 0.17f * i;
				panel.AbilBtn[i] = Button("Slot" + (i + 1), panel, x, -0.97f, 0.07f, 0.07f);
				panel.AbilBtnBack[i] = Button("SlotBack" + (i + 1), panel, x, -0.97f, 0.07f, 0.07f);
				panel.AbilCount[i] = Label("SlotCharges" + (i + 1), panel, x * 0.93f, -0.74f, Same(""));
			}
			// The clear and random buttons continue the slot row after slot 7 (0.27), at about the
			// same step: 0.45, then 0.62.
			panel.ClearAbils = Button("ClearAbils", panel, 0.45f, -0.97f, 0.07f, 0.07f);
			panel.RandomAbils = Button("RandomAbils", panel, 0.62f, -0.97f, 0.07f, 0.07f);
			m.AbilsBar_CUR = Image("AbilsBar_CUR", panel, 0.25f, -0.8f, 0.2f, 0.02f).guiTexture;
			m.AbilsBar_LIM = Image("AbilsBar_LIM", panel, 0.25f, -0.8f, 0.2f, 0.02f).guiTexture;
			m.ProgressBARAbils = Texs("ProgressBARAbils", 13);
			m.ProgressBARAbilsEMPTY = Texs("ProgressBARAbilsEMPTY", 13);

			// The list of the 24 skills; its stacks fly to the slots.
			m.Win_AbilList = Window("SkillList", false);
			AbilsWindow list = m.Win_AbilList.gameObject.AddComponent<AbilsWindow>();
			list.menuMapLink = m;
			list.abilpanelLink = panel;
			// One chained assignment gives the list and the panel the same window, so each of them
			// can reach the skill list.
			list.AbilListWindow = panel.AbilsListlink = m.Win_AbilList;
			list.UnlockButton = Tex("UnlockButton");
			list.PickButton = Tex("PickButton");
			list.PickedButton = Tex("PickedButton");
			list.BuySound = Clip("BuySound");
			list.AbilsListButtons = new AWE_guiProc_button[24];
			list.AbilsCostOrCount = new AWE_guiProcText[24];
			// The 24 skills form six columns and four rows. For i = 13 (column 1, row 2) the
			// button sits at x = -0.43, y = -0.1, and its charges label at (-0.3956, -0.19).
			for(int i = 0; i < 24; i++) {
				float x = -0.7f + 0.27f * (i % 6), y = 0.6f - 0.35f * (i / 6);
				// Each button is named by its skill. The tutorial takes the first two as its mines
				// and shield buttons, so this order must follow AbilName's.
				list.AbilsListButtons[i] = Button(AbilName(i), list, x, y, 0.08f, 0.08f);
				list.AbilsCostOrCount[i] = Label(AbilName(i) + " charges", list, x * 0.92f, y * 0.9f - 0.1f, Same(""));
			}
			list.SelectedAbil = Image("SelectedAbil", list, 0, 0, 0.09f, 0.09f, false);
			list.HintAbilName = Label("SkillName", list, 0, -0.65f, Same(" "));
			list.HintAbilDesc = Label("SkillHint", list, 0, -0.75f, Same(" "));
			list.Close = Button("SkillListClose", list, 0.9f, 0.9f);
			list.Stack = new AWE_guiProc_image[12];
			list.StackTarget = new AWE_guiProc_button[12];
			// The twelve stack images get no parent window (null), unlike every other element of
			// the list.
			for(int i = 0; i < 12; i++) list.Stack[i] = Image("Stack" + (i + 1), null, 0, 0, 0.05f, 0.05f, false);
			foreach(AWE_guiProc_image i in list.Stack) i.SelfUpdateEveryFrame = true;
			list.SelectedAbil.SelfUpdateEveryFrame = true;

			// The small message windows; the closed slot's stands aside, as it shows over the levels.
			panel.ClosedSlotMessage = m.LockedSlot = Dialog("ClosedSlot", -0.65f, Langs("Этот слот откроется на уровне 99.", "This slot opens at level 99.",
				"Dieser Platz öffnet sich ab Level 99.", "Cet emplacement s'ouvre au niveau 99.", "Esta ranura se abre en el nivel 99."), "ClosedSlotClose");
			panel.ClosedSlotlabel = Child<AWE_guiProcText>(panel.ClosedSlotMessage, 0);
			panel.ClosedSlotClose = Child<AWE_guiProc_button>(panel.ClosedSlotMessage, 1);
			m.NotEnoughtAbils = Dialog("NoPointsLeft", 0, Langs("Очков умений больше нет.", "No skill points left.", "Keine Fähigkeitspunkte mehr.",
				"Plus de points de talent.", "No quedan puntos de habilidad."), "NoPointsClose");
			// Child 0 of this dialog is its text, so its single close button is child 1.
			m.Ab_NotEn_Close = Child<AWE_guiProc_button>(m.NotEnoughtAbils, 1);
			list.NoFreeSlots = Dialog("NoFreeSlot", 0, Langs("Нет свободного слота.", "No free slot.", "Kein freier Platz.", "Aucun emplacement libre.",
				"No hay ranura libre."), "NoFreeSlotClose");
			list.CloseNoFrPlace = Child<AWE_guiProc_button>(list.NoFreeSlots, 1);
			list.NoAbils = Window("NoAbils", false);
			// With two buttons, Dialog puts Yes at x - 0.15 as child 1 and No at x + 0.15 as child
			// 2.
			m.NotAllAbilsUsedWin = Dialog("PointsLeft", 0, Langs("Не все очки умений потрачены. Распределить?", "Not all skill points are used. Use them?",
				"Nicht alle Fähigkeitspunkte verwendet. Verteilen?", "Des points de talent restent. Les utiliser ?", "Quedan puntos de habilidad. ¿Usarlos?"),
				"UsePointsYes", "UsePointsNo");
			m.Ab_Used_Yes = Child<AWE_guiProc_button>(m.NotAllAbilsUsedWin, 1);
			m.Ab_Used_No = Child<AWE_guiProc_button>(m.NotAllAbilsUsedWin, 2);
			m.Monetization = Window("Monetization", false);

			// The planet block and the purchase of a closed planet.
			m.PlanetRotationBlock = Window("PlanetBlock", false);
			// Previous, lock and next sit in one row, 0.2 apart.
			m.PlanetPrev = Button("PlanetPrev", m.PlanetRotationBlock, 0.1f, -0.7f, 0.06f, 0.05f);
			m.planet_Locker = Button("PlanetLock", m.PlanetRotationBlock, 0.3f, -0.7f, 0.06f, 0.05f);
			m.PlanetNext = Button("PlanetNext", m.PlanetRotationBlock, 0.5f, -0.7f, 0.06f, 0.05f);
			m.planet_Locker_label = Label("PlanetLockLabel", m.PlanetRotationBlock, 0.15f, -0.55f,
				Langs("Планета закрыта", "Closed planet", "Planet gesperrt", "Planète fermée", "Planeta cerrado"));
			// Laid out like the PointsLeft dialog: Yes is child 1 and No is child 2.
			m.ConfirmPlanetBuy = Dialog("PlanetBuy", 0, Langs("Открыть планету за 5000$?", "Open this planet for 5000$?", "Diesen Planeten für 5000$ öffnen?",
				"Ouvrir cette planète pour 5000$ ?", "¿Abrir este planeta por 5000$?"), "PlanetBuyYes", "PlanetBuyNo");
			m.PlanetBuyYes = Child<AWE_guiProc_button>(m.ConfirmPlanetBuy, 1);
			m.PlanetBuyNo = Child<AWE_guiProc_button>(m.ConfirmPlanetBuy, 2);

			// The store: six upgrades, each button holding its description, and a preview of the team's kit.
			m.Store = Window("StoreWindow", false);
			// The store reuses the PointsLeft dialog and the Store button made above, so both must
			// exist before this point.
			Store_Window store = m.Store.gameObject.AddComponent<Store_Window>();
			store.SelfWin = m.Store;
			store.DownPanel = panel;
			store.LinkMapMenu = m;
			store.NotAllAbilsList = m.NotAllAbilsUsedWin;
			store.OpenStoreBtn = m.callstore;
			store.Grade = new AWE_guiProc_button[6];
			store.CostOutput = new AWE_guiProcText[6];
			store.CountOutput = new AWE_guiProcText[6];
			// Six upgrades sit in three columns (x = -0.3, 0.15, 0.6) and two rows (y = 0.45,
			// -0.1). The fifth (i = 4) has its cost label at (0.135, -0.256) and its count label
			// 0.12 further right.
			for(int i = 0; i < 6; i++) {
				float x = -0.3f + 0.45f * (i % 3), y = 0.45f - 0.55f * (i / 3);
				// Each button takes entry 1 of its upgrade's name row, and the five-language
				// description as TextLANG. Row order matters: index 3 is PointsUpgrade, and
				// MapState adds GradesCur[3] to the skill point limit.
				store.Grade[i] = Button(Upgrades[i * 2][1], store, x, y, 0.1f, 0.1f);
				store.Grade[i].TextLANG = Upgrades[i * 2 + 1];
				store.CostOutput[i] = Label(Upgrades[i * 2][1] + "Cost", store, x * 0.9f, y * 0.86f - 0.17f, Same(""));
				store.CountOutput[i] = Label(Upgrades[i * 2][1] + "Count", store, x * 0.9f + 0.12f, y * 0.86f - 0.17f, Same(""));
			}
			// The selector and buy animation are 0.11 wide, a little larger than the 0.1 upgrade
			// buttons they cover.
			store.Selector = Image("Selector", store, 0, 0, 0.11f, 0.11f, false);
			store.BuyAnimation = Image("BuyAnimation", store, 0, 0, 0.11f, 0.11f, false);
			store.Selector.SelfUpdateEveryFrame = store.BuyAnimation.SelfUpdateEveryFrame = true;
			store.DescribeGrade = Label("UpgradeText", store, 0, -0.55f, Same(""));
			store.AskGrade = Label("BuyQuestion", store, 0, -0.68f, Langs("Купить?", "Buy?", "Kaufen?", "Acheter ?", "¿Comprar?"));
			store.ButBtn = Button("Buy", store, 0.2f, -0.72f);
			store.ButTxt = Label("BuyText", store, 0.18f, -0.68f, Langs("Купить", "Buy", "Kaufen", "Acheter", "Comprar"));
			store.CountryOutPut = Label("Team", store, -0.85f, 0.8f, Same(""));
			// The store keeps the GUITextures of its kit preview, while the wardrobe below keeps
			// the image components themselves.
			store.CountryFlag = Image("TeamFlag", store, -0.9f, 0.55f, 0.06f, 0.04f).guiTexture;
			store.CountryForm = Image("TeamKit", store, -0.9f, 0.3f, 0.06f, 0.08f).guiTexture;
			store.CountryHat = Image("TeamHat", store, -0.9f, 0.15f, 0.04f, 0.03f).guiTexture;
			store.CountryEyes = Image("TeamEyes", store, -0.9f, 0.05f, 0.04f, 0.02f).guiTexture;
			store.Garder = Button("StoreWardrobe", store, -0.9f, -0.2f);
			store.CloseBtn = Button("StoreClose", store, 0.75f, 0.85f);
			// Texture counts: 40 flags, 40 kits, 8 hats and 13 eye sets.
			store.FLAGS = Texs("FLAGS", 40);
			store.FORMS = Texs("FORMS", 40);
			store.HATS = Texs("HATS", 8);
			store.EYES = Texs("EYES", 13);

			// The wardrobe; its first child fades out last, which Tutorz waits for.
			m.Garderobe = Window("WardrobeWindow", false);
			// Made before the wardrobe's buttons so that it stays child 0 of the window.
			Image("WardrobeBack", m.Garderobe, 0, 0, 0.6f, 0.6f);
			Garderobe_Window g = m.Garderobe.gameObject.AddComponent<Garderobe_Window>();
			g.LinkMapMenu = m;
			g.LinkStore = store;
			// Three previous/next pairs sit at x = ±0.3, in rows at y = 0.4, 0.1 and -0.2.
			g.CountryPrev = Button("CountryPrev", m.Garderobe, -0.3f, 0.4f, 0.06f, 0.05f);
			g.CountryNext = Button("CountryNext", m.Garderobe, 0.3f, 0.4f, 0.06f, 0.05f);
			g.HatPrev = Button("HatPrev", m.Garderobe, -0.3f, 0.1f, 0.06f, 0.05f);
			g.HatNext = Button("HatNext", m.Garderobe, 0.3f, 0.1f, 0.06f, 0.05f);
			g.EyePrev = Button("EyePrev", m.Garderobe, -0.3f, -0.2f, 0.06f, 0.05f);
			g.EyeNext = Button("EyeNext", m.Garderobe, 0.3f, -0.2f, 0.06f, 0.05f);
			g.ChooseBtn = Button("Choose", m.Garderobe, 0, -0.5f);
			g.CloseBtn = Button("WardrobeClose", m.Garderobe, 0.45f, 0.6f, 0.05f, 0.05f);
			g.CountryOutPut = Label("Kit", m.Garderobe, 0, 0.5f, Same(""));
			g.CountryFlag = Image("KitFlag", m.Garderobe, 0, 0.4f, 0.06f, 0.04f);
			g.CountryForm = Image("KitShirt", m.Garderobe, 0, 0.2f, 0.06f, 0.08f);
			g.CountryHat = Image("KitHat", m.Garderobe, 0, 0.1f, 0.04f, 0.03f);
			g.CountryEyes = Image("KitEyes", m.Garderobe, 0, -0.2f, 0.04f, 0.02f);

			// The achievements: the 15 buttons first, then the wins, the rank and the description of the one clicked.
			m.AchiveWindow = Window("AchievementsWindow", false);
			// No field keeps these buttons; because they are made first, they are children 0 to 14
			// of the window. Five per row, 0.3 apart, so Achievement8 (i = 7) sits at (0, 0.1).
			for(int i = 0; i < 15; i++) Button("Achievement" + (i + 1), m.AchiveWindow, -0.6f + 0.3f * (i % 5), 0.45f - 0.35f * (i / 5), 0.07f, 0.07f);
			AchiveWindow ach = m.AchiveWindow.gameObject.AddComponent<AchiveWindow>();
			// The same AWE whose achievement name and description arrays were filled at the start
			// of this method.
			ach.awe = awe;
			ach.AchWind = m.AchiveWindow;
			ach.AchivesButton = m.callachive;
			ach.AchiveOpened = Tex("AchiveOpened");
			ach.Close = Button("AchievementsClose", m.AchiveWindow, 0.75f, 0.85f);
			ach.Victories = Label("Wins", m.AchiveWindow, -0.5f, 0.8f, Same(""));
			ach.Rank = Label("Rank", m.AchiveWindow, 0, 0.8f, Same(""));
			ach.Describe = Label("AchievementText", m.AchiveWindow, 0, -0.7f, Same(""));

			// A_MapPoints is handed the very window objects the map menu holds.
			map.STORE_WIN = m.Store;
			map.GARDER_WIN = m.Garderobe;
			map.ACHIVE_WIN = m.AchiveWindow;
			map.ABIL_WIN = m.Win_AbilList;
			map.CONFIRM_WIN = m.ConfirmPlanetBuy;
			map.MONTEZ_WIN = m.Monetization;
			map.NotAllAbilsUsedWin = m.NotAllAbilsUsedWin;

			// The coach's tutorial.
			Tutorz t = Add<Tutorz>("Tutorial");
			t.Trener = trener;
			t.Trener_text = m.Trener_text;
			t.TapAnywhereBG = Image("TapAnywhereBG", null, 0, 0.75f, 0.3f, 0.05f, false);
			t.TapAnywhere = Label("TapAnywhere", null, 0, 0.55f, Langs("Нажмите в любом месте", "Tap anywhere", "Tippe irgendwo",
				"Touchez n'importe où", "Toca en cualquier lugar"), false);
			t.Arrow = Image("Arrow", null, 0, 0, 0.04f, 0.07f, false);
			t.Shadow = Image("Shadow", null, 0, 0, 0.3f, 0.3f, false);
			t.Arrow.SelfUpdateEveryFrame = t.Shadow.SelfUpdateEveryFrame = true;
			t.Monetization = m.Monetization;
			t.Win_AbilList = m.Win_AbilList;
			t.Store = m.Store;
			t.Garderobe = m.Garderobe;
			t.Achives = m.AchiveWindow;
			t.ConfirmPlanetBuy = m.ConfirmPlanetBuy;
			t.Win_AbilDownPanel = m.Win_AbilDownPanel;
			t.CallStore = m.callstore;
			t.CallGarde = m.callgarder;
			t.CallAchives = m.callachive;
			t.PlayButton = m.PlayButton;
			t.CallMonetization = m.MoneyAddButton;
			t.RandomBTN = panel.RandomAbils;
			t.LinkToPanel = panel;
			t.MinesAbilButton = list.AbilsListButtons[0];
			t.ShieldAbilButton = list.AbilsListButtons[1];
			t.AbilsCloseButton = list.Close;
			// Planet 0's first child is A_Levelpoint0, and that point's first child is the Level1
			// button, both by the creation order above.
			t.DisableFirstMission = Child<AWE_guiProc_button>(m.Planets[0].transform.GetChild(0), 0);
		}

		// A message window at x: its text, then its buttons side by side.
		static AWE_window Dialog(string name, float x, string[] text, params string[] buttons) {
			// The text label sits at 0.9 of x, 0.15 above the centre. Button i of n sits at x +
			// (2i - n + 1) * 0.15: one button lands on x, two on x ± 0.15, three on x - 0.3, x and
			// x + 0.3.
			AWE_window w = Window(name, false);
			Label(name + "Text", w, x * 0.9f, 0.15f, text);
			for(int i = 0; i < buttons.Length; i++) Button(buttons[i], w, x + (i * 2 - buttons.Length + 1) * 0.15f, -0.1f);
			return w;
		}
		/// <summary>
		/// Takes the parent's i-th child's component of type T, so indices follow the order the
		/// children were made in. GetComponent yields null when that child has no T.
		/// </summary>
		static T Child<T>(Component parent, int i) where T : Component { return parent.transform.GetChild(i).GetComponent<T>(); }

		// The map's part of `state`: what its pictures show, and the profile behind them.
		public static string MapState() {
			// Returns an empty string outside scene 2, so State can append it in any scene.
			if(Application.loadedLevel != 2) return "";
			// A negative country index means no kit is chosen; it prints as "-" below.
			int p = AWE_trueGlobal.PlanetSelectedInSpace, c = AWE_trueGlobal.CountrySelectedTeam1;
			// The level prints counting from 1. Points show current over limit, the limit being
			// the opened points plus GradesCur[3]. With 4 opened, one points upgrade and 2
			// unspent, it prints "points 2/5".
			StringBuilder sb = new StringBuilder("level " + (A_MapPoints.PointSelected + 1) + " | planet " + PlanetNames[p]
				+ (AWE_trueGlobal.PlanetsOpen[p] ? "" : " (closed)") + " | points " + AWE_trueGlobal.CurrentAbilPoints + "/"
				+ (AWE_trueGlobal.OpenedAbilPoints + AWE_trueGlobal.GradesCur[3]) + "\nslots");
			for(int i = 0; i < 7; i++) {
				// Slot codes: 0 to 23 are a skill with its charges, 24 is empty, 25 closed, and
				// any higher code prints as store. A slot holding skill 3 with 5 charges prints
				// that skill's name and 5.
				int a = AWE_trueGlobal.SelectedAbilsType7[i];
				sb.Append(i == 0 ? " " : ", ").Append(a < 24 ? AbilName(a) + " " + AWE_trueGlobal.SelectedAbilsCount7[i] : a == 24 ? "empty" : a == 25 ? "closed" : "store");
			}
			sb.Append("\nenemy");
			// Only visible icons are listed. Each one's skill is the index of its texture in the
			// slot panel's ABIL array, named through AbilName.
			foreach(A_menu_map m in UnityEngine.Object.FindObjectsOfType(typeof(A_menu_map)))
				foreach(AWE_guiProc_image e in m.EnAbils)
					if(e != null && e.GetComponent<AWE_gui>().Visible)
						sb.Append(" " + AbilName(Array.IndexOf(m.Win_AbilDownPanel.GetComponent<AbilsPanel>().ABIL, e.guiTexture.texture)));
			sb.Append(" | upgrades " + string.Join(" ", AWE_trueGlobal.GradesCur) + " | kit " + (c < 0 ? "-" : AWE_trueGlobal.Countries[c])
				+ " hat " + AWE_trueGlobal.hatSelectedTeam1 + " eyes " + AWE_trueGlobal.eyeSelectedTeam1 + " | achievements");
			// Achievements print numbered from 1.
			for(int i = 0; i < 15; i++) if(AWE.AchivesGained[i]) sb.Append(" " + (i + 1));
			// Only the last entry of AudioSource.Played is shown, and nothing when no sound has
			// played.
			if(AudioSource.Played.Count > 0) sb.Append(" | last sound " + AudioSource.Played[AudioSource.Played.Count - 1]);
			return sb.Append("\n").ToString();
		}

		// Each upgrade: its button's name, then what it does (the store shows the button's text).
		static readonly string[][] Upgrades = {
			Same("SlotsUpgrade"), Langs("Ещё два слота умений (6 и 7).", "Two more skill slots (6 and 7).", "Zwei weitere Fähigkeitsplätze (6 und 7).",
				"Deux emplacements de talent de plus (6 et 7).", "Dos ranuras de habilidad más (6 y 7)."),
			Same("ChargesUpgrade"), Langs("+10% зарядов за выбор умения.", "+10% charges per skill pick.", "+10% Ladungen pro Fähigkeit.",
				"+10% de charges par talent choisi.", "+10% de cargas por habilidad."),
			Same("IncomeUpgrade"), Langs("+20$ за каждую победу.", "+20$ for each win.", "+20$ für jeden Sieg.", "+20$ par victoire.", "+20$ por cada victoria."),
			Same("PointsUpgrade"), Langs("+1 очко умений.", "+1 skill point.", "+1 Fähigkeitspunkt.", "+1 point de talent.", "+1 punto de habilidad."),
			Same("SpeedUpgrade"), Langs("Ваши игроки бегают быстрее.", "Your players run faster.", "Deine Spieler laufen schneller.",
				"Vos joueurs courent plus vite.", "Tus jugadores corren más rápido."),
			Same("PowerUpgrade"), Langs("Удары точнее и сильнее.", "Sharper and stronger kicks.", "Genauere und stärkere Schüsse.",
				"Des tirs plus précis et plus forts.", "Tiros más precisos y fuertes.")
		};

		// Each achievement (A_AbilProc.Update, A_PlayerAI.Update, A_menu_map.Update): its name, then what earns it and its reward.
		static readonly string[][] Achievements = {
			Langs("Похититель", "Abductor", "Entführer", "Ravisseur", "Abductor"),
			Langs("НЛО похитило 50 коров за матч.\nЗаряды НЛО x2", "The UFO takes 50 cows in a match.\nUFO charges x2",
				"Das UFO entführt 50 Kühe in einem Spiel.\nUFO-Ladungen x2", "L'OVNI enlève 50 vaches en un match.\nCharges d'OVNI x2",
				"El OVNI se lleva 50 vacas en un partido.\nCargas de OVNI x2"),
			Langs("Коровий форвард", "Cow striker", "Kuhstürmer", "Vache buteuse", "Vaca goleadora"),
			Langs("Коровы забили 5 голов за матч.\nЗаряды коров x2", "Cows score 5 goals in a match.\nCow charges x2",
				"Kühe schießen 5 Tore in einem Spiel.\nKuh-Ladungen x2", "Les vaches marquent 5 buts en un match.\nCharges de vaches x2",
				"Las vacas marcan 5 goles en un partido.\nCargas de vacas x2"),
			Langs("Бомбардир", "Bomber", "Bomber", "Bombardier", "Bombardero"),
			Langs("Бомбы попали 250 раз за матч.\nЗаряды авиаудара x2", "Bombs hit 250 times in a match.\nAirstrike charges x2",
				"Bomben treffen 250-mal in einem Spiel.\nLuftangriff-Ladungen x2", "Les bombes touchent 250 fois en un match.\nCharges de frappe aérienne x2",
				"Las bombas aciertan 250 veces en un partido.\nCargas de ataque aéreo x2"),
			Langs("Звездопад", "Starfall", "Sternschnuppen", "Pluie d'étoiles", "Lluvia de estrellas"),
			Langs("Метеориты попали 250 раз за матч.\nЗаряды метеоритов x2", "Meteorites hit 250 times in a match.\nMeteorite charges x2",
				"Meteoriten treffen 250-mal in einem Spiel.\nMeteoriten-Ladungen x2", "Les météorites touchent 250 fois en un match.\nCharges de météorites x2",
				"Los meteoritos aciertan 250 veces en un partido.\nCargas de meteorito x2"),
			Langs("Мастер порталов", "Portal master", "Portalmeister", "Maître des portails", "Maestro de portales"),
			Langs("10 мячей подряд через порталы.\nЗаряды порталов x2", "10 balls in a row through portals.\nPortal charges x2",
				"10 Bälle in Folge durch Portale.\nPortal-Ladungen x2", "10 ballons de suite par les portails.\nCharges de portail x2",
				"10 balones seguidos por portales.\nCargas de portal x2"),
			Langs("Первые победы", "First wins", "Erste Siege", "Premières victoires", "Primeras victorias"),
			Langs("Выиграй 3 матча подряд.\n+1000$", "Win 3 matches in a row.\n+1000$",
				"Gewinne 3 Spiele in Folge.\n+1000$", "Gagnez 3 matchs d'affilée.\n+1000$", "Gana 3 partidos seguidos.\n+1000$"),
			Langs("Победитель", "Winner", "Sieger", "Vainqueur", "Ganador"),
			Langs("Выиграй 5 матчей подряд.\n+1000$", "Win 5 matches in a row.\n+1000$",
				"Gewinne 5 Spiele in Folge.\n+1000$", "Gagnez 5 matchs d'affilée.\n+1000$", "Gana 5 partidos seguidos.\n+1000$"),
			Langs("Чемпион", "Champion", "Champion", "Champion", "Campeón"),
			Langs("Выиграй 10 матчей подряд.\n+1000$", "Win 10 matches in a row.\n+1000$",
				"Gewinne 10 Spiele in Folge.\n+1000$", "Gagnez 10 matchs d'affilée.\n+1000$", "Gana 10 partidos seguidos.\n+1000$"),
			Langs("Решето", "Sieve", "Sieb", "Passoire", "Colador"),
			Langs("10 голов подряд в одни ворота.\n+1000$", "10 goals in a row into one goal.\n+1000$", "10 Tore in Folge ins selbe Tor.\n+1000$",
				"10 buts de suite dans le même but.\n+1000$", "10 goles seguidos en la misma portería.\n+1000$"),
			Langs("Чемпион Земли", "Earth champion", "Erdmeister", "Champion de la Terre", "Campeón de la Tierra"),
			Langs("Выиграй финал Земли (уровень 30).\n+1000$", "Win the Earth final (level 30).\n+1000$", "Gewinne das Erdfinale (Level 30).\n+1000$",
				"Gagnez la finale de la Terre (niveau 30).\n+1000$", "Gana la final de la Tierra (nivel 30).\n+1000$"),
			Langs("Это Спарта!", "This is Sparta!", "Das ist Sparta!", "C'est Sparte !", "¡Esto es Esparta!"),
			Langs("Все 14 игроков - спартанцы.\n+1 очко умений", "All 14 players are Spartans at once.\n+1 skill point",
				"Alle 14 Spieler sind Spartaner.\n+1 Fähigkeitspunkt", "Les 14 joueurs sont spartiates.\n+1 point de talent",
				"Los 14 jugadores son espartanos.\n+1 punto de habilidad"),
			Langs("Красная волна", "Red wave", "Rote Welle", "Vague rouge", "Ola roja"),
			Langs("Победа, когда все игроки удалены.\n+1 очко умений", "Win with every player sent off.\n+1 skill point",
				"Gewinne, wenn alle Spieler vom Platz sind.\n+1 Fähigkeitspunkt", "Gagnez avec tous les joueurs expulsés.\n+1 point de talent",
				"Gana con todos los jugadores expulsados.\n+1 punto de habilidad"),
			Langs("Звезда сети", "Online star", "Online-Star", "Star en ligne", "Estrella en línea"),
			Langs("Выиграй 5 матчей по сети.\n+1 очко умений", "Win 5 online matches.\n+1 skill point", "Gewinne 5 Online-Spiele.\n+1 Fähigkeitspunkt",
				"Gagnez 5 matchs en ligne.\n+1 point de talent", "Gana 5 partidos en línea.\n+1 punto de habilidad"),
			Langs("Полпути", "Halfway", "Halbzeit", "Mi-parcours", "A medio camino"),
			Langs("Пройди уровень 15.\n+1 очко умений", "Win level 15.\n+1 skill point", "Gewinne Level 15.\n+1 Fähigkeitspunkt",
				"Gagnez le niveau 15.\n+1 point de talent", "Gana el nivel 15.\n+1 punto de habilidad"),
			Langs("Коллекционер", "Collector", "Sammler", "Collectionneur", "Coleccionista"),
			Langs("Получи все остальные достижения.\n+1 очко умений", "Gain all the other achievements.\n+1 skill point",
				"Erhalte alle anderen Erfolge.\n+1 Fähigkeitspunkt", "Obtenez tous les autres succès.\n+1 point de talent",
				"Consigue todos los demás logros.\n+1 punto de habilidad")
		};
	}
}
