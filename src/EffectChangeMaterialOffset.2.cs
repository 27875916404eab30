/*
 * Scrolls the renderer's main texture offset with time while m_isUpdate is set, wrapping each axis
 * below 1.
 */
using UnityEngine;

public partial class EffectChangeMaterialOffset : EffectController 
{
	
	void FixedUpdate() 
	{
		if(m_isUpdate)
		{
			float x = Time.time * m_speedX % 1f;
			float y = Time.time * m_speedY % 1f;

			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(x,y);
		}
	}
}
