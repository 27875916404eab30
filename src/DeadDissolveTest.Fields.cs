using UnityEngine;

/// <summary>
/// The data half of DeadDissolveTest: the dissolving material and its progress, from 1 (whole)
/// down to -1 (gone).
/// </summary>
public partial class DeadDissolveTest
{
    private Material mat;
    private Texture dissolveTex;
    private float dissolveValue = 1f;
}
