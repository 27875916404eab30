/*
 * Fades out an unlock cloud. Start finds the UnlockCloud and Lock objects by path under this
 * object's name and disables the box collider. It then gives each cloud child renderer its own
 * material copy and records the base colour. Update lowers a shared alpha and writes it into every
 * copied material. Once the alpha is at or below zero, the whole object is deactivated.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class UnlockEffectControl : MonoBehaviour
{
	private void Start()
	{
		this.cloud = GameObject.Find(base.name + "/UnlockCloud");
		this.lockObj = GameObject.Find(base.name + "/Lock");
		if (base.GetComponent<BoxCollider>())
		{
			base.GetComponent<BoxCollider>().enabled = false;
		}
		IEnumerator enumerator = this.cloud.transform.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				object obj = enumerator.Current;
				Transform transform = (Transform)obj;
				if (transform.GetComponent<MeshRenderer>())
				{
					this.cloudRender = transform.GetComponent<MeshRenderer>();
					if (this.cloudRender.material)
					{
						this.cloudMat = this.cloudRender.material;
					}
				}
				if (this.cloudMat)
				{
					// Each child gets a fresh copy, and that copy is added to cloudChildMatLs for
					// the fade. cloudColor ends up holding the colour of the last child that had a
					// material.
					this.cloudRender.material = new Material(this.cloudMat);
					this.cloudColor = this.cloudMat.GetColor("_Color");
				}
				this.cloudChildMatLs.Add(this.cloudRender.material);
			}
		}
		finally
		{
			IDisposable disposable;
			if ((disposable = (enumerator as IDisposable)) != null)
			{
				disposable.Dispose();
			}
		}
	}

	private void Update()
	{
		// isUnlocked is set on the first frame, so the fade starts immediately.
		if (!this.isUnlocked)
		{
			this.isUnlocked = true;
		}
		if (this.isUnlocked)
		{
			if (this.cloudAlpha > 0f)
			{
				for (int i = 0; i < this.cloudChildMatLs.Count; i++)
				{
					// The alpha drops once per material per frame. With 4 cloud materials, for
					// example, it falls at 1.0 per second instead of 0.25, and later materials in
					// a frame get slightly lower values than earlier ones.
					this.cloudAlpha -= Time.deltaTime * 0.25f;
					this.cloudChildMatLs[i].SetColor("_Color", new Color(this.cloudColor.r, this.cloudColor.g, this.cloudColor.b, Mathf.Max(this.cloudAlpha, 0f)));
				}
			}
			else
			{
				this.hasCloud = false;
			}
		}
		// The frame that finds the alpha at or below zero deactivates the object. If cloudAlpha
		// starts at zero, that happens on the first frame.
		if (this.hasCloud == false)
		{
			base.gameObject.SetActive(false);
		}
	}
}
