/*
 * Drives one fight actor's animation state, position, facing, pause and health-bar display in one
 * of two modes chosen by GlobalValue.ReportType. OnRuntime works on the ActorRendererBase's Unity
 * transform through DOTween tweeners. OnCalculate works on the nested MyTransform, which moves
 * itself when UpdateServerLogic is called each tick and records move start and end events in the
 * fight data serializer. State requests normally pass through ChangeState, whose transition rules
 * live in CheckState, before the StateMachine and renderer animation are updated. Pausing combines
 * a counter with three flags, and CheckPauseActorRenderer must run after a change so animation and
 * movement follow them. In OnCalculate mode Init must run first, because it creates MyTransform.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class ActorRendererController
{
    /// <summary>
    /// Set to null by Destroy, so the helpers that check for a renderer before using it become
    /// no-ops afterwards.
    /// </summary>
    private ActorRendererBase m_actorRenderer;
    /// <summary>
    /// Passed on when the HUD text is created in SetHUDTexts.
    /// </summary>
    private bool m_isAttacker;

    //保存状态机
    private StateMachine m_stateMachine = new StateMachine();

    /// <summary>
    /// Saved by LeftScene and restored by EnterScene.
    /// </summary>
    private Vector3 m_leftSceneLocalPosition;

    protected bool m_isDestroy = false;//是否销毁

    private bool m_isInFight;//是否在战斗场景 

    /// <summary>
    /// Pause increments it, Resume decrements it but never below zero, and ResumeAll and Init reset
    /// it.
    /// </summary>
    private int m_pauseCount = 0;//暂停播放的计数

    /// <summary>
    /// Setting this through SetIsBlackPause re-applies the pause state at once, pausing both
    /// animation and movement.
    /// </summary>
    private bool m_isBlackPause = false; // 黑屏暂停
    /// <summary>
    /// Not read by CheckPauseActorRenderer; it only matters through IsSkillPause.
    /// </summary>
    private bool m_isSkillPause = false; // 技能暂停
    /// <summary>
    /// SetIsControllPause does not re-apply pausing, so a change takes effect at the next
    /// CheckPauseActorRenderer call.
    /// </summary>
    private bool m_isControllPause = false; // 摇杆暂停

    /// <summary>
    /// OnRuntime only; at most one move tween exists at a time, and the reference is cleared
    /// whenever it is killed or completes.
    /// </summary>
    protected Tweener m_moveTweener;//移动的tweener
    /// <summary>
    /// Cleared by its own completion callback, or killed by Destroy.
    /// </summary>
    private Tweener m_rotateTweener;//旋转的tweener
    private int m_direction;//方向

    /// <summary>
    /// Reset to 0 each time CheckState accepts a Hurt request.
    /// </summary>
    private float m_hurtTime = 0;//受伤的时间
    /// <summary>
    /// Set while a beat-back move runs and cleared by that move's arrival callback.
    /// </summary>
    private bool m_isBeatBacking = false;//是否是击退中

    /// <summary>
    /// Created only by Init in OnCalculate mode and stays null in OnRuntime mode.
    /// </summary>
    public MyTransform m_actorTransform;
    /// <summary>
    /// Used by MyTransform, the PVP check in MoveByTime and IsSkillPause in OnCalculate mode.
    /// </summary>
    private ActorBase m_actor;

    public bool IsDestroy
    {
        get { return m_isDestroy; }
    }

    /// <summary>
    /// Only stores its arguments; Init and, in OnCalculate mode, BindActorInServer must still run
    /// before use.
    /// </summary>
    public ActorRendererController(ActorRendererBase actorRenderer, bool isAttacker)
    {
        m_actorRenderer = actorRenderer;
        m_isAttacker = isAttacker;
    }

    public void BindActorInServer(ActorBase actor)
    {
        m_actor = actor;
    }

    /// <summary>
    /// In OnCalculate mode m_actor must already be bound, because the new MyTransform keeps it for
    /// recording moves.
    /// </summary>
    public void Init()
    {
		//默认角色死亡之后不马上销毁
        m_isDestroy = false;

        m_isInFight = true;

        // Only the counter is reset here; the three pause flags keep whatever values they had.
        m_pauseCount = 0;
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle)
            {
                SetHUDTexts();
            }
        }
        else if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            m_actorTransform = new MyTransform(m_actor);
            m_actorTransform.position = Vector3.zero;
            m_actorTransform.rotation = Vector3.zero;
        }

    }

    public void UpdateServerLogic(float deltaTime)
    {
        // Null in OnRuntime mode, so this is a no-op there.
        if (null != m_actorTransform)
        {
            m_actorTransform.Update(deltaTime);
        }
    }

    public bool ChangeState(ActionState state, bool isChangeAction = true, string actionName = "")
    {
        if (m_isDestroy)
        {
            return false;
        }
        // Rejected or accepted by the transition rules; the return value tells the caller whether
        // the state changed.
        return CheckState(state, isChangeAction, actionName);
    }

    /// <summary>
    /// Returns true in OnRuntime mode only when a tween was actually killed; in OnCalculate mode it
    /// always returns true.
    /// </summary>
    public bool StopMove()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            if (null != m_moveTweener)
            {
                // Killing without completing means MoveArrive does not run, so the state is not
                // switched to Stand.
                m_moveTweener.Kill(false);
                m_moveTweener = null;
                return true;
            }
        }
        else
        {
            // Records a MoveEndInfo at the current position only if a move was in progress.
            m_actorTransform.StopMove();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Skips the CheckState rules entirely, so it can leave Dead or re-enter the current state.
    /// </summary>
    public void ChangeStateImmediately(ActionState state, bool isChangeAction = true, string actionName = "")
    {
        if (m_isDestroy)
        {
            return;
        }

        ChangeStateMachine(state);
        ChangeAction(state, isChangeAction, actionName);
    }

    public void ChangeActionSpeed(ActionState state)
    {
        if (m_isDestroy)
        {
            return;
        }
    }

    private void ChangeAction(ActionState state, bool isChangeAction = true, string actionName = "")
    {
        // The calculation mode keeps the state machine but plays no animation.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            return;
        }

        if (isChangeAction)
        {
            // An empty name plays the clip mapped to the state; any other name plays that clip
            // directly.
            if (string.Empty.Equals(actionName))
            {
                m_actorRenderer.PlayAction(state);
            }
            else
            {
                m_actorRenderer.PlayActionImmediately(actionName);
            }
        }
        // Re-applied so a newly started animation stays paused while the actor is paused.
        CheckPauseActorRenderer();
    }

    //转换到另外一个状态
    public void ChangeStateMachine(ActionState state)
    {
        //转换状态机
        m_stateMachine.ChangeState((int) state);
    }

    public bool IsRight()
    {
        return GetDirection() == 2;
    }

    /// <summary>
    /// Rules: Dead cannot be left from here; Move only from Stand; any skill from Stand or Move;
    /// Stand is refused while in Hurt, Appear or Stand; Hurt and every other state are always
    /// accepted. For example, from Move a Skill2 request is accepted, but from Skill2 a Move
    /// request returns false and changes nothing.
    /// </summary>
    private bool CheckState(ActionState state, bool isChangeAction, string actionName = "")
    {
        bool isChange = false;
        if (IsEqualCurrentState(ActionState.Dead))
        {
            return false;
        }
        switch (state)
        {
            case ActionState.Move:

                if (IsEqualCurrentState(ActionState.Stand))
                {
                    isChange = true;
                }
                break;

            case ActionState.Skill0:
            case ActionState.Skill1:
            case ActionState.Skill2:
            case ActionState.Skill3:
            case ActionState.Skill4:
                if (IsEqualCurrentState(ActionState.Stand) || IsEqualCurrentState(ActionState.Move))
                {
                    isChange = true;
                }
                break;
            case ActionState.Stand:
                if (!IsEqualCurrentState(ActionState.Hurt) && !IsEqualCurrentState(ActionState.Appear) &&
                    !IsEqualCurrentState(ActionState.Stand))
                {
                    isChange = true;
                }
                break;

            case ActionState.Hurt:
                isChange = true;
                m_hurtTime = 0;

                break;
            default:
                isChange = true;
                break;
        }

        if (isChange)
        {
            ChangeStateMachine(state);
            ChangeAction(state, isChangeAction, actionName);
        }

        return isChange;
    }

    public ActorRendererBase GetActorRenderer()
    {
        return m_actorRenderer;
    }

    public bool IsUsingSkillState()
    {
        // BigOneLoop and BigOnePre count as skill states too, so MoveArrive and pawn moves will
        // not force Stand during them.
        return IsEqualCurrentState(ActionState.Skill0) || IsEqualCurrentState(ActionState.Skill1) || IsEqualCurrentState(ActionState.Skill2) || IsEqualCurrentState(ActionState.Skill3) || IsEqualCurrentState(ActionState.Skill4) || IsEqualCurrentState(ActionState.BigOneLoop) || IsEqualCurrentState(ActionState.BigOnePre);
    }

    public ActionState GetCurrentState()
    {
        return (ActionState) m_stateMachine.GetCurrentState();
    }
    //最近的一个状态
    public ActionState GetLastState()
    {
        return (ActionState) m_stateMachine.GetLastState();
    }

    public bool IsEqualCurrentState(ActionState state)
    {
        return state == GetCurrentState();
    }

    public bool IsEqualLastState(ActionState state)
    {
        return state == GetLastState();
    }

    public bool IsCurrentStateEnd(ActionState state)
    {
        // The renderer decides whether the animation for the given state has finished.
        return m_actorRenderer.IsEnd(state);
    }

    //给玩家移动用的移动，加了朝向一步
    public bool MoveAndFaceToPosByTime(bool isAttacker, Vector3 pos, float time)
    {
        bool isMoving = false;
        // A zero or negative time neither turns nor moves the actor and returns false.
        if (time > 0)
        {
            FaceToPosition(pos);
            MoveByTime(pos, time);
            isMoving = true;
        }
        return isMoving;
    }

    //朝向一个方向
    public void FaceToPosition(Vector3 worldPosition)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            // The target's height is replaced with 0 before turning.
            m_actorRenderer.transform.LookAt(new Vector3(worldPosition.x, 0, worldPosition.z));
        }
        else
        {
            // In OnCalculate mode MyTransform.LookAt only returns the rotation, which is stored here.
            m_actorTransform.rotation = m_actorTransform.LookAt(new Vector3(worldPosition.x, 0, worldPosition.z));
        }
    }

    public void TweenFaceToPosition(Vector3 worldPosition)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            if (m_rotateTweener != null)
            {
                // An existing turn is retargeted to the new point before the angle check below.
                m_rotateTweener.ChangeEndValue(worldPosition, true);
            }
            // Turns smaller than half a degree are skipped, leaving any running tween as it is.
            if (Vector3.Angle(m_actorRenderer.transform.forward, worldPosition - m_actorRenderer.transform.position) < 0.5)
            {
                return;
            }
            // A 0.1-second turn toward the target with its height replaced by 0.
            m_rotateTweener = m_actorRenderer.transform.DOLookAt(new Vector3(worldPosition.x, 0, worldPosition.z), 0.1f);
            m_rotateTweener.OnComplete(() =>
            {
                m_rotateTweener.Kill(false);
                m_rotateTweener = null;
            });
        }
        else
        {
            m_actorTransform.rotation = m_actorTransform.LookAt(new Vector3(worldPosition.x, 0, worldPosition.z));
        }
    }

    //设置方向
    public void SetDirection(int direction)
    {
        m_direction = direction;
        // The renderer only receives whether the direction value equals 3.
        GetActorRenderer().SetDirection(m_direction == 3);
    }

    //获得方向
    public int GetDirection()
    {
        return m_direction;
    }

    //获得和目标的X轴距离
    public float GetDistanceX(ActorBase target)
    {
        Vector3 worldPos = target.GetPosition();
        // Uses GetPosition, so a destroyed actor measures from the origin.
        return Mathf.Abs(worldPos.x - this.GetPosition().x);
    }

    //获得和目标的距离
    public float Get3DDistance(ActorBase target)
    {
        float distance = 0;
        distance = Mathf.Abs(Vector3.Distance(GetPosition(), target.GetPosition()));
        return distance;
    }

    public float Get3DDistance(Vector3 vec)
    {
        float distance = 0;
        distance = Mathf.Abs(Vector3.Distance(GetPosition(), vec));
        return distance;
    }

    //获得和目标的Z轴距离
    public float GetDistanceZ(ActorBase target)
    {
        Vector3 worldPos = target.GetPosition();
        return Mathf.Abs(worldPos.z - this.GetPosition().z);
    }

    //从击打闪白的颜色恢复到原来的颜色
    public void ChangeToOriginalColor()
    {
        if (GetActorRenderer() != null)
        {
            GetActorRenderer().ChangeToOriginalColor();
        }
    }

    //设置在3D场景中的位置
    public void SetGamePosition(Vector2 gamePostion)
    {
        // Game-space coordinates are converted to scene space before being applied.
        SetPosition(FightObjectRenderer.GamePositonToU3DPosition(gamePostion));
    }

    //设置在3D场景中的位置
    public void SetGamePosition(Vector3 gamePosition)
    {
        SetPosition(gamePosition);
    }

    //设置在3D场景中的位置
    public void SetPosition(Vector3 position)
    {
        // Stopping first keeps a running tween from overriding the new position; in OnCalculate
        // mode this also records a move end at the old position.
        StopMove();

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            m_actorRenderer.transform.position = position;
        }
        else
        {
            m_actorTransform.position = position;
        }
    }

    public void SetRotation(Vector3 rotation)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            // The rotation is treated as Euler angles in degrees; OnCalculate mode stores the
            // Euler vector as it is.
            GetActorRenderer().transform.rotation = Quaternion.Euler(rotation);
        }
        else
        {
            m_actorTransform.rotation = rotation;
        }
    }

    //获得3D场景中的位置
    public Vector3 GetPosition()
    {
        // A destroyed actor reports the origin, which distance helpers then measure from.
        if (m_isDestroy)
        {
            return Vector3.zero;
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            return m_actorRenderer.transform.position;
        }
        else
        {
            return m_actorTransform.position;
        }
    }

    public Vector3 GetRotation()
    {
        if (m_isDestroy)
        {
            return Vector3.zero;
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            return m_actorRenderer.transform.rotation.eulerAngles;
        }
        else
        {
            return m_actorTransform.rotation;
        }
    }

    public Transform GetTransform()
    {
        if (m_isDestroy)
        {
            return null;
        }
        return m_actorRenderer.transform;
    }

    //销毁
    //当其他角色释放技能的时候会清空渲染层的数据,
    //并重置渲染层,非持续性渲染的特效
    //将会不再播放,
    //这个时候需要做表现的角色会再生成一遍
    //ActorRender并绑定到这个控制类中
    public virtual void Destroy()
    {
        if (m_isDestroy)
        {
            return;
        }
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            if (null != m_moveTweener)
            {
                m_moveTweener.Kill(false);
                m_moveTweener = null;
            }
            if (null != m_rotateTweener)
            {
                m_rotateTweener.Kill(false);
                m_rotateTweener = null;
            }
            m_actorRenderer.DestorByOhter();
        }
        m_actorRenderer = null;
        m_isDestroy = true;
    }

    public void SetIsBlackPause(bool val)
    {
        m_isBlackPause = val;
        CheckPauseActorRenderer();
    }

    public void SetIsSkillPause(bool Val)
    {
        // Pausing is not re-applied here.
        m_isSkillPause = Val;
    }

    public void SetIsControllPause(bool val)
    {
        m_isControllPause = val;
    }

    public bool IsControllPause()
    {
        return m_isControllPause;
    }

    // 是否越线
    public bool IsCrossLine(Vector3 V1, Vector3 V2)
    {
        // Always returns true, whatever the two points are.
        float check = 1f;
        return check > 0f;
    }

    public bool IsInSight()
    {
        return m_actorRenderer.IsInSight();
    }

    //暂停
    public void Pause()
    {
        if (m_isDestroy)
        {
            return;
        }
        ++m_pauseCount;
        CheckPauseActorRenderer();
    }

    //恢复
    public void Resume()
    {
        if (m_isDestroy)
        {
            return;
        }
        if (m_pauseCount > 0)
        {
            --m_pauseCount;
        }
        CheckPauseActorRenderer();
    }

    //全部恢复
    public void ResumeAll()
    {
        m_pauseCount = 0;
        CheckPauseActorRenderer();
    }

    //离开战斗场景
    public void LeftScene()
    {
        // Guarded so a second call cannot overwrite the saved position with the parked one.
        if (IsInFight())
        {
            m_leftSceneLocalPosition = GetPosition();
            // Moves the actor to the fixed game position named by E_GAME_COMMON.E_X_9999.
            SetGamePosition(E_GAME_COMMON.E_X_9999);
            StopMove();
            m_isInFight = false;
        }
    }

    //返回场景
    public void EnterScene()
    {
        if (!IsInFight())
        {
            SetPosition(m_leftSceneLocalPosition);
            StopMove();
            m_isInFight = true;
        }
    }

    public void SetIsInFight(bool state)
    {
        // Changes only the flag, so LeftScene and EnterScene will then skip saving or restoring
        // the position.
        m_isInFight = state;
    }

    public bool IsInFight()
    {
        return m_isInFight;
    }

    //设置头顶文字

    private void SetHUDTexts()
    {
        if (m_isDestroy)
        {
            return;
        }
        // Only called from Init, in OnRuntime hero battles.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            m_actorRenderer.SetHUDText(FightGameObjectCreator.CreateFightHUDTextInHUDPanel(m_actorRenderer.GetHUDTransform(), m_isAttacker));
        }
    }

    public void MoveByTime(Vector3 pos, float time, bool moveAction = true)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {

            if (m_isDestroy)
            {
                return;
            }

            // A running tween is retargeted, starting from the current position, so no new Move
            // state change is made.
            if (m_moveTweener != null)
            {
                m_moveTweener.ChangeEndValue(pos, time, true);
            }
            else
            {
                if (moveAction)
                {
                    ChangeStateImmediately(ActionState.Move);
                }

                // Linear movement, with MoveArrive run on completion to return to Stand.
                m_moveTweener = m_actorRenderer.gameObject.transform.DOMove(pos, time, false);
                m_moveTweener.SetEase(Ease.Linear);
                m_moveTweener.OnComplete(MoveArrive);
                // In PVP hero battles each tween update re-forces Move if another state replaced
                // it.
                if (GlobalValue.BattleType == GameEnum.BattleType.HeroBattle && m_actor.Manager.FightSceneMgr.GetFightType() == FightController.FightType.PVP)
                {
                    m_moveTweener.OnUpdate(() =>
                    {
                        if(moveAction && !IsEqualCurrentState(ActionState.Move))
                            ChangeStateImmediately(ActionState.Move);
                    });
                }
            }

            // A tween started during a black or control pause is paused immediately.
            CheckPauseActorRenderer();
        }
        else if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            // Unlike the runtime branch, this path is not guarded by the destroy flag.
            m_actorTransform.DoMove(pos, time, MoveArrive);
        }
    }

    public void PawnMoveByTime(Vector3 pos, float time, bool isRandomDelay = false, System.Action oncomplete = null, float delayFix = 0)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            // Guarded by the renderer reference rather than the destroy flag.
            if (null == m_actorRenderer)
            {
                return;
            }

            if (m_moveTweener != null)
            {
                m_moveTweener.ChangeEndValue(pos, time, true);
            }
            else
            {
                m_moveTweener= m_actorRenderer.gameObject.transform.DOMove(pos, time, false);
                // Reseeding from an incrementing shared seed makes the sequence of delays
                // repeatable, while each call gets a different seed.
                UnityEngine.Random.InitState(LordCalculater.RandomSeed++);
                m_moveTweener.OnStart(() =>
                {
                    ChangeStateImmediately(ActionState.Move);
                });
                // With isRandomDelay true and delayFix 0.2 the delay falls between 0.2 and 0.7
                // seconds; with it false the delay is exactly delayFix.
                m_moveTweener.SetDelay(UnityEngine.Random.Range(0f, isRandomDelay ? 0.5f : 0) +delayFix);
                m_moveTweener.SetEase(Ease.Linear);
                m_moveTweener.OnUpdate(()=>
                    {
                        // Goes through CheckState, so Move is re-entered only when the actor has
                        // fallen back to Stand.
                        ChangeState(ActionState.Move);
                    });

                m_moveTweener.OnComplete(() =>
                {
                    m_moveTweener = null;
                    // Win and skill states are left alone; the optional callback runs after the
                    // state change.
                    if (!IsEqualCurrentState(ActionState.Win) && !IsUsingSkillState())
                    {
                        ChangeStateImmediately(ActionState.Stand);
                    }
                    if (null != oncomplete)
                    {
                        oncomplete();
                    }
                });
            }
            // Faces the target even when an existing tween was only retargeted. This method does
            // nothing in OnCalculate mode.
            FaceToPosition(pos);
            
        }
    }

    public void PawnStopMove()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            if (null != m_moveTweener)
            {
                m_moveTweener.Kill(false);
                m_moveTweener = null;
            }
        }
    }

    public void MovePathByTime(Vector3[] paths, float time, bool isBeatBack = false)
    {
        if (m_isDestroy)
        {
            return;
        }

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            // Unlike MoveByTime, a running move is replaced rather than retargeted.
            if (null != m_moveTweener)
            {
                m_moveTweener.Kill(false);
            }
            if (isBeatBack)
            {
                // Only sets the flag, so a non-beat-back path does not clear a beat-back still in
                // progress.
                m_isBeatBacking = isBeatBack;
            }
            // A linear full-3D path through every point, with path resolution 10.
            m_moveTweener = m_actorRenderer.gameObject.transform.DOPath(paths, time, PathType.Linear, PathMode.Full3D, 10);
            m_moveTweener.SetEase(Ease.Linear);
            m_moveTweener.OnComplete(() =>
            {
                MoveArrive();
                if (isBeatBack)
                {
                    m_isBeatBacking = false;
                }
            });

            CheckPauseActorRenderer();
        }
        else if(GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
        {
            // The calculation mode ignores intermediate points and moves straight to the last one,
            // so paths must not be empty.
            m_actorTransform.StopMove();
            if (isBeatBack)
            {
                m_isBeatBacking = true;
                // Passing true records the move start with the beat-back move type.
                m_actorTransform.DoMove(paths[paths.Length - 1], time, () =>
                {
                    m_isBeatBacking = false;
                }, true);
            }
            else
            {
                // No arrival callback, so no state change is made from here when this move ends.
                m_actorTransform.DoMove(paths[paths.Length - 1], time, null);
            }
        }
        
    }

    /// <summary>
    /// Runs when a move completes, in either mode.
    /// </summary>
    private void MoveArrive()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            m_moveTweener = null;
        }
        if (!IsUsingSkillState())
        {
            // Goes through CheckState, so Stand is refused while Hurt, Appear or Dead.
            ChangeState(ActionState.Stand);
        }
    }

    private void CheckPauseActorRenderer()
    {
        // Animation is paused by the counter or either flag. Movement, below, is paused only by
        // the flags, so a plain Pause call freezes animation while a running move continues.
        if (m_pauseCount > 0 || IsBlackPause() || IsControllPause())
        {
            ActorRendererPause();
        }
        else if(!IsControllPause())
        {
            ActorRendererResume();
        }

        if (IsBlackPause() || IsControllPause())
        {
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
            {
                if (null != m_moveTweener)
                {
                    m_moveTweener.Pause();
                }
            }
            else if(GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                // Assumes MyTransform exists, which holds only after Init in OnCalculate mode.
                m_actorTransform.PauseMove();
            }
        }
        else
        {
            if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
            {
                if (null != m_moveTweener)
                {
                    m_moveTweener.Play();
                }
            }
            else if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnCalculate)
            {
                m_actorTransform.ResumeMove();
            }
        }
        
    }

    //角色动画暂停
    private void ActorRendererPause()
    {
        // The calculation mode has no animation to pause.
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime && m_actorRenderer != null)
        {
            m_actorRenderer.Pause();
        }
    }

    //角色恢复
    private void ActorRendererResume()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime && m_actorRenderer != null)
        {
            m_actorRenderer.Resume();
        }
    }

    public void AddHUDText(string text, FightHUDText.Type type)
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime && m_actorRenderer != null)
        {
            m_actorRenderer.AddHUDString(text, type);
        }
    }

    //设置血量条目标
    public void SetBloodBarTarget(float val)
    {
        if (m_isDestroy)
        {
            return;
        }
    }

    public void SetBloodBarCurrent(float val, bool IsHp)
    {
        if (m_isDestroy)
        {
            return;
        }

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            // Assumes InitBloodBar has already created the bar.
            m_actorRenderer.GetBloodBar().SetValue(val, IsHp);
        }
    }

    public void InitBloodBar(bool val)
    {
        if (m_isDestroy)
        {
            return;
        }

        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            // The bar is created lazily once per renderer; later calls only re-initialise it.
            if (null == m_actorRenderer.GetBloodBar())
            {
                // Spawned from the resource pool by its fixed resource id and placed under the
                // fight UI's Slider object.
                GameObject go = ResourcePoolManager.GetInstance().SpawnResourceSynchronous(65002);
                go.transform.SetParent(FightManager.GetInstance().FightSceneMgr.fightUI.transform.Find("Slider"));
                // As the first sibling, the bar is drawn before, and so behind, the other children
                // of Slider.
                go.transform.SetSiblingIndex(0);
                ActorBloodBar sc = go.GetComponent<ActorBloodBar>();
                m_actorRenderer.SetBloodBar(sc);
            }
            m_actorRenderer.GetBloodBar().Init(val, false);
        }
    }

    public void HideBody()
    {
        if (m_isDestroy || GetActorRenderer() == null)
        {
            return;
        }
        m_actorRenderer.HideBody();
    }

    public void ShowBody()
    {
        if (m_isDestroy || GetActorRenderer() == null)
        {
            return;
        }
        m_actorRenderer.ShowBody();
    }

    public bool IsPause()
    {
        // Reflects only the counter, not the black, skill or control flags.
        return (m_pauseCount > 0);
    }

    public bool IsBlackPause()
    {
        return m_isBlackPause;
    }

    public bool IsSkillPause()
    {
        if (GlobalValue.ReportType == GameEnum.ReportCalulate.OnRuntime)
        {
            // True only while the skill-pause flag is set and the scene manager reports a pressed
            // skill; OnRuntime reads the FightManager singleton, and OnCalculate reads the bound
            // actor's manager.
            return m_isSkillPause && FightManager.GetInstance().FightSceneMgr.IsPressSkill;
        }
        return m_isSkillPause && m_actor.Manager.FightSceneMgr.IsPressSkill;
    }

    public void PlayActionByQueue(ActionState state)
    {
		// Maps the state to its clip name; the state machine is not changed.
		PlayActionByQueue(ActorRendererBase.GetActionName(state));
    }

	public void PlayActionByQueue(string name)
	{
		if (GetActorRenderer () != null) 
		{
			GetActorRenderer ().PlayActionByQueue (name);
		}
	}

    public void PlayActionImmediately(string name)
    {
        if (GetActorRenderer() != null)
        {
            GetActorRenderer().PlayActionImmediately(name);
            // Re-applied so the new animation respects the current pause state.
            CheckPauseActorRenderer();
        }
    }
    
    public bool IsAction(string name)
    {
        return GetActorRenderer() != null && GetActorRenderer().IsAction(name);
    }

    public bool IsBeatBacking()
    {
        return m_isBeatBacking;
    }

    /// <summary>
    /// Stands in for a Unity transform in OnCalculate mode, keeping a position and Euler rotation
    /// and at most one MyMoveTweener. It records move starts and ends, with the frame count, in the
    /// actor's fight data serializer.
    /// </summary>
    public class MyTransform
    {
        protected ActorBase m_actor;
        public Vector3 position = Vector3.zero;
        public Vector3 rotation = Vector3.zero;

        protected MyMoveTweener m_tweener = null;

        public MyTransform(ActorBase actor)
        {
            m_actor = actor;
        }

        public void Update(float deltaTime)
        {
            if (m_tweener != null)
            {
                // While moving, position is overwritten every tick, so a direct assignment only
                // holds after StopMove.
                position = m_tweener.Update(deltaTime);
            }
        }

        public void PauseMove()
        {
            if (m_tweener != null)
            {
                m_tweener.Pause();
            }
        }

        public void ResumeMove()
        {
            if (m_tweener != null)
            {
                m_tweener.Resume();
            }
        }

        /// <summary>
        /// Returns a yaw and leaves rotation unchanged. The yaw is the unsigned angle between +Z
        /// and the direction to the target, negated when the target has the smaller z. For example,
        /// from the origin toward (1,0,0) the angle is 90 and the z values are equal, so the result
        /// is (0,90,0).
        /// </summary>
        public Vector3 LookAt(Vector3 position)
        {
            Vector3 oldPosition = this.position;
            Vector3 oldRotation = this.rotation;
            Vector3 newRotation = oldRotation;
            
            Vector3 tarPosition = position - oldPosition;
            float degree = Vector3.Angle(Vector3.forward, tarPosition);
            if (oldPosition.z - position.z > 0)
            {
                degree *= -1;
            }
            newRotation = new Vector3(0, degree, 0);
            return newRotation;
        }

        public virtual void StopMove()
        {
            // Dropping the tweener means its OnComplete never fires; the end is recorded at the
            // current position instead.
            if (m_tweener != null)
            {
                m_tweener = null;
                if (GlobalValue.IsDebug)
                GlobalValue.DebugLog("Frame:" + m_actor.Manager.Handler.FrameCount + ",角色:" + m_actor.ServerID + ",停止了移动在:" + position);

                tutorial.MoveEndInfo moveEndInfo = new tutorial.MoveEndInfo();

                moveEndInfo.End_x = position.x;
                moveEndInfo.End_z = position.z;
                moveEndInfo.PlayerUID = m_actor.ServerID;

                m_actor.Manager.FightDataSerilizer.StoreMoveEndInfo(m_actor.Manager.Handler.FrameCount, moveEndInfo);
            }
        }

        public virtual void DoMove(Vector3 endValue, float duration, System.Action OnArrive = null, bool isBeatBack = false)
        {
            // A start is recorded only when no move is active, so retargeting a running move
            // records no second start.
            if (m_tweener==null)
            {

                if (GlobalValue.IsDebug)
                GlobalValue.DebugLog("Frame:" + m_actor.Manager.Handler.FrameCount + ",角色:" + m_actor.ServerID + ",开始了移动");


                tutorial.MoveStartInfo moveStartInfo = new tutorial.MoveStartInfo();
                moveStartInfo.PlayerUID = m_actor.ServerID;
                moveStartInfo.Start_x = endValue.x;
                moveStartInfo.Start_z = endValue.z;
                // Move type 2 marks a beat-back and 1 a normal move; the target id is the nearest
                // enemy's, or 0 when there is none.
                moveStartInfo.MoveType = isBeatBack ? 2 : 1;
                moveStartInfo.TarPlayerUID = m_actor.GetNeareastEnemy() != null ? m_actor.GetNeareastEnemy().ServerID : 0;
				
                m_actor.Manager.FightDataSerilizer.StoreMoveSatrtInfo(m_actor.Manager.Handler.FrameCount, moveStartInfo);
            }

            // A new tweener is always built from the current position, so retargeting restarts the
            // timer with the full duration.
            m_tweener = new MyMoveTweener();
            // The arrival callback runs inside MyMoveTweener.Update during UpdateServerLogic:
            // OnArrive first, then the end record at endValue, then the tweener is cleared.
            m_tweener.ResetValue(this.position, endValue, duration, () =>
            {
                if (OnArrive != null)
                {
                    OnArrive();
                }

                if (GlobalValue.IsDebug)
                GlobalValue.DebugLog("Frame:" + m_actor.Manager.Handler.FrameCount + ",角色:" + m_actor.ServerID + ",抵达" + endValue.ToString());

                tutorial.MoveEndInfo moveEndInfo = new tutorial.MoveEndInfo();

                moveEndInfo.End_x = endValue.x;
                moveEndInfo.End_z = endValue.z;
                moveEndInfo.PlayerUID = m_actor.ServerID;

                m_actor.Manager.FightDataSerilizer.StoreMoveEndInfo(m_actor.Manager.Handler.FrameCount, moveEndInfo);

                m_tweener = null;
            });
        }

        /// <summary>
        /// Linear interpolation driven by elapsed time: FullProgress is the duration in the same
        /// units as deltaTime, and NowProgress is the time elapsed so far.
        /// </summary>
        protected class MyMoveTweener
        {
            public Vector3 StartPosition;
            public Vector3 EndPosition;
            public float FullProgress;
            public float NowProgress;

            public System.Action OnComplete;

            bool m_isPause = false;//是否暂停

            public MyMoveTweener()
            {

            }

            /// <summary>
            /// NowProgress is not cleared here; it starts at 0 only because DoMove builds a new
            /// instance for each move.
            /// </summary>
            public void ResetValue(Vector3 startvalue, Vector3 endvalue, float duration,System.Action oncomplete = null)
            {
                StartPosition = startvalue;
                EndPosition = endvalue;
                FullProgress = duration;
                OnComplete = oncomplete;
            }

            public void Pause()
            {
                m_isPause = true;
            }

            public void Resume()
            {
                m_isPause = false;
            }

            public Vector3 Update(float deltaTime)
            {
                if (m_isPause)
                {
                    // While paused the current point is returned without advancing time.
                    return Vector3.Lerp(StartPosition, EndPosition, NowProgress / FullProgress);
                }
                else
                {
                    NowProgress += deltaTime;

                    float Progress = NowProgress / FullProgress;
                    // The completion fires only once the ratio exceeds 1. With duration 2 and
                    // ticks of 0.5, the fourth tick reaches exactly 1 and returns the end point,
                    // and the fifth, at 1.25, fires OnComplete.
                    if (Progress > 1)
                    {
                        if (OnComplete != null)
                        {
                            OnComplete();
                            // Cleared so later ticks return the end point without firing the
                            // callback again.
                            OnComplete = null; //防止RUNTIME 导致线程错误
                        }
                        return EndPosition;
                    }
                    else
                    {
                        return Vector3.Lerp(StartPosition, EndPosition, Progress);
                    }
                }
            }
        }
    }
}
