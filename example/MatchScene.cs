// Scene 3 (the match), as the scripts expect it: the controller A_AbilProc with its windows and buttons, the field
// (gates, 14 players, the main ball, the stadium), and every ability as a template that Instantiate copies.
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using static Footlol.Build;

namespace Footlol {
	public static partial class Scenes {
		/// <summary>
		/// Each template below is made here, at the scene root, and handed to Engine.Prefab.
		/// </summary>
		static GameObject Pref(string name, string tag = null) {
			GameObject g = Obj(name, null, tag);
			Engine.Prefab(g);
			return g;
		}
		// Blank art in a Material, Texture, Mesh or AudioClip field (or array of them) left empty, named after the field.
		static void Art(Component c, FieldInfo f) {
			System.Type e = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if(e != typeof(Material) && e != typeof(Texture) && e != typeof(Mesh) && e != typeof(AudioClip)) return;
			System.Array list = f.FieldType.IsArray ? (System.Array)f.GetValue(c) : null;
			if(!f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Blank(e, f.Name));
			for(int i = 0; list != null && i < list.Length; i++) list.SetValue(Blank(e, f.Name + i), i);
		}
		static Object Blank(System.Type type, string name) {
			// Built with the type's parameterless constructor; Art only calls this for its four
			// art types.
			Object o = (Object)System.Activator.CreateInstance(type);
			o.name = name;
			return o;
		}
		/// <summary>
		/// The same object is returned, so calls can be chained and nested, as the templates below
		/// do.
		/// </summary>
		static GameObject Particles(GameObject g, bool on = true) {
			g.AddComponent<ParticleSystem>().enableEmission = on;
			return g;
		}
		// A one-shot effect: its template's emission is off, so a copy's particles are out when AutoDestroyPFX looks.
		static GameObject Fx(string name) {
			GameObject g = Pref(name);
			Particles(g, false);
			g.AddComponent<AutoDestroyPFX>();
			return g;
		}
		/// <summary>
		/// Children are added in the order given, so a name's position is its GetChild index. The
		/// calls below rely on this: in Cannon, GetChild(1) is Muzzle.
		/// </summary>
		static GameObject Children(GameObject g, params string[] names) {
			foreach(string n in names) Obj(n, g.transform);
			return g;
		}

