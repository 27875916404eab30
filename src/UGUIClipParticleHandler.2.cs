/*
 * Adds a UGUIClipParticle on Start, then destroys this handler on the first Update that finds that
 * component.
 */
using System;
using UnityEngine;

public class UGUIClipParticleHandler : MonoBehaviour
{
	private void Start()
	{
		base.gameObject.AddComponent<UGUIClipParticle>();
	}

	private void Update()
	{
		if (base.gameObject.GetComponent<UGUIClipParticle>())
		{
			UnityEngine.Object.DestroyImmediate(this);
		}
	}
}
