/*
 * On each frame, after the base dissolve and scale updates, sets every SpriteRenderer among the
 * cached renderers to alpha m_alpha, which starts at 1, keeping each sprite's RGB; other renderer
 * types are untouched.
 */
using UnityEngine;
using DG.Tweening;


public partial class ExploreMap : FightObjectRenderer
{
	public ExploreMap()
	{
		m_alpha = 1;
	}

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
                    SpriteRenderer eachRenderer = m_rendererArray[i] as SpriteRenderer;
                    eachRenderer.color = new Color(eachRenderer.color.r, eachRenderer.color.g, eachRenderer.color.b, m_alpha);
                }
            }
        }
    }
}
