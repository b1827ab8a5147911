/*
 * Calls A_menu_map.LOAD at start, then randomly flickers the alpha of TVcolor's tint every frame.
 */
using UnityEngine;

public class A_menu_TV : MonoBehaviour {
	public Material TVcolor;
	void Start () {
		A_menu_map.LOAD ();
	}

	
	void Update () {
		Color col = new Color(0.207f, 0.335f, 0.445f, Random.Range(0.27f,0.37f));
		TVcolor.SetColor("_TintColor", col);
	}
}
