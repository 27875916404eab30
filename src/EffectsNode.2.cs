/*
 * Each live node registers its transform under EffName and unregisters on destroy; a duplicate
 * name throws.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class EffectsNode : MonoBehaviour
{
    public static Dictionary<string,Transform> ShowEffects=new Dictionary<string, Transform>();
    void Awake()
    {
        ShowEffects.Add(EffName,transform);
    }
    private void OnDestroy()
    {
        ShowEffects.Remove(EffName);
    }
}
