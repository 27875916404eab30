// Stand-in for SimpleLOD's LODSwitcher (Orbcreation): holds a mesh per LOD level and, while enabled, puts on the
// object's MeshFilter or SkinnedMeshRenderer the level that fits the object's size on the main camera's screen.
using UnityEngine;

public class LODSwitcher : MonoBehaviour
{
    /// <summary>The mesh of each level, level 0 being the full mesh.</summary>
    public Mesh[] lodMeshes;
    /// <summary>For each level from 1: below which share of the screen height the object uses it.</summary>
    public float[] lodScreenSizes;

    int m_lod;

    public Mesh GetMesh(int level)
    {
        if (lodMeshes != null && level >= 0 && level < lodMeshes.Length) return lodMeshes[level];
        return null;
    }

    public void SetLOD(int level)
    {
        Mesh mesh = GetMesh(level);
        if (mesh == null) return;
        m_lod = level;
        MeshFilter filter = GetComponent<MeshFilter>();
        if (filter != null) filter.sharedMesh = mesh;
        SkinnedMeshRenderer skin = GetComponent<SkinnedMeshRenderer>();
        if (skin != null) skin.sharedMesh = mesh;
    }

    void Update()
    {
        Camera cam = Camera.main;
        Renderer r = GetComponent<Renderer>();
        if (cam == null || r == null || lodScreenSizes == null) return;
        float distance = Vector3.Distance(cam.transform.position, r.bounds.center);
        float screen = 2f * distance * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
        float share = screen > 0f ? r.bounds.size.magnitude / screen : 1f;
        int level = 0;
        while (level < lodScreenSizes.Length && share < lodScreenSizes[level]) level++;
        if (level != m_lod) SetLOD(level);
    }
}
