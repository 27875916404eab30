/*
 * Keeps the actor for animation events; BinOnePreFinished moves its controller straight to
 * BigOneLoop.
 */
using UnityEngine;

public partial class ActorAnimationController : MonoBehaviour
{
    public ActorAnimationController SetController(ActorBase actor)
    {
        m_actor = actor;
        return this;
    }

    public void BinOnePreFinished()
    {
        m_actor.GetController().ChangeStateImmediately(ActionState.BigOneLoop, true, string.Empty);
    }
}