		/// <summary>
		/// The order of steps matters. Script looks up shared at the moment it runs, so only
		/// scripts added after an entry is stored get that entry. Multiplayer runs last because it
		/// looks up the 14 players by name.
		/// </summary>
		public static void Match() {
			Awe();
			Camera cam = MainCamera();
			cam.gameObject.AddComponent<CameraAlign>();
			cam.gameObject.AddComponent<PlaneIntersect>();
			// A script whose fields get the shared effects and templates of their name, and blank art.
			Dictionary<string, Object> shared = new Dictionary<string, Object>();
			// Every public field of T is filled. One whose name is a key in shared gets that
			// object, replacing whatever it held. Any other field gets blank art through Art.
			T Script<T>(GameObject g) where T : Component {
				T c = g.AddComponent<T>();
				foreach(FieldInfo f in typeof(T).GetFields()) {
					Object o;
					if(shared.TryGetValue(f.Name, out o)) f.SetValue(c, o);
					else Art(c, f);
				}
				return c;
			}
			// shared is still empty here, so A_AbilProc gets only blank art. Its template fields
			// are assigned one by one below.
			A_AbilProc a = Script<A_AbilProc>(Obj("AbilProc"));

			// ---------- effects and templates shared by several abilities ----------
			shared["MyFirePrefab"] = Particles(Pref("Fire")).particleSystem;
			// Each name is both the template's name and its key, so a script field of that name
			// receives that template.
			foreach(string fx in new[] { "portIN", "portOUT", "CageFallPFX_prefab", "DestroyPFX", "DestroyParts", "GuardHighlight", "Highlight_left", "Highlight_right" }) shared[fx] = Fx(fx);
			// The assignments inside the array both set A_AbilProc's flag fields and give the loop
			// its two objects. Each flag gets a MeshFilter and a Flagger.
			foreach(GameObject flag in new[] { a.FlagTeam1Pref = Pref("FlagTeam1"), a.FlagTeam2Pref = Pref("FlagTeam2") }) {
				flag.AddComponent<MeshFilter>();
				Script<Flagger>(flag);
			}
			shared["FlagTeam1Pref"] = a.FlagTeam1Pref;
			shared["FlagTeam2Pref"] = a.FlagTeam2Pref;
			// These store the materials A_AbilProc got when it was made, under the field names
			// that other scripts use.
			shared["Team1mtrl"] = a.Team1_Mtrl;
			shared["Team2mtrl"] = a.Team2_Mtrl;
			GameObject fakeBall = Pref("FakeBall");
			fakeBall.AddComponent<A_FakeBall>();
			shared["FakeBallPrefab"] = fakeBall;
			// A_Portal_Me is added before A_Ball. mainBall tells the field's ball apart from the
			// ball template.
			A_Ball Ball(GameObject g, bool main) {
				Script<A_Portal_Me>(g);
				A_Ball b = Script<A_Ball>(g);
				b.mainBall = main;
				return b;
			}

			// ---------- the ability templates ----------
			Ball(a.BallPref = Pref("Ball", "Ball"), false);
			Script<A_MineProc>(a.MinePref = Children(Pref("Mine"), "Light"));
			(a.ShldPref = Pref("Shield")).AddComponent<A_Shield>();
			Particles(a.SpeedPref = Pref("Speed")).AddComponent<A_SpeedUp>();
			a.SpeedPrefFX = Fx("SpeedFX");
			Script<A_Glue>(a.GluePref = Pref("Slime", "Gluer"));
			Script<A_block>(a.BlockPref = Pref("Block", "Block"));
			// CraterPref is assigned after Script has filled A_Meteor's fields, so the crater made
			// here replaces whatever Script put there. The next line then gives that crater its
			// A_carter script.
			Script<A_Meteor>(a.MeteorPref = Pref("Meteor")).CraterPref = Pref("Crater");
			Script<A_carter>(a.MeteorPref.GetComponent<A_Meteor>().CraterPref);
			// Smoke and portals stop emitting by themselves, then AutoDestroyPFX removes them.
			GameObject exit = Particles(Pref("PortalExit"));
			// All three get AutoDestroyPFX. PortalExit is not one of A_AbilProc's fields; it is
			// reached only through A_Portal.OutPortalPrefab.
			foreach(GameObject g in new[] { a.MeteorSmokePref = Particles(Pref("MeteorSmoke")), exit, a.PortalPref = Particles(Pref("Portal", "Portal")) })
				g.AddComponent<AutoDestroyPFX>();
			a.MeteorSmokePref.AddComponent<A_MeteorSmoke>();
			exit.AddComponent<A_portalOutDestr>();
			a.PortalPref.AddComponent<A_Portal>().OutPortalPrefab = exit;
			Script<A_Firewall>(a.FirewallPref = Pref("Firewall", "Firewall"));
			Script<A_Raining>(a.RainPref = Pref("Rain")).FlashPrefab = Pref("Flash");
			(a.SpartaPref = Pref("Sparta")).AddComponent<_A_sparta>();
			Script<A_Cage>(a.CagePref = Pref("Cage", "JustDestructable"));
			Children(a.CanonPref = Pref("Cannon", "JustDestructable"), "Wheels", "Muzzle");
			// Child 1 is Muzzle, and its particles start with emission off.
			Particles(a.CanonPref.transform.GetChild(1).gameObject, false);
			Script<A_Canon>(a.CanonPref).ballPrefab = a.BallPref;
			Script<A_Cow>(a.CowPref = Children(Pref("Cow", "Cow"), "Body", "LegsFront", "LegsBack"));
			// Child 0 is Beam, and it starts emitting.
			Particles(Children(a.UfoPref = Pref("UFO", "FlyingTarg"), "Beam").transform.GetChild(0).gameObject);
			a.UfoPref.AddComponent<A_UFO>();
			(a.PlanePref = Pref("Plane", "FlyingTarg")).AddComponent<A_Plane>().BombPrefab = Pref("Bomb");
			a.PlanePref.GetComponent<A_Plane>().BombPrefab.AddComponent<A_bomb>();
			// The rocket template is not on A_AbilProc; the flare gun reaches it through
			// gun.Rocket.
			A_RoketFly rocket = Script<A_RoketFly>(Pref("Rocket"));
			Particles(rocket.AmilitaryFire = Pref("MilitaryFire")).AddComponent<A_MilitaryFireing>();
			rocket.AmilitaryFire.AddComponent<AutoDestroyPFX>();
			rocket.DestroyFog = Fx("DestroyFog");
			A_RocketGun gun = Script<A_RocketGun>(a.RocketPref = Pref("FlareGun", "JustDestructable"));
			gun.Rocket = rocket.gameObject;
			Particles(gun.RocketPFX = Pref("RocketTrail")).AddComponent<A_RocketPFX>();
			// Child 1 of Funnel and Dust is Dust, which gets the particles.
			Particles(Children(a.TornadoPref = Pref("Tornado", "Tornado"), "Funnel", "Dust").transform.GetChild(1).gameObject);
			Script<A_Tornado>(a.TornadoPref);
			A_Turret turret = Script<A_Turret>(a.TurretPref = Children(Pref("Turret", "TheTuret"), "Base", "Gun", "Flash"));
			(turret.bullet = Pref("Bullet")).AddComponent<A_TurretBlt>();
			turret.bulletPopad = Fx("BulletHit");
			// Child order is Shadow 0, Body 1, HandL 2, HandR 3, Fire 4, Accessory 5, so
			// GetChild(4) on the next line is Fire, with emission off.
			Children(a.FansPrefab = Pref("Fans"), "Shadow", "Body", "HandL", "HandR", "Fire", "Accessory");
			Particles(a.FansPrefab.transform.GetChild(4).gameObject, false);
			a.FansPrefab.AddComponent<Renderer>();
			A_PlayerFAN fan = Script<A_PlayerFAN>(a.FansPrefab);
			fan.Power = 0.9f;
			fan.Accuracy = 0.1f;
			a.ExplosionPref = Fx("Explosion");
			a.Winner = Fx("Winner");

			// ---------- the field ----------
			GameObject gate1 = Script<A_Gates>(Obj("Gate1", null, "Gate1")).gameObject, gate2 = Script<A_Gates>(Obj("Gate2", null, "Gate2")).gameObject;
			// The gates mirror each other on x.
			gate1.transform.position = new Vector3(-1.674581f, 0, 0);
			gate2.transform.position = new Vector3(1.674581f, 0, 0);
			// Team 1 (the player's) attacks Gate1. Each team's goalkeeper comes first, so it is updated 0th or 7th, and its
			// Gates is its own goal; a field player's Gates is the goal it attacks.
			float[] xs = { 1.5f, 0.25f, 0.25f, 0.6f, 0.6f, 0.6f, 1f }, zs = { 0, -0.35f, 0.35f, -0.7f, 0, 0.7f, 0 };
			for(int t = 0; t < 2; t++)
				for(int i = 0; i < 7; i++) {
					// Names run Team1_0 to Team2_6, with tags team1 or team2. MatchState finds the
					// players by tag, and Multiplayer finds them by name.
					GameObject own = t == 0 ? gate2 : gate1, pg = Obj("Team" + (t + 1) + "_" + i, null, "team" + (t + 1));
					pg.transform.position = new Vector3(t == 0 ? xs[i] : -xs[i], 0.0531f, zs[i]);
					// Child indices used below: Eyes 0, Body 3, Hat 4, RedCard 5.
					Children(pg, "Eyes", "HandL", "HandR", "Body", "Hat", "RedCard", "SpartaHelmet", "SpartaSword", "SpartaShield", "Greenlight");
					A_PlayerAI p = Script<A_PlayerAI>(pg);
					// Script has already run, so EyesNormal holds the blank material Art gave it
					// if it was empty.
					pg.transform.GetChild(0).gameObject.AddComponent<Renderer>().material = p.EyesNormal;
					pg.transform.GetChild(3).gameObject.AddComponent<Renderer>().material = t == 0 ? a.Team1_Mtrl : a.Team2_Mtrl;
					pg.transform.GetChild(4).gameObject.AddComponent<Renderer>().material = t == 0 ? a.Team1Hat_Mtrl : a.Team2Hat_Mtrl;
					pg.transform.GetChild(5).gameObject.SetActive(false);
					// Worked cases: team 1 slot 0 gets gate2 and slots 1–6 get gate1; team 2 slot
					// 0 gets gate1 and slots 1–6 get gate2.
					p.Gates = i == 0 ? own : t == 0 ? gate1 : gate2;
					p.GatesAllay = own;
					p.Power = 0.9f;
					p.Accuracy = 0.1f;
					Script<A_Portal_Me>(pg);
				}
			// The main ball starts at the centre, raised to y 0.818.
			Ball(Obj("MainBall", null, "Ball"), true).transform.position = new Vector3(0, 0.818f, 0);

			AWE_coreCalc core = Script<AWE_coreCalc>(Obj("Stadium"));
			core.StadionChange = new GameObject[6];
			// Six stadium variants are made as children of the Stadium object, all inactive.
			for(int i = 0; i < 6; i++) {
				core.StadionChange[i] = Obj("Stadium" + i, core.transform);
				core.StadionChange[i].SetActive(false);
			}
			core.SkyDom = Obj("SkyDom");
			core.SkyDomSpace = Children(Obj("SkyDomSpace"), "Planet", "Stars");
			core.pointsOut = Obj("pointsOut").AddComponent<GUIText>();
			// Viewport (0.5, 0.95) is the top centre of the screen.
			core.pointsOut.transform.position = new Vector3(0.5f, 0.95f, 0);

			// ---------- the controller's screen ----------
			a.MainGameUI = Window("MainGameUI", false);
			for(int i = 0; i < 7; i++) {
				// x runs from -0.6 in steps of 0.2: slot 0 is at -0.6 and slot 6 at 0.6. Each
				// label sits above its button.
				a.AbilButtons[i] = Button("AbilButtons" + i, a.MainGameUI, -0.6f + 0.2f * i, -0.95f, 0.07f, 0.07f);
				a.AbilLabel[i] = Label("AbilLabel" + i, a.MainGameUI, -0.6f + 0.2f * i, -0.78f, Same(""));
			}
			a.Selector = Image("Selector", a.MainGameUI, 0, -0.95f, 0.08f, 0.08f);
			a.Selector.SelfUpdateEveryFrame = true;
			a.GuardModeButton = Check("GuardModeButton", a.MainGameUI, 0.95f, 0.5f, false);
			a.GuardModeButton.ShortCut = KeyCode.Tab;
			// These buttons have no parent window, so hiding MainGameUI leaves them alone.
			// Pause_Menu and Pause_Restart start hidden.
			a.CameraButton = Button("CameraButton", null, 0.95f, 0.7f, 0.05f, 0.05f);
			a.Pause_Pause = Check("Pause_Pause", null, 0.95f, 0.93f, false);
			a.Pause_Menu = Button("Pause_Menu", null, 0, 0.2f, 0.2f, 0.08f, false);
			a.Pause_Restart = Button("Pause_Restart", null, 0, -0.1f, 0.2f, 0.08f, false);

			// The three aim labels share one position.
			a.Targ1 = Label("Targ1", null, -0.85f, 0.92f, Langs("Победа по времени", "Win on time", "Sieg nach Zeit", "Victoire au temps", "Victoria por tiempo"));
			a.Targ2 = Label("Targ2", null, -0.85f, 0.92f, Langs("Точный счёт", "Exact score", "Genaues Ergebnis", "Score exact", "Resultado exacto"));
			a.Targ3 = Label("Targ3", null, -0.85f, 0.92f, Langs("Отрыв в 5 голов", "Lead by 5", "5 Tore Vorsprung", "5 buts d'avance", "5 goles de ventaja"));
			a.Zakaz = Image("Zakaz", null, -0.97f, 0.92f, 0.03f, 0.03f);
			a.ZakazText = Label("ZakazText", null, -0.85f, 0.6f, Langs("Ни больше, ни меньше", "No more, no less", "Nicht mehr, nicht weniger", "Ni plus, ni moins", "Ni más, ni menos"));
			a.Otriv = Image("Otriv", null, -0.97f, 0.92f, 0.03f, 0.03f);
			a.byTime = Image("byTime", null, -0.97f, 0.92f, 0.03f, 0.03f);
			a.targetmain = Label("targetmain", null, -0.85f, 0.84f, Same(""));
			a.targetsub1 = Label("targetsub1", null, -0.85f, 0.76f, Same(""));
			a.targetsub2 = Label("targetsub2", null, -0.85f, 0.68f, Same(""));
			a.target1 = Image("target1", null, -0.97f, 0.76f, 0.03f, 0.03f);
			a.target2 = Image("target2", null, -0.97f, 0.68f, 0.03f, 0.03f);
			// The field receives the GUITexture component that Gui added, not the image script.
			a.FlagTargTeam1 = Image("FlagTargTeam1", null, -0.2f, 0.95f, 0.04f, 0.03f).guiTexture;
			a.FlagTargTeam2 = Image("FlagTargTeam2", null, 0.2f, 0.95f, 0.04f, 0.03f).guiTexture;
			a.TimerLabel = Label("TimerLabel", null, 0.5f, 0.9f, Same(""));
			// The timer is a child of the camera.
			a.timer = Obj("timer", cam.transform);
			a.timer.AddComponent<TimerPositioner>();
			a.TimerArrow = Obj("TimerArrow", a.timer.transform);
			a.kubok = Obj("kubok");

			a.WinLoseWin = Window("WinLoseWin", false);
			Label("Reward", a.WinLoseWin, 0, 0.3f, Langs("Награда: ", "Reward: ", "Belohnung: ", "Récompense : ", "Premio: "));
			Label("Bonus", a.WinLoseWin, 0, 0.15f, Langs("Бонус: ", "Bonus: ", "Bonus: ", "Bonus : ", "Bono: "));
			a.WinLoseBG = Image("WinLoseBG", a.WinLoseWin, 0, 0.1f, 0.6f, 0.5f);
			a.Win_restart = Button("Win_restart", a.WinLoseWin, -0.2f, -0.4f, 0.15f, 0.07f);
			// The stars are not stored in any field. Their x values are -0.3, 0 and 0.3.
			for(int i = 1; i <= 3; i++) Image("Star" + i, a.WinLoseWin, -0.3f + 0.3f * (i - 1), 0.55f, 0.06f, 0.06f);
			a.WinLoseBG1 = Image("WinLoseBG1", a.WinLoseWin, -0.5f, 0.1f, 0.05f, 0.5f);
			a.WinLoseBG2 = Image("WinLoseBG2", a.WinLoseWin, 0.5f, 0.1f, 0.05f, 0.5f);
			a.WinLoseBG3 = Image("WinLoseBG3", a.WinLoseWin, 0, 0.7f, 0.6f, 0.05f);
			a.Win_next = Button("Win_next", a.WinLoseWin, 0.2f, -0.4f, 0.15f, 0.07f);
			Label("Total", a.WinLoseWin, 0, 0, Langs("Итого: ", "Total: ", "Gesamt: ", "Total : ", "Total: "));

			// The quick match's enemy uses the same templates.
			A_QuickMatchAI q = Add<A_QuickMatchAI>("QuickMatchAI");
			// Each public field of A_QuickMatchAI takes the value of the same-named field on
			// A_AbilProc. A name with no such field gives null from GetField, and the call throws.
			foreach(FieldInfo fi in typeof(A_QuickMatchAI).GetFields()) fi.SetValue(q, typeof(A_AbilProc).GetField(fi.Name).GetValue(a));
			Multiplayer(a);
		}

