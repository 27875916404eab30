/*
 * Stretches a LineRenderer's second point along local Z every frame. If UpdateTraceTarget has set
 * an actor, the line reaches the actor's hurt point. Otherwise it reaches the hurt point of
 * whatever a forward raycast hits on layer 8. Any exception is swallowed, and the line keeps its
 * previous length.
 */
using System;
using UnityEngine;

public partial class LineLaser : MonoBehaviour
{
	public void Awake()
	{
		this.m_line = base.GetComponent<LineRenderer>();
	}

	public void Update()
	{
		try
		{
			if (this.m_traceTarget != null)
			{
				float length = Vector3.Distance(base.transform.position, this.m_traceTarget.GetController().GetActorRenderer().m_hurt.position);
				// Rotation times forward is a unit vector, so this second measurement gives back
				// the same length as the direct distance above.
				length = Vector3.Distance(base.transform.position, base.transform.position + length * (base.transform.rotation * base.transform.forward));
				// The factor of 1.1 makes the beam extend ten percent past the target; for
				// example, a target 10 units away gives a length of 11.
				this.m_line.SetPosition(1, new Vector3(0f, 0f, length * 1.1f));
			}
			else
			{
				Ray ray = new Ray(base.transform.position, base.transform.rotation * Vector3.forward * 100f);
				RaycastHit raycastHit = default(RaycastHit);
				// A mask value of 256 selects only layer 8.
				LayerMask layerMask = 256;
				// A hit only updates the line when it is not this object and the hit object has an
				// ActorRendererBase. A hit without one throws, and the catch below absorbs it.
				if (Physics.Raycast(ray, out raycastHit, Mathf.Infinity, layerMask) && raycastHit.transform != transform)
				{
					float hitDistance = Vector3.Distance(base.transform.position, raycastHit.transform.GetComponent<ActorRendererBase>().m_hurt.position);
					this.m_line.SetPosition(1, new Vector3(0f, 0f, hitDistance));
				}
			}
		}
		catch (Exception)
		{
		}
	}

	public void UpdateTraceTarget(ActorBase actorbase)
	{
		this.m_traceTarget = actorbase;
	}
}
