/*
 * Scrolls the renderer's main texture offset by m_speedX and m_speedY per second while m_isUpdate
 * is set; the modulo keeps each offset within (-1, 1).
 */
using UnityEngine;

public class EffectChangeMaterialOffset : EffectController
{
    public float m_speedX;
    public float m_speedY;

    private void FixedUpdate()
    {
        if (m_isUpdate)
        {
            float OffsetX = ((float)Time.time * m_speedX) % 1.0f;
            float OffsetY = ((float)Time.time * m_speedY) % 1.0f;
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(OffsetX, OffsetY);
        }
    }
}
