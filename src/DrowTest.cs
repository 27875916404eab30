using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A horizontal paged scroll view: each child of the content is a page. A drag settles on the nearest page, Go
/// slides to a page and CenterToSelected jumps to it; Lua hears each new page (0 is the first).
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class DrowTest : MonoBehaviour, IEndDragHandler
{
    /// <summary>
    /// How fast the view settles on its page, per second.
    /// </summary>
    public float smooth = 8f;

    private ScrollRect m_scrollRect;
    private LuaFunction m_onPageChanged;
    private int m_nowIndex = 0;
    private float m_targetPosition;
    private bool m_moving = false;
    private bool m_update = true;

    public int GetNowIndex
    {
        get { return m_nowIndex; }
    }

    public void Init(LuaFunction onPageChanged)
    {
        m_onPageChanged = onPageChanged;
        CenterToSelected(m_nowIndex);
    }

    public void Go(int page)
    {
        SetPage(page);
        m_targetPosition = PagePosition(m_nowIndex);
        m_moving = true;
    }

    public void CenterToSelected(int page)
    {
        SetPage(page);
        m_moving = false;
        ScrollRect().horizontalNormalizedPosition = PagePosition(m_nowIndex);
    }

    /// <summary>
    /// Stops (false) or resumes (true) the settling on a page.
    /// </summary>
    public void SetUpdate(bool update)
    {
        m_update = update;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        int last = PageCount() - 1;
        Go(last > 0 ? Mathf.RoundToInt(ScrollRect().horizontalNormalizedPosition * last) : 0);
    }

    private void Update()
    {
        if (!m_update || !m_moving)
        {
            return;
        }
        float position = Mathf.Lerp(ScrollRect().horizontalNormalizedPosition, m_targetPosition, Mathf.Clamp01(smooth * Time.deltaTime));
        if (Mathf.Abs(position - m_targetPosition) < 0.001f)
        {
            position = m_targetPosition;
            m_moving = false;
        }
        ScrollRect().horizontalNormalizedPosition = position;
    }

    private ScrollRect ScrollRect()
    {
        if (m_scrollRect == null)
        {
            m_scrollRect = GetComponent<ScrollRect>();
        }
        return m_scrollRect;
    }

    private int PageCount()
    {
        return ScrollRect().content != null ? ScrollRect().content.childCount : 0;
    }

    private float PagePosition(int page)
    {
        int last = PageCount() - 1;
        return last > 0 ? (float)page / last : 0f;
    }

    /// <summary>
    /// Moves to the page (kept within the pages) and tells Lua when it is a new one.
    /// </summary>
    private void SetPage(int page)
    {
        page = Mathf.Clamp(page, 0, Mathf.Max(0, PageCount() - 1));
        if (page != m_nowIndex)
        {
            m_nowIndex = page;
            if (m_onPageChanged != null)
            {
                m_onPageChanged.call(page);
            }
        }
    }
}
