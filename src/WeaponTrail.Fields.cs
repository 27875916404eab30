using UnityEngine;

/// <summary>
/// The data half of WeaponTrail: the two points of the blade the trail runs between and the
/// distances at which a new trail point is taken (their squares are the defaults of the other
/// half).
/// </summary>
public partial class WeaponTrail
{
    [SerializeField]
    Transform _base;

    [SerializeField]
    Transform _tip;

    [SerializeField]
    float _minVertexDistance = 0.001f;

    [SerializeField]
    float _maxVertexDistance = 5f;
}
