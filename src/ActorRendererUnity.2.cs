/*
 * Drives actions through a Unity Animator. PlayAction pushes names onto a stack and Update plays
 * only the most recent one, while queued names wait until the current state's normalized time
 * reaches 1. The remaining members read clip lengths, state lengths and state names from the
 * Animator, or set its speed for pause, resume and ActionSpeed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class ActorRendererUnity : ActorRendererBase
{
    public ActorRendererUnity()
    {
        m_actionNameStack = new Stack<string>();
    }

    public override void Update()
    {
        base.Update();

        if (m_animator != null)
        {
            // Only the last name pushed since the previous frame plays; the rest of the stack and
            // any queued names are discarded. Lord battles switch at once, while other battles
            // blend over 0.1 s.
            if (m_actionNameStack.Count > 0)
            {
                if (GlobalValue.BattleType == GameEnum.BattleType.LordBattle)
                {
                    m_animator.Play(m_actionNameStack.Pop());
                }
                else
                {
                    m_animator.CrossFade(m_actionNameStack.Pop(), 0.1f);
                }
                m_actionNameStack.Clear();
                m_actionNameQueue.Clear();

            }

            if (m_actionNameQueue.Count > 0)
            {
                // A queued name starts only after the current state has played through once.
                if (m_animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
                {
                    m_animator.Play(m_actionNameQueue.Dequeue());
                }
            }
        }
    }

    protected override void PlayAction(string actionName)
    {
        base.PlayAction(actionName);
        try
        {
            if (m_animator != null)
            {
                m_actionNameStack.Push(actionName);
                
                if(actionName == ACTION_NAME_STAND || actionName == "Move")
                {
                    // Stand and Move restore normal speed unless the Animator is paused at 0, so a
                    // slowed action does not carry over.
                    m_animator.speed = m_animator.speed == 0 ? 0 : 1;
                }
            }

        }
        catch (System.Exception e)
        {
            GlobalValue.DebugWarning(gameObject.name + " " + actionName + " " + e);
        }
    }

    public override void PlayActorByQueue(string actionName)
    {
        base.PlayActorByQueue(actionName);

        m_actionNameStack.Clear();
        m_actionNameQueue.Clear();
        // From Stand, the new action plays on the next Update; from any other action, it waits for
        // that action to finish.
        if (IsAction(ACTION_NAME_STAND))
        {
            m_actionNameStack.Push(actionName);
        }
        else
        {
            m_actionNameQueue.Enqueue(actionName);
        }
    }

    public override void Pause()
    {
        base.Pause();
        if (m_animator != null)
        {
            m_animator.speed = 0;
        }
    }

    public override void Resume()
    {
        base.Resume();
        if (m_animator != null)
        {
            m_animator.speed = 1;
        }
    }

    public bool ContainsAction(string name)
    {
        foreach (var clip in m_animator.runtimeAnimatorController.animationClips)
        {
            // Name matching ignores case.
            if (clip.name.ToUpper() == name.ToUpper())
            {
                return true;
            }
        }
        return false;
    }

    public float GetLength(string name)
    {
        // Clip lengths are cached on the first call. A duplicate clip name keeps its first length,
        // and an unknown name gives 0.
        if (m_clipLength == null)
        {
            m_clipLength = new Dictionary<string, float>();
            foreach (var clip in m_animator.runtimeAnimatorController.animationClips)
            {
                if (m_clipLength.ContainsKey(clip.name))
                {
                    continue;
                }
                m_clipLength.Add(clip.name, clip.length);
            }
        }

        if (m_clipLength.ContainsKey(name))
        {
            return m_clipLength[name];
        }
        return 0.0f;
    }

    public float GetStateLength()
    {
        AnimatorStateInfo info = m_animator.GetCurrentAnimatorStateInfo(0);
        // Length is scaled by state speed: a 2 s clip at speed 2 lasts 1 s.
        return info.length / m_animator.GetCurrentAnimatorStateInfo(0).speed;
    }

    public float GetNextStateLength()
    {
        AnimatorStateInfo info = m_animator.GetNextAnimatorStateInfo(0);
        return info.length / m_animator.GetNextAnimatorStateInfo(0).speed;
    }

    public void ActionSpeed(float speed = 1.0f)
    {
        if (m_animator != null)
        {
            m_animator.speed = speed;
        }
    }

    public float GetSpeed(string name)
    {
        return 0.0f;
    }

    public override bool IsAction(string actionName)
    {
        if (m_animator == null)
            return false;
        return m_animator.GetCurrentAnimatorStateInfo(0).IsName(actionName);
    }

    public override bool IsEnd(string actionName)
    {
        // An action that is not the current state counts as ended.
        if (!IsAction(actionName))
        {
            return true;
        }

        return m_animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f;
    }
}
