using System;
using UnityEngine;

/// <summary>
/// What a prefab carries from its bake: each renderer's lightmap slot, the lightmaps themselves, the
/// fog and sky of the baked scene and the camera background, applied by Awake.
/// </summary>
public partial class PrefabLightmapDataTest : MonoBehaviour
{
    [Serializable]
    public struct RendererInfo
    {
        public Renderer renderer;
        public int lightmapIndex;
        public Vector4 lightmapOffsetScale;
    }

    [Serializable]
    public struct RendererSettingInfo
    {
        public Color m_fogColor;
        public FogMode m_fogMode;
        public float m_fogStart;
        public float m_fogEnd;
        public Color m_skyColor;
    }

    [Serializable]
    public struct CameraInfo
    {
        public Color m_backGroundColor;
    }

    [SerializeField]
    private RendererInfo[] m_RendererInfo;
    [SerializeField]
    private Texture2D[] m_Lightmaps;
    [SerializeField]
    private RendererSettingInfo m_RendererSettingInfo;
    [SerializeField]
    private CameraInfo m_CameraInfo;
}
