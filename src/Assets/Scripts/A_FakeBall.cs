/*
 * A temporary ball that removes its own object five seconds after Start.
 */
using System;
using UnityEngine;

public class A_FakeBall : MonoBehaviour
{
	private void Start()
	{
		Destroy(gameObject, 5f);
	}
}
