using UnityEngine;

/// <summary>
/// The data half of RenderQueueSetting: the queue set on the prefab and the materials it is
/// applied to.
/// </summary>
public partial class RenderQueueSetting
{
    public bool m_isUpdate;
    public bool m_isShared;
    public int m_renderQueue;
    private Material m_material;
    private Material m_trailMaterial;
}
