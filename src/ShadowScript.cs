/*
 * Renders a child camera into a 256×256 render texture with no depth buffer and shows it on the
 * child "Plane", reapplying the texture to the plane's material every frame.
 */
using UnityEngine;

[SLua.CustomLuaClassAttribute]
public partial class ShadowScript : MonoBehaviour
{
    static int RenderTextureSize = 256;

    // Use this for initialization
    void Start()
    {
        plane = transform.Find("Plane").gameObject;
        Camera cam = transform.Find("Camera").GetComponent<Camera>();
        if (!obj)
        {
            // With no object assigned, the parent is used.
            obj = transform.parent;
        }
        mTex = new RenderTexture(RenderTextureSize, RenderTextureSize, 0);
        // The name is only a label from 0 to 99, so two textures may share it.
        mTex.name = Random.Range(0, 100).ToString();
        cam.targetTexture = mTex;
    }

    // Update is called once per frame
    void Update()
    {
        plane.GetComponent<Renderer>().material.mainTexture = mTex;
    }
}
