/*
 * Registers each instance's transform under its EffName in a shared static table and removes it
 * when the object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using SLua;

public class EffectsNode : MonoBehaviour
{
    public static Dictionary<string, Transform> ShowEffects = new Dictionary<string, Transform>();

    public string EffName;

    // Use this for initialization
    void Awake()
    {
        ShowEffects.Add(EffName, this.transform);
    }

    void OnDestroy()
    {
        ShowEffects.Remove(EffName);
    }

}
