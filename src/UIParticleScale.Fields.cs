using UnityEngine;

public partial class UIParticleScale
{
    /// <summary>
    /// The scale the effect was made at, taken in Awake.
    /// </summary>
    private Vector3 beginScale;
}
