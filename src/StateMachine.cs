/// <summary>
/// Keeps an int state and the one it replaced, both 0 until the first change; ChangeState ignores a
/// repeat of the current value, so repeating it never overwrites the previous state.
/// </summary>
public class StateMachine
{
    private int m_state;
    private int m_lastState;

    /// <summary>
    /// 设置当前状态
    /// </summary>
    /// <param name="state"></param>
    public virtual void ChangeState(int state)
    {
        if (!IsEqualCurrentState(state))
        {
            m_lastState = m_state;
            m_state = state;
        }
    }

    public bool IsEqualCurrentState(int state)
    {
        return state == m_state;
    }

    public int GetCurrentState()
    {
        return m_state;
    }

    public int GetLastState()
    {
        return m_lastState;
    }
}
