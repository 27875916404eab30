/*
 * Renders the actor through m_meshAnimator: playing sets its named state, pausing sets its speed
 * to 0, and IsAction and IsEnd always report false.
 */
using UnityEngine;

public partial class ActorRendererMesh : ActorRendererBase
{
    public ActorRendererMesh()
    { }

    public override void Awake()
    {
        base.Awake();
    }

    public override void Update()
    {
        base.Update();
    }

    protected override void PlayAction(string actionName)
    {
        // Unlike the base method, this override does not clear the action queue.
        if(m_meshAnimator != null)
        {
            m_meshAnimator.Play(actionName);
        }
    }

    public override void Pause()
    {
        m_isPause = true;
        m_meshAnimator.speed = m_isPause ? 0 : 1;
    }

    public override void Resume()
    {
        m_isPause = false;
        m_meshAnimator.speed = 1;
    }

    public override bool IsAction(string actionName)
    {
        return false;
    }

    public override bool IsEnd(string actionName)
    {
        return false;
    }
}
