using UnityEngine;

/// <summary>
/// The points whose visibility decides whether the renderers draw, the renderers, and their state.
/// </summary>
public partial class ObjectRenderControl : MonoBehaviour
{
    static Rect rect;
    public Transform[] mPoses;
    public MeshRenderer[] mRenders;
    bool isRendering;
}
