// The match scene's multiplayer part (MapMenuMode 2): AWE_multiplayer with its windows, buttons, labels and name bars,
// and the PhotonView through which it sends and receives. In the other modes it hides itself and goes.
using System.Reflection;
using UnityEngine;
using static Footlol.Build;

namespace Footlol {
	public static partial class Scenes {
		/// <summary>
		/// Called at the end of Match, once the players, templates and match labels exist.
		/// </summary>
		static void Multiplayer(A_AbilProc a) {
			GameObject g = Obj("Multiplayer");
			AWE_multiplayer m = g.AddComponent<AWE_multiplayer>();
			// The PhotonView observes the AWE_multiplayer component.
			g.AddComponent<PhotonView>().observed = m;
			foreach(FieldInfo f in typeof(AWE_multiplayer).GetFields()) {
				// Two names differ between the classes, so SpedPref reads SpeedPref and BlokPref
				// reads BlockPref. A field is copied only when a field of that name exists on
				// A_AbilProc with the same type; all others are set on the lines below or left as
				// they are.
				FieldInfo same = typeof(A_AbilProc).GetField(f.Name == "SpedPref" ? "SpeedPref" : f.Name == "BlokPref" ? "BlockPref" : f.Name);
				if(same != null && same.FieldType == f.FieldType) f.SetValue(m, same.GetValue(a));
			}
			// Here the types differ, so the component is taken from A_AbilProc's objects instead.
			m.targetsub1 = a.targetsub1.guiText;
			m.targetsub2 = a.targetsub2.guiText;
			m.Pause_Menu = a.Pause_Menu.guiTexture;
			m.Pause_Pause = a.Pause_Pause.guiTexture;
			m.EyesHappy = Mat("EyesHappy");
			m.CastomEyes1 = Mat("CastomEyes1");
			m.CastomEyes2 = Mat("CastomEyes2");
			m.RedCard = Clips("RedCard", 3);
			// i/7 picks the team and i%7 the slot: i 9 gives "Team2_2". Entries 0–6 are team 1 and
			// 7–13 are team 2.
			for(int i = 0; i < 14; i++) m.playersTeams[i] = GameObject.Find("Team" + (i / 7 + 1) + "_" + i % 7);
			m.AllMultiplayerGroup = g;
			m.MultBG = Image("MultBG", null, 0, 0, 0.7f, 0.7f, false);
			// Each of the 8 label slots and the 12 button slots is filled below.
			m.Labella = new AWE_guiProcText[8];
			m.Buttona = new AWE_guiProc_button[12];

			m.w_Main = Window("w_Main", false);
			m.Buttona[1] = Button("MultRandom", m.w_Main, 0, 0.2f, 0.25f, 0.08f);
			m.Buttona[2] = Button("MultPrivate", m.w_Main, 0, 0, 0.25f, 0.08f);
			m.Buttona[0] = Button("MultLeave", m.w_Main, 0, -0.2f, 0.25f, 0.08f);

			m.w_Random = Window("w_Random", false);
			m.Labella[0] = Label("MultSearching", m.w_Random, 0, 0.2f, Langs("Поиск соперника...", "Looking for a player...", "Suche Gegner...", "Recherche d'un joueur...", "Buscando jugador..."));
			m.Buttona[3] = Button("MultRandomCancel", m.w_Random, 0, -0.2f, 0.2f, 0.08f);
			// This replaces the button's default text, its own name.
			m.Buttona[3].TextLANG = Langs(" с", " s", " s", " s", " s");

			m.w_Privat = Window("w_Privat", false);
			// MultText[0] is the name bar and MultText[1] the join bar, each paired on its row
			// with a button at x 0.6.
			m.MultText = new GameObject[] { NameBar("NameBar", m.w_Privat, 0.5f), NameBar("JoinBar", m.w_Privat, 0.2f) };
			m.Buttona[6] = Button("MultCreate", m.w_Privat, 0.6f, 0.5f, 0.15f, 0.06f);
			m.Buttona[6].TextLANG = Langs("имя занято", "this name is taken", "Name vergeben", "nom déjà pris", "nombre ocupado");
			m.Buttona[4] = Button("MultJoin", m.w_Privat, 0.6f, 0.2f, 0.15f, 0.06f);
			m.Buttona[4].TextLANG = Same("");
			// For i 1 to 3 this fills Labella 1–3 and 4–6 and Buttona 8–10. Rows fall at y -0.25,
			// -0.4 and -0.55.
			for(int i = 1; i <= 3; i++) {
				m.Labella[i] = Label("RecentName" + i, m.w_Privat, -0.1f, -0.1f - 0.15f * i, Same(""));
				m.Labella[i + 3] = Label("RecentLabel" + i, m.w_Privat, -0.4f, -0.1f - 0.15f * i, Langs("Недавняя:", "Recent:", "Zuletzt:", "Récente :", "Reciente:"));
				m.Buttona[i + 7] = Button("MultRecent" + i, m.w_Privat, 0.6f, -0.1f - 0.15f * i, 0.15f, 0.06f);
			}
			// Buttona[10] is MultRecent3, the last recent-room button.
			m.Buttona[10].TextLANG = Langs("Нельзя войти в", "Can't join", "Kein Zutritt zu", "Impossible de rejoindre", "No se puede entrar en");
			m.Buttona[5] = Button("MultPrivateBack", m.w_Privat, 0, -0.85f, 0.2f, 0.06f);

			m.w_WaitPrivat = Window("w_WaitPrivat", false);
			m.Labella[7] = Label("MultMessage", m.w_WaitPrivat, 0, 0.2f, Langs("Ждём второго игрока...", "Waiting for the other player...", "Warte auf den Gegner...", "En attente de l'autre joueur...", "Esperando al otro jugador..."));
			m.Buttona[7] = Button("MultWaitBack", m.w_WaitPrivat, 0, -0.2f, 0.2f, 0.08f);
			m.Buttona[7].TextLANG = Langs("Комната не найдена", "Room not found", "Raum nicht gefunden", "Salle introuvable", "Sala no encontrada");

			m.w_Lost = Window("w_Lost", false);
			Label("MultLost", m.w_Lost, 0, 0.2f, Langs("Соперник ушёл", "The other player left", "Der Gegner ist weg", "L'autre joueur est parti", "El otro jugador se fue"));
			m.Buttona[11] = Button("MultLostLeave", m.w_Lost, 0, -0.2f, 0.2f, 0.08f);
		}

		/// <summary>
		/// The bar takes at most 20 characters, ignores Enter, and gets a placeholder font.
		/// </summary>
		static GameObject NameBar(string name, AWE_window parent, float y) {
			AWE_guiProcTextBar bar = Add<AWE_guiProcTextBar>(name, parent.transform);
			bar.Enabled = true;
			bar.PercentWidth = 0.4f;
			bar.PercentHeight = 0.06f;
			bar.alignVertical = y;
			bar.PercentFontSizeX = bar.PercentFontSizeY = 1;
			bar.LimitLenght = 20;
			bar.AllowEnter = false;
			bar.SetFont = new Font { name = "SetFont" };
			return bar.gameObject;
		}
	}
}
