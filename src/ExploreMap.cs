/*
 * Each Update, after the base update, sets the alpha of every SpriteRenderer among the cached
 * renderers to m_alpha and keeps their RGB; other renderer types are left untouched.
 */
using UnityEngine;

public class ExploreMap : FightObjectRenderer
{
    public float m_alpha = 1f;

    public override void Update()
    {
        base.Update();
        UpdateAlpha();
    }

    private void UpdateAlpha()
    {
        if (m_rendererArray != null)
        {
            for (int i = 0; i < m_rendererArray.Length; i++)
            {
                if (m_rendererArray[i] is SpriteRenderer)
                {
                    SpriteRenderer spriteRenderer = m_rendererArray[i] as SpriteRenderer;
                    spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, m_alpha);
                }
            }
        }
    }
}
