/*
 * A camera image effect that draws the screen through a heat-distortion material loaded from
 * Resources, using heatForce as its strength. While isDistortion is false, the force decays by
 * 0.02 per second, so it fades from 0.02 to zero in about one second. InitDistortion restores it
 * and stops the decay.
 */
using UnityEngine;

internal partial class HeatDistortion : MonoBehaviour
{
	public void InitDistortion()
	{
		this.heatForce = 0.02f;
		this.isDistortion = true;
	}

	private void OnEnable()
	{
		this.heatForce = 0.02f;
		this.distortionMaterial = (Resources.Load("PeldaVex/Materials/HeatDistortion") as Material);
	}

	private void OnRenderImage(RenderTexture sourseTex, RenderTexture destTex)
	{
		if (this.distortionMaterial)
		{
			this.distortionMaterial.SetFloat("_HeatForce", this.heatForce);
			Graphics.Blit(sourseTex, destTex, this.distortionMaterial);
		}
		else
		{
			// When the material is missing, the image is copied through unchanged so the camera
			// still shows something.
			Graphics.Blit(sourseTex, destTex);
		}
		if (!this.isDistortion)
		{
			this.heatForce -= Time.deltaTime * 0.02f;
			this.heatForce = Mathf.Clamp01(this.heatForce);
		}
	}
}
