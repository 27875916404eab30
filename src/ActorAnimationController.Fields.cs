/// <summary>
/// The data half of ActorAnimationController: the actor whose state its animation events change.
/// </summary>
public partial class ActorAnimationController
{
    private ActorBase m_actor;
}
