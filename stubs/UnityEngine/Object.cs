// Plain stand-in for UnityEngine's object model (Unity 4 API): Object, Component, Behaviour, MonoBehaviour, GameObject, Transform.
// Destroyed objects equal null; Destroy is deferred to the end of the frame; Instantiate deep-clones a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string myName = "";
		internal bool destroyed;
		public virtual string name { get { return myName; } set { myName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if(IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate(original, position, rotation);
		}
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach(GameObject g in Engine.objects.ToArray())
				if(!g.destroyed && g.activeInHierarchy)
					foreach(Component c in g.components)
						if(type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Renderer renderer { get { return owner.renderer; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public GUIText guiText { get { return owner.guiText; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here: setting it calls no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started;
		[NonSerialized] internal int order, seq;
	}

	public sealed class GameObject : Object {
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool isPrefab;
		bool active = true;
		string myTag = "Untagged";
		Transform myTransform;

		public GameObject(string name) {
			this.name = name;
			myTransform = AddComponent<Transform>();
			Engine.Register(this);
		}

		public Transform transform { get { return myTransform; } }
		public string tag {
			get { return myTag; }
			set { Engine.Retag(this, myTag, value); myTag = value; }
		}
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy {
			get { return active && (myTransform.parentT == null || myTransform.parentT.owner.activeInHierarchy); }
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() where T : Component {
			foreach(Component c in components) if(c is T && !c.destroyed) return (T)c;
			return null;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public void SetActive(bool value) {
			if(active == value) return;
			bool was = activeInHierarchy;
			active = value;
			Engine.ActiveChanged(this, was);
		}

		public static GameObject Find(string name) {
			// The name is compared as a whole, so a path with slashes is not walked down the
			// hierarchy as Unity does.
			foreach(GameObject g in Engine.objects)
				if(!g.destroyed && g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> list;
			// A tag with no entry in Engine.tagged gives an empty array here, and null from
			// FindGameObjectWithTag, unlike Unity, which throws for a tag that is not defined.
			if(!Engine.tagged.TryGetValue(tag, out list)) return new GameObject[0];
			List<GameObject> found = new List<GameObject>();
			foreach(GameObject g in list) if(!g.destroyed && g.activeInHierarchy) found.Add(g);
			return found.ToArray();
		}
	}

	public class Transform : Component {
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = new Vector3(1, 1, 1);

		// Host side, as Unity's SetParent: the child keeps its world place when worldPositionStays.
		public void SetParent(Transform p, bool worldPositionStays) {
			Vector3 wp = position;
			Quaternion wr = rotation;
			if(parentT != null) parentT.children.Remove(this);
			parentT = p;
			if(p != null) {
				p.children.Add(this);
				if(p.owner.isPrefab && !owner.isPrefab) Engine.MakePrefab(owner);
			}
			// Only position and rotation are put back, and localScale is left as it was, so world
			// scale changes under a scaled parent, unlike Unity, which also adjusts the local
			// scale.
			if(worldPositionStays) { position = wp; rotation = wr; }
		}

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		internal Vector3 lossyScale {
			get {
				if(parentT == null) return ls;
				Vector3 p = parentT.lossyScale;
				return new Vector3(p.x * ls.x, p.y * ls.y, p.z * ls.z);
			}
		}
		public Vector3 position {
			get { return parentT == null ? lp : parentT.TransformPoint(lp); }
			set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		Vector3 TransformPoint(Vector3 p) {
			Vector3 s = lossyScale;
			return position + rotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
		}
		Vector3 InverseTransformPoint(Vector3 w) {
			Vector3 s = lossyScale;
			Vector3 l = Quaternion.Inverse(rotation) * (w - position);
			return new Vector3(s.x == 0 ? l.x : l.x / s.x, s.y == 0 ? l.y : l.y / s.y, s.z == 0 ? l.z : l.z / s.z);
		}
		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }
	}
}
