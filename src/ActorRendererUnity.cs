/*
 * Drives a Unity Animator for an actor by collecting play requests and applying them once per
 * Update. PlayAction and PlayActorByQueue either push a name onto a stack for immediate playback
 * or add it to the base queue for playback after the current state finishes. Update plays the
 * newest stacked name and discards the rest. Pause, Resume and ActionSpeed set the animator speed,
 * and the query methods read layer 0 state and clip data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActorRendererUnity : ActorRendererBase
{
    /// <summary>
    /// Clip name to length in seconds, built on demand by GetLength from the controller's clips.
    /// </summary>
    Dictionary<string, float> m_clipLength;
    /// <summary>
    /// Pending immediate-play requests; only the most recent entry is played, and the rest are
    /// dropped in Update.
    /// </summary>
    Stack<string> m_actionNameStack = new Stack<string>();

    public override void Update()
    {
        base.Update();

        if (m_animator != null)
        {
            // Stacked requests take precedence: the newest is played and both the stack and the
            // queue are emptied, so a direct request cancels any queued actions.
            if (m_actionNameStack.Count > 0)
            {
                // Lord battles switch states instantly; other battles cross-fade over a normalized
                // duration of 0.1.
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
                // A queued name starts only after the current layer 0 state has completed at least
                // one full pass (normalizedTime 1), and one name is dequeued on each such frame.
                if (m_animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                {
                    m_animator.Play(m_actionNameQueue.Dequeue());
                }
            }
        }
    }

    /// <summary>
    /// Records the request for the next Update rather than playing it here; any exception is logged
    /// as a warning with the object and action names and is not rethrown.
    /// </summary>
    protected override void PlayAction(string actionName)
    {
        base.PlayAction(actionName);

        try
        {
            if (m_animator != null)
            {
                m_actionNameStack.Push(actionName);

                if (actionName == ACTION_NAME_STAND || actionName == "Move")
                {
                    // Stand and Move put a changed speed back to 1 but keep a speed of 0, so a
                    // paused actor stays paused.
                    m_animator.speed = m_animator.speed == 0 ? 0 : 1;
                }
            }
        }
        catch (Exception e)
        {
            GlobalValue.DebugWarning(gameObject.name + " " + actionName + " " + e);
        }
    }

    /// <summary>
    /// Replaces all pending requests with this one: if the actor is standing it plays on the next
    /// Update, otherwise it waits until the current state completes.
    /// </summary>
    public override void PlayActorByQueue(string actionName)
    {
        base.PlayActorByQueue(actionName);
        m_actionNameStack.Clear();
        m_actionNameQueue.Clear();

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
    //是否包含动作
    public bool ContainsAction(string name)
    {
        // Case-insensitive match against the controller's clip names, so "attack" matches a clip
        // named "Attack".
        foreach (var item in m_animator.runtimeAnimatorController.animationClips)
        {
            if (item.name.ToUpper() == name.ToUpper())
            {
                return true;
            }
        }
        return false;
    }

    //获取动作时长
    public float GetLength(string name)
    {
        // Built once on the first call, and where clips share a name the first one's length is
        // kept. Lookup is case-sensitive, unlike ContainsAction, and an unknown name returns 0.
        if (m_clipLength == null)
        {
            m_clipLength = new Dictionary<string, float>();
            foreach (var item in m_animator.runtimeAnimatorController.animationClips)
            {
                if (m_clipLength.ContainsKey(item.name))
                {
                    continue;
                }

                m_clipLength.Add(item.name, item.length);
            }
        }

        if (m_clipLength.ContainsKey(name))
        {
            return m_clipLength[name];
        }
        return 0;
    }

    public float GetStateLength()
    {
        AnimatorStateInfo animatorStateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
        // Real playing time in seconds, found by dividing clip length by state speed: length 2 at
        // speed 0.5 gives 4.
        return animatorStateInfo.length / m_animator.GetCurrentAnimatorStateInfo(0).speed;
    }

    public float GetNextStateLength()
    {
        AnimatorStateInfo animatorStateInfo = m_animator.GetNextAnimatorStateInfo(0);
        // Same calculation as GetStateLength, applied to the state being transitioned into.
        return animatorStateInfo.length / m_animator.GetNextAnimatorStateInfo(0).speed;
    }

    public void ActionSpeed(float speed = 1f)
    {
        if (m_animator != null)
            m_animator.speed = speed;
    }

    public float GetSpeed(string name)
    {
        return 0;
    }

    public override bool IsAction(string actionName)
    {
        if (m_animator == null)
        {
            return false;
        }
        return m_animator.GetCurrentAnimatorStateInfo(0).IsName(actionName);
    }

    public override bool IsEnd(string actionName)
    {
        // A state that is not current counts as ended, so this is true both before the action
        // starts and after it has been left.
        if (IsAction(actionName) == false)
        {
            return true;
        }
        return m_animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1;
    }
}
