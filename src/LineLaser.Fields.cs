using UnityEngine;

/// <summary>
/// The data half of LineLaser: the line it stretches and the actor it traces, if any.
/// </summary>
public partial class LineLaser
{
    private LineRenderer m_line;
    private ActorBase m_traceTarget;
}
