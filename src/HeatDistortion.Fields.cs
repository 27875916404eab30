using UnityEngine;

/// <summary>
/// The data half of HeatDistortion: the distortion strength and whether it is held or fading.
/// </summary>
internal partial class HeatDistortion
{
    private float heatForce;
    public bool isDistortion;
    private Material distortionMaterial;
}
