/*
 * Animates a flag by swapping through 38 meshes, one every 0.04 seconds, from a random start frame
 * between 0 and 29 so flags move out of step.
 */
using System;
using UnityEngine;

public class Flagger : MonoBehaviour
{
	public Mesh[] Anim = new Mesh[38];

	private int frm;

	private float frmcnt;

	private void Awake()
	{
		frm = UnityEngine.Random.Range(0, 30);
	}

	private void Update()
	{
		frmcnt += Time.deltaTime;
		if (frmcnt > 0.04f)
		{
			frmcnt -= 0.04f;
			frm++;
			if (frm == 38)
			{
				frm = 0;
			}
			GetComponent<MeshFilter>().mesh = Anim[frm];
		}
	}
}