		/// <summary>
		/// Indexed by GameModeType, 0 to 3.
		/// </summary>
		static readonly string[] Types = { "timed", "exact score", "lead by 5", "cup" };
		/// <summary>
		/// Prints x and z to two decimals and drops y: (1.5, 0.05, -0.35) gives "1.50,-0.35".
		/// </summary>
		static string P(Vector3 v) { return v.x.ToString("0.00") + "," + v.z.ToString("0.00"); }

		// The match's part of `state`: clock, score, aims, result, slots, players, balls and what the abilities put on the field.
		public static string MatchState() {
			// Outside level 3 this contributes nothing to `state`.
			if(Application.loadedLevel != 3) return "";
			StringBuilder sb = new StringBuilder();
			int p = A_MapPoints.PointSelected;
			// Checks run in order: a result (won or lost) wins over pause, pause over playing, and
			// otherwise the kick-off countdown is shown.
			string phase = AWE_trueGlobal.WinLose == 1 ? "won" : AWE_trueGlobal.WinLose == -1 ? "lost" : AWE_trueGlobal.Pause ? "paused"
				: AWE_trueGlobal.BeginMatch ? "playing" : "kick-off in " + A_AbilProc.BeginWaitTimer.ToString("0.0");
			// MapMenuMode 0, 1 or 2 picks the label; the tournament level is shown one-based.
			sb.Append("match: " + new[] { "tournament level " + (p + 1), "quick match", "multiplayer" }[AWE_trueGlobal.MapMenuMode] + " | " + Types[AWE_trueGlobal.GameModeType]
				+ " | " + phase + " | score " + AWE_trueGlobal.team1_points + ":" + AWE_trueGlobal.team2_points);
			// Seconds are truncated and padded: min 2 and sec 5.7 print as "2:05".
			if(AWE_trueGlobal.GameModeType == 0 || AWE_trueGlobal.GameModeType == 3) sb.Append(" | clock " + AWE_trueGlobal.min + ":" + ((int)AWE_trueGlobal.sec).ToString("00"));
			if(AWE_trueGlobal.GameModeType == 1) sb.Append(" | aim " + AWE_trueGlobal.team1_TargPoints + ":" + AWE_trueGlobal.team2_TargPoints);
			// A bonus is shown only when team 1's value is under 400; the second one is appended
			// to the first.
			if(AWE_trueGlobal.team1_TargSmall1 < 400) sb.Append(" | bonus at " + AWE_trueGlobal.team1_TargSmall1 + ":" + AWE_trueGlobal.team2_TargSmall1);
			if(AWE_trueGlobal.team1_TargSmall2 < 400) sb.Append(" and " + AWE_trueGlobal.team1_TargSmall2 + ":" + AWE_trueGlobal.team2_TargSmall2);
			sb.Append("\n");
			sb.Append("guard " + (AWE_trueGlobal.Guard_team1 ? "on" : "off") + " (enemy " + (AWE_trueGlobal.Guard_team2 ? "on" : "off") + ") | camera " + (AWE_trueGlobal.FixedCamera ? "fixed" : "follows")
				+ " | time x" + Time.timeScale.ToString("0.00") + " | gates z " + P(new Vector3(GameObject.FindGameObjectWithTag("Gate1").transform.position.z, 0, GameObject.FindGameObjectWithTag("Gate2").transform.position.z)) + "\n");
			sb.Append("slots:");
			for(int i = 0; i < 7; i++) {
				int t = AWE_trueGlobal.SelectedAbilsType7[i];
				// Names are looked up at t + LANG·25, taking the first string: LANG 1 and t 3 read
				// entry 28. Values of t from 24 up print "empty" for 24 and "closed" above it. A "
				// |" follows each of the first six slots, and a newline follows the seventh.
				sb.Append(" " + (i + 1) + " " + (t < 24 ? AWE_trueGlobal.abilsNames[t + AWE.LANG * 25][0] + " x" + AWE_trueGlobal.SelectedAbilsCount7[i] : t == 24 ? "empty" : "closed")
					+ (A_AbilProc.InstrumentSlot == i + 1 ? " (selected)" : "") + (i < 6 ? " |" : "\n"));
			}
			for(int t = 1; t <= 2; t++) {
				sb.Append("team" + t + ":");
				foreach(GameObject g in GameObject.FindGameObjectsWithTag("team" + t)) {
					A_PlayerAI a = g.GetComponent<A_PlayerAI>();
					sb.Append(" " + P(g.transform.position) + (a.fly != 0 ? " flying" : "") + (a.InShield ? " shield" : "") + (a.InSpeed ? " speed" : "") + (a.Burning > 0 ? " burning" : "")
						+ (a.RedCard > 0 ? " red-card" : "") + (a.Sparta > 0 ? " sparta" : "") + ";");
				}
				sb.Append("\n");
			}
			List<string> things = new List<string>();
			foreach(GameObject g in GameObject.FindGameObjectsWithTag("Ball"))
				things.Add("ball " + P(g.transform.position) + " up " + g.transform.position.y.ToString("0.00") + (g.GetComponent<A_Ball>().Burning > 0 ? " burning" : ""));
			// Only copies are listed: objects whose name ends in "(Clone)" and whose base name is
			// in Placed. "Mine(Clone)" at (0.3, 0.05, -0.2) prints "mine 0.30,-0.20"; the height
			// is added only above 0.2.
			foreach(Transform t in Object.FindObjectsOfType(typeof(Transform)))
				if(t.name.EndsWith("(Clone)") && System.Array.IndexOf(Placed, t.name.Replace("(Clone)", "")) >= 0)
					things.Add(t.name.Replace("(Clone)", "").ToLower() + " " + P(t.position) + (t.position.y > 0.2f ? " up " + t.position.y.ToString("0.00") : ""));
			sb.Append("field: " + string.Join("; ", things) + "\n");
			sb.Append("counts: cows in UFO " + AWE_trueGlobal.Ach_CowsInUfoCnt + ", cow goals " + AWE_trueGlobal.Ach_CowsGoals + ", bomb hits " + AWE_trueGlobal.Ach_BombsHit
				+ ", meteor hits " + AWE_trueGlobal.Ach_MeteorHit + ", balls through portals " + AWE_trueGlobal.Ach_PortalBallOnly + ", wins in a row " + AWE_trueGlobal.Ach_Victories
				+ " | achievements " + string.Join(" ", System.Linq.Enumerable.Where(System.Linq.Enumerable.Range(1, 15), i => AWE.AchivesGained[i - 1])) + "\n");
			return sb.ToString();
		}
		/// <summary>
		/// Base names are compared with the Pref names given in Match; an ability copy whose
		/// template name is missing here does not show in `field`.
		/// </summary>
		static readonly string[] Placed = { "Mine", "Shield", "Speed", "Slime", "Block", "Meteor", "Crater", "Portal", "Firewall", "Rain", "Sparta", "Cage", "Cannon", "Cow",
			"UFO", "Plane", "Bomb", "FlareGun", "Rocket", "Tornado", "Turret", "Fans", "Explosion" };
	}
}
