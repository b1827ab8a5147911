using UnityEngine;

namespace AWE_WindowsSystems {
	public class Garderobe_Window : MonoBehaviour {
		public A_menu_map LinkMapMenu;
		public Store_Window LinkStore;

		public AWE_guiProc_button CountryPrev;
		public AWE_guiProc_button CountryNext;
		public AWE_guiProc_button HatPrev;
		public AWE_guiProc_button HatNext;
		public AWE_guiProc_button EyePrev;
		public AWE_guiProc_button EyeNext;
		public AWE_guiProc_button ChooseBtn;
		public AWE_guiProc_button CloseBtn;

		public AWE_guiProcText CountryOutPut;
		public AWE_guiProc_image CountryFlag;
		public AWE_guiProc_image CountryForm;
		public AWE_guiProc_image CountryHat;
		public AWE_guiProc_image CountryEyes;

		AWE_window SelfWin;
		int Country, Hat, Eye;

		void Awake() {
			SelfWin = GetComponent<AWE_window>();
		}

		/// <summary>
		/// Only loads the saved choice while hidden, so repeated calls while open keep what the
		/// player is browsing. A saved country of -1 means none chosen yet and starts at 0.
		/// </summary>
		public void ShowGarderobe() {
			if(!SelfWin.isVisible) {
				Country = AWE_trueGlobal.CountrySelectedTeam1;
				if(Country == -1) Country = 0;
				Hat = AWE_trueGlobal.hatSelectedTeam1;
				Eye = AWE_trueGlobal.eyeSelectedTeam1;
				SelfWin.SetVisible(true);
				UpdatePreview();
			}
		}

		// price of the shown items not bought yet
		int Cost() {
			int cost = 0;
			// Countries 30 to 39 are sold, so country 32 checks FlagStore[2]. A hat of -1 means no
			// hat and costs nothing. Eye indexes are shifted by one, so eye -1 reads slot 0.
			if(Country >= 30 && !AWE_trueGlobal.FlagStore[Country-30]) cost += AWE_trueGlobal.FlagsCost;
			if(Hat != -1 && !AWE_trueGlobal.HatStore[Hat]) cost += AWE_trueGlobal.HatsCost;
			if(!AWE_trueGlobal.EyeStore[Eye+1]) cost += AWE_trueGlobal.EyesCost;
			return cost;
		}

		/// <summary>
		/// Wraps at both ends: below min gives max, past max gives min. Pressing both buttons in
		/// one frame leaves the value unchanged.
		/// </summary>
		int Step(int value, int min, int max, AWE_guiProc_button prev, AWE_guiProc_button next) {
			if(prev.Action) value--;
			if(next.Action) value++;
			if(value < min) value = max;
			if(value > max) value = min;
			return value;
		}

		void UpdatePreview() {
			CountryFlag.guiTexture.texture = LinkStore.FLAGS[Country];
			CountryForm.guiTexture.texture = LinkStore.FORMS[Country];
			CountryHat.SetVisible(Hat != -1);
			if(Hat != -1) CountryHat.guiTexture.texture = LinkStore.HATS[Hat];
			CountryEyes.guiTexture.texture = LinkStore.EYES[Eye+1];

			int cost = Cost();
			CountryOutPut.TextLANG[AWE.LANG] = AWE_trueGlobal.Countries[Country];
			if(cost != 0) CountryOutPut.TextLANG[AWE.LANG] += "\n" + cost + "$";
			CountryOutPut.Refreh_Text_Lang();
		}

		void Update() {
			if(LinkMapMenu.callgarder.Action || LinkStore.Garder.Action) ShowGarderobe();

			if(SelfWin.isVisible) {
				Country = Step(Country, 0, 39, CountryPrev, CountryNext);
				Hat = Step(Hat, -1, 7, HatPrev, HatNext);
				Eye = Step(Eye, -1, 11, EyePrev, EyeNext);
				UpdatePreview();

				// locked items are bought all at once, or none when the money is short
				if(ChooseBtn.Action) {
					int cost = Cost();
					// A zero cost never calls DecreaseModeny, so nothing is charged.
					if(cost == 0 || LinkMapMenu.DecreaseModeny(cost)) {
						if(Country >= 30) AWE_trueGlobal.FlagStore[Country-30] = true;
						if(Hat != -1) AWE_trueGlobal.HatStore[Hat] = true;
						AWE_trueGlobal.EyeStore[Eye+1] = true;

						AWE_trueGlobal.CountrySelectedTeam1 = Country;
						AWE_trueGlobal.hatSelectedTeam1 = Hat;
						AWE_trueGlobal.eyeSelectedTeam1 = Eye;
						A_menu_map.SAVE();
						SelfWin.SetVisible(false);
					}
				}

				// Closing is refused until some country has been saved, so the first choice can't
				// be skipped.
				if(CloseBtn.Action && AWE_trueGlobal.CountrySelectedTeam1 != -1) SelfWin.SetVisible(false);
			}
		}
	}
}
