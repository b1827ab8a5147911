/*
 * Shared static core of the game: angle and distance math, smoothing helpers, PlayerPrefs save and
 * load, scene switching, volume, slow motion and camera shake. Awake restores the language and the
 * 15 achievement flags, and it records the loaded scene index as the render mode. Each Update
 * first flags a change of screen size. It then turns mouse button 0 into press, hold, release,
 * drag delta, moving and click flags in the static Input_ arrays. Last, it marks the topmost
 * enabled button under the pointer before every button's MyUpdate runs.
 */
using UnityEngine;

//-----------NUCLEO DEL MOTOR: MATEMATICAS, GUARDADO, ENTRADA, BOTONES, MODOS-------
public class AWE : MonoBehaviour {
	public const float PI = 3.1415927f;
	public const float PI2 = 6.2831855f;
	public const float PI05 = 1.5707964f;

	public static int LANG = 1;
	/// <summary>
	/// Indices 0 to 14 are valid; Awake loads exactly 15, and GainAhive with any other index
	/// throws.
	/// </summary>
	public static bool[] AchivesGained = new bool[15];
	public static bool ResolutionChanged;
	public static bool isQuitting;
	public static int RenderMode;
	public static int NewRenderMode;
	public static float Volume = 1;
	public static float SlowMo = 1;
	public static float CamShake;

	public static float Input_Target_Zoom;
	public static float Input_Current_Zoom;
	/// <summary>
	/// Two slots per array, but Update fills only slot 0.
	/// </summary>
	public static bool[] Input_OnGui = new bool[2];
	public static bool[] Input_Down = new bool[2];
	public static bool[] Input_Downed = new bool[2];
	public static bool[] Input_Up = new bool[2];
	public static bool[] Input_click = new bool[2];
	public static bool[] Input_Moving = new bool[2];
	public static Vector2[] Input_Frame_delta = new Vector2[2];

	public string[] AchivesNames_LANG0 = new string[15];
	public string[] AchivesNames_LANG1 = new string[15];
	public string[] AchivesNames_LANG2 = new string[15];
	public string[] AchivesNames_LANG3 = new string[15];
	public string[] AchivesNames_LANG4 = new string[15];
	public string[] AchivesDescribeShort_LANG0 = new string[15];
	public string[] AchivesDescribeShort_LANG1 = new string[15];
	public string[] AchivesDescribeShort_LANG2 = new string[15];
	public string[] AchivesDescribeShort_LANG3 = new string[15];
	public string[] AchivesDescribeShort_LANG4 = new string[15];

	static Vector3 PressPos, LastPos;
	static int ScreenW, ScreenH;
	bool FirstFrame;

#region MATH
	public static float RADsin(float rad) { return Mathf.Sin(rad); }
	public static float RADcos(float rad) { return Mathf.Cos(rad); }
	public static float GetAngle2D(float x1, float y1, float x2, float y2) {
		// Gives the angle of point 1 as seen from point 2, with x first, so sin gives the x part
		// and cos the y part: from (0,0) to (1,0) gives π/2, sin 1, cos 0.
		return (float)System.Math.Atan2(x1-x2, y1-y2);
	}
	public static float FindDistance2D(Vector2 a, Vector2 b) { return (float)System.Math.Sqrt(FindDistance2D_opt(a, b)); }
	/// <summary>
	/// Squared distance, for comparisons that need no square root.
	/// </summary>
	public static float FindDistance2D_opt(Vector2 a, Vector2 b) { return (a.x-b.x)*(a.x-b.x) + (a.y-b.y)*(a.y-b.y); }
	public static float FindDistance3D(Vector3 a, Vector3 b) { return (float)System.Math.Sqrt(FindDistance3D_opt(a, b)); }
	public static float FindDistance3D_opt(Vector3 a, Vector3 b) { return (a.x-b.x)*(a.x-b.x) + (a.y-b.y)*(a.y-b.y) + (a.z-b.z)*(a.z-b.z); }
	public static bool In(int value, params int[] set) { return System.Array.IndexOf(set, value) >= 0; }

