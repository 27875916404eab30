using UnityEngine;

public partial class UGUIClipParticle
{
    private Camera uiCamera;
    private RectTransform mRect;
    private Vector3[] corners = new Vector3[4];
    private Vector3[] viewPos = new Vector3[2];

    /// <summary>
    /// The panel's viewport rectangle as (xMin, xMax, yMin, yMax), set as the shaders' _ClipArea.
    /// </summary>
    private Vector4 clipArea;
}
