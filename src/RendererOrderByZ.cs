/*
 * Holds a sorting base for a renderer: the static value set in the static constructor, plus a
 * SpriteRenderer's own sortingOrder added in Start. UpdateOrder, called from Awake and Start, has
 * an empty body, and SetOriginalOrder overwrites the base.
 */
using UnityEngine;

public class RendererOrderByZ : MonoBehaviour 
{
	static RendererOrderByZ()
	{
		E_SORTING_ORDER_FOR_Z = -37499;
	}


    /// <summary>
    /// 根据z坐标分层次绘制参考系数
    /// </summary>
    public static int E_SORTING_ORDER_FOR_Z;
    private Transform m_transformCatch = null;
    private Renderer m_renderer = null;
    private int m_originalOrder = E_SORTING_ORDER_FOR_Z;
	
	void Awake () 
	{
		UpdateOrder();
	}
	
	void Start () 
	{
		m_renderer = this.gameObject.GetComponent<Renderer>();
		if (this.gameObject.GetComponent<SpriteRenderer>() != null)
		{
			// E.g. a sortingOrder of 10 gives -37489.
			m_originalOrder = m_originalOrder + m_renderer.sortingOrder;
		}

        m_transformCatch = this.transform;
        UpdateOrder();
	}
	
	public void UpdateOrder()
	{
	}
	
	public void SetOriginalOrder(int val)
	{
		m_originalOrder = val;
	}
}
