using System;
using UnityEngine;

public class A_FakeBall : MonoBehaviour
{
	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 5f);
	}
}
