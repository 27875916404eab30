using UnityEngine;

/// <summary>
/// 无listener
/// </summary>
public class BLNone : BuffListener
{
    /// <summary>
    /// Listens for nothing, so there is nothing to unregister.
    /// </summary>
    public override void End()
    {

    }
}
