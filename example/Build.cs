// The host's part of a scene: objects made in code as Unity's scene files would hold them.
// Art is a blank placeholder named after its field.
using UnityEngine;

namespace Footlol {
	/// <summary>
	/// Static helpers that build the scene's GameObjects and give them placeholder assets, each
	/// asset named after what it stands in for; the Scenes builders call them in place of loading
	/// Unity scene files.
	/// </summary>
	public static class Build {
		/// <summary>
		/// Holds the z of the last GUI element placed. Awe sets it to 0, and Gui and Label add
		/// 0.001 before using it, so a scene's first element gets z 0.001, its second 0.002, and so
		/// on.
		/// </summary>
		static float Depth;

		/// <summary>
		/// SetParent with worldPositionStays false keeps the new object's local transform as it is
		/// under the parent. A null parent leaves the object at the scene root, and a null tag
		/// leaves Unity's default tag.
		/// </summary>
		public static GameObject Obj(string name, Transform parent = null, string tag = null) {
			GameObject g = new GameObject(name);
			if(parent != null) g.transform.SetParent(parent, false);
			if(tag != null) g.tag = tag;
			return g;
		}
		public static T Add<T>(string name, Transform parent = null, string tag = null) where T : Component {
			return Obj(name, parent, tag).AddComponent<T>();
		}
		public static Texture Tex(string name) { return new Texture { name = name }; }
		/// <summary>
		/// Each name gets its index appended: Texs("Star", 3) gives Star0, Star1 and Star2. A count
		/// of 0 gives an empty array.
		/// </summary>
		public static Texture[] Texs(string name, int count) {
			Texture[] list = new Texture[count];
			for(int i = 0; i < count; i++) list[i] = Tex(name + i);
			return list;
		}
		public static Material Mat(string name) { return new Material { name = name }; }
		public static AudioClip Clip(string name) { return new AudioClip { name = name }; }
		public static AudioClip[] Clips(string name, int count) {
			AudioClip[] list = new AudioClip[count];
			for(int i = 0; i < count; i++) list[i] = Clip(name + i);
			return list;
		}
		/// <summary>
		/// Slot order is ru, en, de, fr, es. Same puts one text in all five slots, so the text
		/// shows whichever language is chosen.
		/// </summary>
		public static string[] Langs(string ru, string en, string de, string fr, string es) { return new string[] { ru, en, de, fr, es }; }
		public static string[] Same(string text) { return new string[] { text, text, text, text, text }; }

		/// <summary>
		/// Each scene builder calls this first. It registers AWE's execution order of -100 and
		/// restarts the GUI depth count at 0 before the AWE object is made.
		/// </summary>
		public static AWE Awe() {
			Engine.ExecutionOrder[typeof(AWE)] = -100;
			Depth = 0;
			return Add<AWE>("AWE");
		}
		/// <summary>
		/// The "MainCamera" tag is the one Unity's Camera.main looks up.
		/// </summary>
		public static Camera MainCamera() {
			return Obj("Main Camera", null, "MainCamera").AddComponent<Camera>();
		}

		public static AWE_window Window(string name, bool visible, Transform parent = null) {
			AWE_window w = Add<AWE_window>(name, parent);
			w.isVisible = visible;
			// isEnable is set to true whatever visible says; visible only decides whether the
			// window starts shown.
			w.isEnable = true;
			return w;
		}

		// A GUITexture element faded by AWE_gui; later ones lie on top.
		public static AWE_gui Gui(string name, Component parent, bool visible) {
			GameObject g = Obj(name, parent == null ? null : parent.transform);
			// Every element starts at viewport point (0.5, 0.5), the screen centre. Its z comes
			// from the running Depth count.
			g.transform.position = new Vector3(0.5f, 0.5f, Depth += 0.001f);
			g.AddComponent<GUITexture>().texture = Tex(name);
			AWE_gui gui = g.AddComponent<AWE_gui>();
			gui.Visible = visible;
			gui.OriginalColor = Color.grey;
			return gui;
		}
		/// <summary>
		/// Default size is 0.1 by 0.05 of the screen. The name goes into all five language slots as
		/// the button's text.
		/// </summary>
		public static AWE_guiProc_button Button(string name, Component parent, float x, float y, float w = 0.1f, float h = 0.05f, bool visible = true) {
			AWE_guiProc_button b = Gui(name, parent, visible).gameObject.AddComponent<AWE_guiProc_button>();
			b.Enabled = true;
			b.PercentWidth = w;
			b.PercentHeight = h;
			b.alignHorizontal = x;
			b.alignVertical = y;
			b.TextLANG = Same(name);
			return b;
		}
		/// <summary>
		/// A check is a 0.04 square button with two extra textures, name_on and name_off, and a
		/// starting State.
		/// </summary>
		public static AWE_guiProc_button Check(string name, Component parent, float x, float y, bool state) {
			AWE_guiProc_button b = Button(name, parent, x, y, 0.04f, 0.04f);
			b.CheckStateON = Tex(name + "_on");
			b.CheckStateOFF = Tex(name + "_off");
			b.State = state;
			return b;
		}
		public static AWE_guiProc_image Image(string name, Component parent, float x, float y, float w = 0.1f, float h = 0.1f, bool visible = true) {
			AWE_guiProc_image i = Gui(name, parent, visible).gameObject.AddComponent<AWE_guiProc_image>();
			i.PercentWidth = w;
			i.PercentHeight = h;
			i.alignHorizontal = x;
			i.alignVertical = y;
			return i;
		}
		/// <summary>
		/// Placed on the same Depth count as Gui, but with a GUIText instead of a GUITexture. An
		/// inactive label is turned on to update itself every frame, and its object starts
		/// deactivated.
		/// </summary>
		public static AWE_guiProcText Label(string name, Component parent, float x, float y, string[] text, bool active = true) {
			GameObject g = Obj(name, parent == null ? null : parent.transform);
			g.transform.position = new Vector3(0.5f, 0.5f, Depth += 0.001f);
			g.AddComponent<GUIText>();
			AWE_guiProcText t = g.AddComponent<AWE_guiProcText>();
			t.alignHorizontal = x;
			t.alignVertical = y;
			t.TextLANG = text;
			t.SelfUpdateEveryFrame = !active;
			g.SetActive(active);
			return t;
		}
	}
}
