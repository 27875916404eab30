using UnityEngine;

/// <summary>
/// The data half of UIFollowTarget: the world point the bar follows.
/// </summary>
public partial class UIFollowTarget
{
    public Transform target;
    public bool destroyWithTarget = true;
    private Transform mTrans;
}
