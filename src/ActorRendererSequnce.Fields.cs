using UnityEngine;

/// <summary>
/// The data half of ActorRendererSequnce: the mesh that shows the baked frames, the model's baked
/// clips and the frame being shown.
/// </summary>
public partial class ActorRendererSequnce
{
    /// <summary>
    /// The model resource whose baked clips SequnceRendererManager hands out; set before
    /// EnableSequnce.
    /// </summary>
    public int m_modelID;

    private MeshRenderer m_meshRenderer;
    private MeshFilter m_meshFliter;
    private float m_updateTime;
    private SequnceAnimation m_animation;
    private SequnceClip m_curAnimation;
    private int m_curIndex;
    private bool m_isPause;
}
