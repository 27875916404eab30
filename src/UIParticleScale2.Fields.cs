/*
 * Holds the one Vector3 the rest of UIParticleScale2 keeps as its scale.
 */
using UnityEngine;

public partial class UIParticleScale2
{
    private Vector3 scale;
}
