/*
 * List of EventTrigger.Entry exposed to Lua; get takes a 1-based index as Lua does, so get(1) is
 * the first entry, while RemoveAt stays 0-based.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
public class EntryList : List<EventTrigger.Entry>
{
    public void Add(EventTrigger.Entry entry)
    {
        base.Add(entry);
    }
    public void RemoveAt(int index)
    {
        base.RemoveAt(index);
    }
    public int Count
    {
        get
        {
            return base.Count;
        }
    }
    public EventTrigger.Entry get(int index)
    {
        return base[index - 1];
    }

}
