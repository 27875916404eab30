/*
 * Plays actions as baked mesh sequences. The first skinned mesh is swapped for a plain mesh
 * renderer, and Update writes one prebuilt mesh per 0.033 s step from the current SequnceClip.
 * PlayAction looks clips up by name in the model's animation, fetched from SequnceRendererManager,
 * and IsAction and IsEnd read the current clip and frame index. The swap happens in EnableSequnce
 * or in the first Update that has a clip; SetPause stops frame stepping.
 */
using UnityEngine;

public partial class ActorRendererSequnce : ActorRendererBase
{
    public ActorRendererSequnce() : base()
    {
    }

    public MeshRenderer MeshRenderer
    {
        get
        {
            return m_meshRenderer;
        }

    }

    public override void Awake()
    {
        base.Awake();
    }


    public void EnableSequnce()
    {
        m_isPause = false;
        BakeNewMesh();
    }

    void BakeNewMesh()
    {
        SkinnedMeshRenderer tmpSk = null;
        // Runs at most once: after the swap m_meshRenderer is set, and later calls return here.
        if (m_meshRenderer != null)
        {
            return;
        }

        foreach (var skin in transform.GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            tmpSk = skin;
            break;
        }

        // With an LOD switcher, the skin first takes the mesh its switcher returns for 1.
        if (tmpSk.GetComponent<LODSwitcher>() != null)
        {
            tmpSk.sharedMesh =tmpSk.GetComponent<LODSwitcher>().GetMesh(1);
        }
        // The new renderer goes on layer 8, shares the skin's material, and sits beside the skin
        // with the same local position and world rotation. Disabling the skin and the Animator
        // leaves only the baked frames visible.
        MeshRenderer meshRenderer = new GameObject().AddComponent<MeshRenderer>();
        meshRenderer.gameObject.layer = 8;
        MeshFilter meshFilter =  meshRenderer.gameObject.AddComponent<MeshFilter>();
        meshRenderer.material = tmpSk.material;

        meshRenderer.transform.SetParent(tmpSk.transform.parent);
        meshRenderer.transform.localScale = new Vector3(1,1,1);
        meshRenderer.transform.localPosition = tmpSk.transform.localPosition;
        meshRenderer.transform.rotation = tmpSk.transform.rotation;

        m_meshRenderer = meshRenderer;
        m_meshFliter = meshFilter;

        tmpSk.enabled = false;
        m_animator.enabled = false;
    }

    public override void Update()
    {
        if (m_isPause)
        {
            return;
        }
        m_updateTime += Time.deltaTime;
        if (m_curAnimation != null)
        {
            if (m_meshRenderer == null)
            {
                BakeNewMesh();
            }

            // Elapsed time is spent in 0.033 s steps: with 0.1 s banked, three frames advance and
            // about 0.001 s carries over. The frames shown run from index 0 to Count-2 before a
            // looping clip wraps; a non-looping clip is then dropped.
            while (m_updateTime > 0.033f && m_curAnimation != null)
            {
                m_meshFliter.mesh = m_curAnimation.Animations[m_curIndex];
                m_curIndex++;
                if (m_curIndex >= m_curAnimation.Animations.Count - 1)
                {
                    if (m_curAnimation.IsLoop)
                    {
                        m_curIndex = 0;
                    }
                    else
                    {
                        m_curIndex = 0;
                        m_curAnimation = null;
                    }
                }
                m_updateTime -= 0.033f;
            }
        }
        else
        {
            // With nothing playing, elapsed time is discarded, so a new clip starts without
            // catching up.
            m_updateTime = 0f;
        }
    }

    protected override void PlayAction(string actionName)
    {
        // On the first play an unknown name is reported as on later plays. With m_modelID at 0
        // nothing plays.
        if (m_animation == null)
        {
            if (m_modelID != 0)
            {
                m_animation = SequnceRendererManager.GetInstance().GetSequneAnimation(m_modelID);
                if (m_animation.SequnceAnimationDic.ContainsKey(actionName))
                {
                    m_curIndex = 0;
                    m_curAnimation = m_animation.SequnceAnimationDic[actionName];
                }
                else
                {
                    if (GlobalValue.IsDebug) GlobalValue.DebugError(transform.name + " SequnceAnimator Doesn't Contain any animation Named " + actionName);
                }
            }

        }
        else
        {
            if (m_animation.SequnceAnimationDic.ContainsKey(actionName))
            {
                SequnceClip sequnceClip = m_animation.SequnceAnimationDic[actionName];
                if (m_curAnimation != null && sequnceClip.AnimationName == m_curAnimation.AnimationName)
                { //当前序列帧播同名动作不重新播放
                    return;
                }

                m_curIndex = 0;
                m_curAnimation = sequnceClip;
            }
            else
            {
                if (GlobalValue.IsDebug) GlobalValue.DebugError(transform.name + " SequnceAnimator Doesn't Contain any animation Named " + actionName);
            }
        }
    }

    public void SetPause(bool isPause)
    {
        m_isPause = isPause;
    }

    public override bool IsAction(string actionName)
    {
        if (m_curAnimation == null)
        {
            return false;
        }
        else
        {
            return m_curAnimation.AnimationName == actionName;
        }
    }

    public override bool IsEnd(string actionName)
    {
        if (m_curAnimation == null)
        {
            return true;
        }
        else
        {
            // Without a clip this reports ended; otherwise only the last frame index counts as the
            // end.
            return m_curAnimation.Animations.Count - 1 == m_curIndex;
        }
    }
}
