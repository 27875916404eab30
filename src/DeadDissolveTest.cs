/*
 * Makes the first child renderer dissolve away. On enable, or when EnableScript is called, it
 * switches that renderer's material to a toon dissolve shader, assigns a mask texture and a dark
 * red edge colour. Each frame after that, Update pushes a dissolve value that falls by one unit
 * per second until it reaches -1. Update relies on mat having been set by that setup.
 */
using UnityEngine;

public partial class DeadDissolveTest : MonoBehaviour
{
	private void OnEnable()
	{
		if (base.GetComponentInChildren<Renderer>())
		{
			// Reading .material gives this renderer its own material instance, so the shader swap
			// below does not change other objects that share the original material.
			this.mat = base.GetComponentInChildren<Renderer>().material;
		}
		if (this.mat)
		{
			this.mat.shader = Shader.Find("Custom/Light/Lit - Toon - dissolve");
		}
		this.dissolveTex = (Resources.Load("PeldaVex/Textures/DissolveMask") as Texture);
		// The property checks let the script run on a shader that lacks some dissolve inputs;
		// those inputs are then simply not set.
		if (this.mat.HasProperty("_DissolveTex"))
		{
			this.mat.SetTexture("_DissolveTex", this.dissolveTex);
		}
		if (this.mat.HasProperty("_DissolveColor"))
		{
			this.mat.SetColor("_DissolveColor", new Color(0.5f, 0f, 0f, 1f));
		}
	}

	private void Update()
	{
		if (this.mat.HasProperty("_DissolveValue"))
		{
			this.mat.SetFloat("_DissolveValue", this.dissolveValue);
		}
		if (this.dissolveValue > -1f)
		{
			// This is a drop of one unit per second of frame time. For example, starting at 1 the
			// value reaches the -1 floor after about two seconds, and then it stops changing.
			this.dissolveValue -= Time.deltaTime * 1f;
			this.dissolveValue = Mathf.Clamp(this.dissolveValue, -1f, 1f);
		}
	}

	/// <summary>
	/// Repeats the OnEnable setup step for step, so the material can be prepared again on demand
	/// without toggling the component.
	/// </summary>
	public void EnableScript()
	{
		if (base.GetComponentInChildren<Renderer>())
		{
			this.mat = base.GetComponentInChildren<Renderer>().material;
		}
		if (this.mat)
		{
			this.mat.shader = Shader.Find("Custom/Light/Lit - Toon - dissolve");
		}
		this.dissolveTex = (Resources.Load("PeldaVex/Textures/DissolveMask") as Texture);
		if (this.mat.HasProperty("_DissolveTex"))
		{
			this.mat.SetTexture("_DissolveTex", this.dissolveTex);
		}
		if (this.mat.HasProperty("_DissolveColor"))
		{
			this.mat.SetColor("_DissolveColor", new Color(0.5f, 0f, 0f, 1f));
		}
	}
}
