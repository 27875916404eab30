using UnityEngine;

/// <summary>
/// The plane that shows the shadow, the object it follows and the texture the child camera draws.
/// </summary>
public partial class ShadowScript : MonoBehaviour
{
    GameObject plane;
    public Transform obj;
    RenderTexture mTex;
}