	/// <summary>
	/// Moves value by 1/totalWeight of the way per call, not per second, so it depends on frame
	/// rate: keep 19 and total 20 take 0 toward 10 to 0.5. It settles on target only when
	/// totalWeight is keepWeight + 1.
	/// </summary>
	public static void Flow(ref float value, float target, float keepWeight, float totalWeight) {
		value = (value*keepWeight + target)/totalWeight;
	}
	public static void Fade(ref float value, float target) { Fade(ref value, target, 1); }
	/// <summary>
	/// Moves linearly by speed units per scaled second and snaps onto target when within one step,
	/// so it never overshoots: CamShake 10 at speed 40 with a delta of 0.02 drops by 0.8.
	/// </summary>
	public static void Fade(ref float value, float target, float speed) {
		value = Step(value, target, speed*Time.deltaTime);
	}
	static float Step(float value, float target, float step) {
		if(Mathf.Abs(target-value) <= step) return target;
		return target > value ? value+step : value-step;
	}
	// the same on the shortest arc, angles in radians
	static float ArcTo(float value, float target) {
		// C# % keeps the sign of the dividend, so d lies in (-2π, 2π) before folding into [-π, π]:
		// value 0.1 with target 6.2 gives d = 6.1, folded to -0.183, returning -0.083.
		float d = (target-value) % PI2;
		if(d > PI) d -= PI2;
		if(d < -PI) d += PI2;
		return value + d;
	}
	/// <summary>
	/// Only the target is replaced by its nearest equivalent, so the value itself is never wrapped
	/// and can drift past 2π after many turns.
	/// </summary>
	public static void AngularFlow_RAD(ref float value, float target, float keepWeight, float totalWeight) {
		Flow(ref value, ArcTo(value, target), keepWeight, totalWeight);
	}
	public static void AngularInterpol_RAD(ref float value, float target, float speed) {
		Fade(ref value, ArcTo(value, target), speed);
	}
#endregion

#region SAVE_LOAD
	public static void SAVE_int(string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static void SAVE_float(string key, float value) { PlayerPrefs.SetFloat(key, value); }
	public static void SAVE_string(string key, string value) { PlayerPrefs.SetString(key, value); }
	/// <summary>
	/// A missing key leaves value unchanged, so the caller's initial value acts as the default.
	/// </summary>
	public static void LOAD_int(string key, ref int value) { if(PlayerPrefs.HasKey(key)) value = PlayerPrefs.GetInt(key); }
	public static void LOAD_float(string key, ref float value) { if(PlayerPrefs.HasKey(key)) value = PlayerPrefs.GetFloat(key); }
	public static void LOAD_string(string key, ref string value) { if(PlayerPrefs.HasKey(key)) value = PlayerPrefs.GetString(key); }

	public static void GainAhive(int index) {
		AchivesGained[index] = true;
		SAVE_int("Achive" + index, 1);
	}
#endregion

#region MODES
	/// <summary>
	/// The mode is also the scene index; NewRenderMode holds it until the next scene's Awake copies
	/// it into RenderMode.
	/// </summary>
	public static void SetRenderMode(int mode) {
		NewRenderMode = mode;
		Application.LoadLevel(mode);
	}
	public static void ReloadScene() {
		SetRenderMode(RenderMode);
	}
	public static void SetSlowMo(float timeScale, float speed) {
		// Steps by unscaled time, so it still moves when timeScale is 0; it must be called each
		// frame until it reaches the target.
		SlowMo = Step(SlowMo, timeScale, speed*Time.unscaledDeltaTime);
		Time.timeScale = SlowMo;
	}
	public static void SetAA(int level) { QualitySettings.antiAliasing = level; }
	public static void SetGlobalVolume(float volume) {
		Volume = volume;
		AudioListener.volume = volume;
	}
	/// <summary>
	/// Adds, so repeated shakes stack; CamShakeRegular only raises the shake to at least power.
	/// </summary>
	public static void CamShakeOnce(float power) { CamShake += power; }
	public static void CamShakeRegular(float power) { if(CamShake < power) CamShake = power; }
	public static Vector2 WorldToScreenPos(Vector3 world) {
		Vector3 p = Camera.mainCamera.WorldToScreenPoint(world);
		// Flips y to a top-left origin.
		return new Vector2(p.x, Screen.height-p.y);
	}
	public static void Refresh_Labels_UI() {
		foreach(AWE_guiProcText label in FindObjectsOfType(typeof(AWE_guiProcText))) label.Refreh_Text_Lang();
	}
	public static void log_out(string message) { Debug.Log(message); }
#endregion

	void Awake() {
		RenderMode = NewRenderMode = Application.loadedLevel;
		LOAD_int("language", ref LANG);
		for(int i = 0; i < 15; i++) {
			int gained = 0;
			LOAD_int("Achive" + i, ref gained);
			AchivesGained[i] = gained == 1;
		}
		ResolutionChanged = true;
		// Makes the first Update report ResolutionChanged even though the size was just stored.
		FirstFrame = true;
		ScreenW = Screen.width;
		ScreenH = Screen.height;
	}

	void OnApplicationQuit() {
		isQuitting = true;
	}

	void Update() {
		ResolutionChanged = FirstFrame || ScreenW != Screen.width || ScreenH != Screen.height;
		FirstFrame = false;
		ScreenW = Screen.width;
		ScreenH = Screen.height;

		//---------PUNTERO 0: RATON O PRIMER DEDO---------
		Vector3 pos = Input.mousePosition;
		Input_Down[0] = Input.GetMouseButtonDown(0);
		Input_Up[0] = Input.GetMouseButtonUp(0);
		Input_Downed[0] = Input.GetMouseButton(0);
		// The delta is zero on the press frame; y is subtracted the other way, so moving the
		// pointer down the screen gives a positive delta.
		Input_Frame_delta[0] = Input_Downed[0] && !Input_Down[0] ? new Vector2(pos.x-LastPos.x, LastPos.y-pos.y) : new Vector2(0, 0);
		if(Input_Down[0]) {
			PressPos = pos;
			Input_Moving[0] = false;
		}
		// The pointer counts as moving once it strays more than 2% of the screen width from the
		// press point (38.4 px at 1920 wide); this stays true until the next press.
		if(Input_Downed[0] && FindDistance2D(pos, PressPos) > Screen.width*0.02f) Input_Moving[0] = true;
		// A click is a release that never counted as moving.
		Input_click[0] = Input_Up[0] && !Input_Moving[0];
		LastPos = pos;
		Input_Target_Zoom += Input.GetAxis("Mouse ScrollWheel");

		//---------BOTONES: EL DE ARRIBA BAJO EL PUNTERO---------
		AWE_guiProc_button top = null;
		Input_OnGui[0] = false;
		foreach(AWE_gui gui in FindObjectsOfType(typeof(AWE_gui))) {
			// Any visible gui hit, button or not, marks the pointer as on the GUI.
			if(!gui.Visible || !gui.guiTexture.HitTest(pos)) continue;
			Input_OnGui[0] = true;
			AWE_guiProc_button button = gui.GetComponent<AWE_guiProc_button>();
			// The highest z wins, and a tie goes to the button found later.
			if(button != null && button.Enabled && (top == null || button.transform.position.z >= top.transform.position.z)) top = button;
		}
		if(top != null) {
			// These flags are set before every button's MyUpdate runs in this same frame.
			if(Input_Up[0]) top.RemoteAction = true;
			else if(Input_Downed[0]) top.RemoteDowned = true;
		}
		foreach(AWE_guiProc_button button in FindObjectsOfType(typeof(AWE_guiProc_button))) button.MyUpdate();
	}
}
