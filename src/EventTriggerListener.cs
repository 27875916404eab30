using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands a UI object's pointer events on to plain delegates that receive the object, so a button
/// is wired with one line: EventTriggerListener.Get(button).onClick = handler.
/// </summary>
public class EventTriggerListener : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;
    public VoidDelegate onDown;

    /// <summary>
    /// The object's listener, added on first use; later calls reuse it, so assigning a delegate
    /// replaces the previous one.
    /// </summary>
    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
        {
            onDown(gameObject);
        }
    }
}
