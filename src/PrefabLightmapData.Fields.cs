using UnityEngine;

/// <summary>
/// The lightmap slot and scale/offset saved from the bake, put back on enable when asked.
/// </summary>
public partial class PrefabLightmapData : MonoBehaviour
{
    public bool AutoLoadOnEnable;
    [SerializeField]
    int _lightmapIndex;
    [SerializeField]
    Vector4 _lightmapOffsetScale;
}
