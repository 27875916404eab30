using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One baked animation clip: a mesh per frame, shown one after another by ActorRendererSequnce.
/// </summary>
public class SequnceClip
{
    public string AnimationName;
    public List<Mesh> Animations = new List<Mesh>();
    public bool IsLoop;
}

/// <summary>
/// A model's baked clips by action name.
/// </summary>
public class SequnceAnimation
{
    public Dictionary<string, SequnceClip> SequnceAnimationDic = new Dictionary<string, SequnceClip>();
}

/// <summary>
/// Bakes a model's skinned animation into frame meshes once per model, so that a legion of the same
/// soldiers plays mesh sequences instead of running an Animator each.
/// </summary>
public class SequnceRendererManager
{
    // The frame step ActorRendererSequnce plays at.
    public const float FRAME_TIME = 0.033f;

    private static SequnceRendererManager s_instance;

    private Dictionary<int, SequnceAnimation> m_animationDic = new Dictionary<int, SequnceAnimation>();

    public static SequnceRendererManager GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new SequnceRendererManager();
        }
        return s_instance;
    }

    /// <summary>
    /// The model's baked clips; the first request bakes them, later ones share them.
    /// </summary>
    public SequnceAnimation GetSequneAnimation(int modelId)
    {
        SequnceAnimation animation;
        if (!m_animationDic.TryGetValue(modelId, out animation))
        {
            animation = Bake(modelId);
            m_animationDic.Add(modelId, animation);
        }
        return animation;
    }

    /// <summary>
    /// Samples every clip of a pooled copy of the model at each frame step and bakes the skinned
    /// mesh; the copy goes back to the pool afterwards.
    /// </summary>
    private SequnceAnimation Bake(int modelId)
    {
        SequnceAnimation animation = new SequnceAnimation();
        GameObject model = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(modelId);
        Animator animator = model.GetComponentInChildren<Animator>();
        SkinnedMeshRenderer skin = model.GetComponentInChildren<SkinnedMeshRenderer>();
        if (animator != null && skin != null)
        {
            foreach (AnimationClip clip in animator.runtimeAnimatorController.animationClips)
            {
                SequnceClip sequnceClip = new SequnceClip();
                sequnceClip.AnimationName = clip.name;
                sequnceClip.IsLoop = clip.isLooping;
                for (float time = 0; time <= clip.length; time += FRAME_TIME)
                {
                    clip.SampleAnimation(animator.gameObject, time);
                    Mesh mesh = new Mesh();
                    skin.BakeMesh(mesh);
                    sequnceClip.Animations.Add(mesh);
                }
                animation.SequnceAnimationDic[clip.name] = sequnceClip;
            }
        }
        ResourcePoolManager.GetInstance().DespawnResource(model.transform);
        return animation;
    }
}
