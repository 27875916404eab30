/// <summary>
/// 拖动模型.
/// </summary>
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Passes pointer drag events to the EnhanceScrollView set through SetScrollView; until a view is
/// set, drags run only the base EventTrigger handling.
/// </summary>
public class UDragEnhanceView : EventTrigger
{
    private EnhanceScrollView enhanceScrollView;

    public void SetScrollView(EnhanceScrollView view)
    {
        enhanceScrollView = view;
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
        if (enhanceScrollView != null)
        {
            // delta is the pointer's movement in screen pixels since the previous drag event.
            enhanceScrollView.OnDragEnhanceViewMove(eventData.delta);
        }
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        if (enhanceScrollView != null)
        {
            enhanceScrollView.OnDragEnhanceViewEnd();
        }
    }
}
