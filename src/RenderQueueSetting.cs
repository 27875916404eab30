/*
 * Forces m_renderQueue onto this object's renderer material and onto its particle trail material.
 * Each material is looked up once and then cached. The queue is applied on Start, on every enable,
 * and on every frame while m_isUpdate is set.
 */
using UnityEngine;

public partial class RenderQueueSetting : MonoBehaviour
{
	public void Start()
	{
		this.SetRenderQueue();
	}

	private void OnEnable()
	{
		this.SetRenderQueue();
	}

	private void Update()
	{
		if (this.m_isUpdate)
		{
			this.SetRenderQueue();
		}
	}

	public void SetRenderQueue()
	{
		if (this.m_material == null)
		{
			Renderer component = base.GetComponent<Renderer>();
			if (component != null)
			{
				// With m_isShared, the queue change applies to the shared asset and so affects
				// every object using it. Otherwise .material gives this renderer its own copy.
				if (this.m_isShared)
				{
					this.m_material = component.sharedMaterial;
				}
				else
				{
					this.m_material = component.material;
				}
			}
		}
		// The queue is written only when it differs, so the per-frame path usually does nothing.
		if (this.m_material != null && this.m_material.renderQueue != this.m_renderQueue)
		{
			this.m_material.renderQueue = this.m_renderQueue;
		}
		if (this.m_trailMaterial == null)
		{
			ParticleSystemRenderer component2 = base.GetComponent<ParticleSystemRenderer>();
			if (component2 != null)
			{
				this.m_trailMaterial = component2.trailMaterial;
			}
		}
		if (this.m_trailMaterial != null && this.m_trailMaterial.renderQueue != this.m_renderQueue)
		{
			this.m_trailMaterial.renderQueue = this.m_renderQueue;
		}
	}
}
