/*
 * Passes drag events from this object's ScrollRect on to another ScrollRect and to that object's
 * drag-handling components. When a drag begins, it enables only the ScrollRect whose scroll axis
 * matches the drag direction. SetBottmScrollRect must be called before any drag, because it sets
 * anotherScrollRect and builds the receiver list that every handler uses. OnEndDrag turns both
 * ScrollRects back on, so the next drag starts with both enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class NestedScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    private ScrollRect anotherScrollRect;
    private ScrollRect thisScrollRect;
    private bool thisIsUpAndDown = true;
    private List<MonoBehaviour> m_eventRecievers;

    private void Awake()
    {
        thisScrollRect = GetComponent<ScrollRect>();
        // A ScrollRect that scrolls vertically is treated as the up-and-down one; the other
        // ScrollRect is assumed to take the opposite axis.
        thisIsUpAndDown = thisScrollRect.vertical;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.Log("OnBeginDrag");
        anotherScrollRect.OnBeginDrag(eventData);
        DispatchOnBegin(eventData);

        // Vector2.Angle gives 0 to 180 degrees between the drag delta and up. For example, a delta
        // of (5,1) gives about 79 degrees, so the drag counts as left or right.
        var isLeftOrRight = Vector2.Angle(eventData.delta, Vector2.up);


        // For a sideways drag, the horizontal ScrollRect stays enabled and the vertical one is
        // disabled. Any other angle, such as 10 or 170 degrees, does the reverse.
        if (isLeftOrRight > 45 && isLeftOrRight < 135)
        {
            thisScrollRect.enabled = !thisIsUpAndDown;
            anotherScrollRect.enabled = thisIsUpAndDown;
        }
        else
        {
            anotherScrollRect.enabled = !thisIsUpAndDown;
            thisScrollRect.enabled = thisIsUpAndDown;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        anotherScrollRect.OnDrag(eventData);
        DispatchOnDrag(eventData);
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        Debug.Log("OnEndDrag");

        anotherScrollRect.OnEndDrag(eventData);
        DispatchOnEnd(eventData);
        // Both ScrollRects are re-enabled so the direction choice lasts for one drag only.
        anotherScrollRect.enabled = true;
        thisScrollRect.enabled = true;

    }

    public void SetBottmScrollRect(ScrollRect sc)
    {
        anotherScrollRect = sc;

        // The list is rebuilt on every call, so receivers from an earlier ScrollRect are dropped.
        m_eventRecievers = new List<MonoBehaviour>();
        var allComponent = anotherScrollRect.GetComponents<MonoBehaviour>();
        foreach (var c in allComponent)
        {
            // Only components that implement all three handler interfaces are kept, which lets
            // each Dispatch loop cast every element to its own interface.
            if(c is IBeginDragHandler && c is IEndDragHandler && c is IDragHandler)
            {
                m_eventRecievers.Add(c);
            }
        }
    }

    public void DispatchOnBegin(PointerEventData eventData)
    {
        foreach(IBeginDragHandler c in m_eventRecievers)
        {
            c.OnBeginDrag(eventData);
        }
    }
    public void DispatchOnEnd(PointerEventData eventData)
    {
        foreach (IEndDragHandler c in m_eventRecievers)
        {
            c.OnEndDrag(eventData);
        }
    }

    public void DispatchOnDrag(PointerEventData eventData)
    {
        foreach (IDragHandler c in m_eventRecievers)
        {
            c.OnDrag(eventData);
        }
    }
}
