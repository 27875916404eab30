using FSG.MeshAnimator;

/// <summary>
/// The data half of ActorRendererMesh: the baked-mesh animator it plays its actions on.
/// </summary>
public partial class ActorRendererMesh
{
    public MeshAnimator m_meshAnimator;
    private bool m_isPause;
}
