using UnityEngine;

public partial class ScaleRatio
{
    private Transform m_tranform;

    /// <summary>
    /// The width a 16:9 screen of this height would have, and how much wider the real screen is.
    /// </summary>
    private float baseRatio;
    private float percentScale;
}
