/*
 * Runs one pawn's skill as a timed sequence that an outside caller drives frame by frame.
 * PlaySkill arms the skill, picks an aim point and resets per-cast state. UpdateByTime then
 * advances a stage clock and fires animation states, audio, onset effects, a flying projectile or
 * delayed hit effects as each configured time is reached. When the action time runs out, the pawn
 * returns to Stand and an optional end callback runs. BreakSkillEnd and StopSkill cut a cast
 * short, and ResetXReduce scales the remaining cooldown.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class PawnSkillBase
{
	public struct PawnSkillData
	{
		public bool isBigOne;
		public float ActionLength;
		public float cdTime;
		public float OnsetTime;
		public float BloodTime;

		public bool isFly;
		public int flyEffectId;
		public float flySpeed;
		public int flyType;

		public bool isOnsetEffect;
		public int[] OnsetEffectId;
		public float[] OnsetEffectTime;
		public int[] OnsetEffectPos;

		public int[] HitEffect;
		public float[] HitEffectDelay;

		public int IsDestoryImmediately;
		public float BigFixTime;
		public float[] DestoryTime;
		public int[] IsLoopEffect;

		public int[] SkillAudio;
		public float[] SkillAudioDelay;
		public int HitAudio;

		/// <summary>
		/// Copies one skill config into runtime form: times are divided by
		/// SkillCalculater.calculateBase and fly speed by otherCalculateBase, while per-effect
		/// arrays are kept raw and scaled later by their users. A null config leaves the struct
		/// unchanged.
		/// </summary>
		public void SetData(FormationSkillData data)
		{
			if(null==data)return;
			// A positive BlackTime marks the skill as a big one, which skips cooldown checks in
			// CanPlay and gets its own scale and animation handling.
			isBigOne = data.BlackTime>0;
			ActionLength = data.ActionTime/SkillCalculater.calculateBase;
			cdTime = data.CDTime/SkillCalculater.calculateBase;
			OnsetTime = data.OnsetTime/SkillCalculater.calculateBase;
			BloodTime = data.BloodDelayTime/SkillCalculater.calculateBase;

			isFly =	data.FlyType > 0;
			flyEffectId = data.FlyEffect;
			flySpeed = data.FlySpeed/SkillCalculater.otherCalculateBase;
			flyType = data.FlyStyle;

			HitEffect = data.HitEffect;
			HitEffectDelay = data.HitEffectDelay;
			IsDestoryImmediately = data.IsDestoryimmediately;
			BigFixTime = data.BigFixTime/SkillCalculater.calculateBase;
			DestoryTime = (data.EffectDestoryTime != null) ? data.EffectDestoryTime : null;
			IsLoopEffect = data.IsLoopEffect;
			SkillAudio = (data.SkillSound != null) ? data.SkillSound : null;
			SkillAudioDelay = (data.SkillSoundDelay != null) ? data.SkillSoundDelay : null;
			HitAudio = data.HitSound;

			// The onset arrays are copied only when SkillEffect is present, so on a fresh struct
			// they stay null otherwise and ShouldPlayOnsetEffect reports false.
			isOnsetEffect = data.SkillEffect != null;
			if (isOnsetEffect)
			{
				OnsetEffectId = data.SkillEffect;
				OnsetEffectPos = data.SkillEffectPos;
				OnsetEffectTime = data.SkillEffectDelay;
			}

		}
	}


	private SkillEnum.Stage m_skillStage = SkillEnum.Stage.Unknown;
	private PawnBase m_pawn;
	private PawnSkillData m_data;
	private bool m_isPlaySound = true;

	private float m_leftCD;
	private float m_leftActionTime;
	/// <summary>
	/// Elapsed time in the current cast; it can start negative, which holds back every timed step.
	/// </summary>
	private float m_stageTime;
	private float m_CDXRaduce = 1f;

	private bool m_isOnseted;
	private bool m_isActioned;
	private bool m_isBlooded;
	private PawnBase m_targetPawn;
	private Tweener m_sizechanger;
	

    private System.Action m_endAction;

	private SkillAudio m_hitAudio;
	private float m_updatedTime;
	private float m_lastUpdatedTime;


	public PawnSkillBase(PawnSkillData data, PawnBase pawn)
	{
        
		m_data = data;
		m_pawn = pawn;
        
        
		FormationBase formation = m_pawn.GetFormation().FormationBase;
		// Sound plays for heroes, Sieger formations and Rider formations above arms level 2; other
		// pawns skip UpdateAudio entirely.
		m_isPlaySound = m_pawn.IsHero ||
            formation.GetFormationServices == FormationBase.FormationServices.Sieger ||
			(formation.GetFormationServices == FormationBase.FormationServices.Rider && formation.GetData().ArmsLevel > 2);
		m_isPlayHitAudio = false;

		// The onset arrays, DestoryTime, IsLoopEffect and SkillAudioDelay must be at least as long
		// as their id arrays. Otherwise indexing throws, the exception is only logged in debug
		// builds, and the entries already added are kept.
		try
		{
			if (m_data.isOnsetEffect)
			{
                
                
				for (int i = 0; i < m_data.OnsetEffectId.Length; i++)
				{
                    
					// OnsetEffectTime and DestoryTime were not scaled in SetData, so they are
					// divided by calculateBase here.
					m_effectList.Add(new PawnEffect(m_pawn, m_data.OnsetEffectId[i], false,
						m_data.OnsetEffectTime[i] / SkillCalculater.calculateBase,
						m_data.OnsetEffectPos[i],
						m_data.DestoryTime[i] / SkillCalculater.calculateBase, m_data.IsLoopEffect[i]
						));
				}
			}

			if (m_data.SkillAudio != null)
			{
				for (int i = 0; i < m_data.SkillAudio.Length; i++)
				{
					m_audioList.Add(new SkillAudio(m_data.SkillAudio[i],
						m_data.SkillAudioDelay[i] / SkillCalculater.calculateBase, 0, m_pawn.IsHero ? 0.5f : 1));
				}
			}
		}
		catch (System.Exception ex)
		{
			if (GlobalValue.IsDebug)
				GlobalValue.DebugError(ex.ToString());
		}

	}


	public void UpdateByTime(float deltaTime)
	{
		// Pending hit effects and the cooldown tick on every call, even when no cast is running.
		UpdateHitEffect(deltaTime);

		if (m_leftCD > 0)
		{
			m_leftCD -= deltaTime;
		}

		if (m_skillStage == SkillEnum.Stage.Action)
		{
			m_stageTime += deltaTime;

			// While the start offset is still negative, nothing else in the cast advances,
			// including m_leftActionTime. The cast therefore lasts ActionLength plus the offset.
			if (m_stageTime < 0) return;

			if (!m_isActioned)
			{
				// Runs once per cast on the first non-negative frame. A big-one hero grows to 1.8
				// scale over 0.2 s and enters the pre-animation; every other pawn goes straight to
				// Skill0.
				if (m_data.isBigOne && m_pawn.IsHero)
				{
                    

					m_sizechanger = m_pawn.GetTransform().DOScale(1.8f, 0.2f);
					m_sizechanger.SetEase(Ease.OutQuart);
					m_pawn.ChangeStateMachine(ActionState.BigOnePre);
					m_pawn.PlayActionImmediately("Skill1Pre");
				}
				else
				{
                    
					m_pawn.ChangeStateImmediately(ActionState.Skill0);
				}
				m_isActioned = true;
			}

			if (m_isPlaySound)
				UpdateAudio(m_stageTime);
			// A big one switches to Skill1 once the stage clock reaches BigFixTime; the state
			// check keeps this to one switch.
			if (m_data.isBigOne && !m_pawn.IsEqualCurrentState(ActionState.Skill1) && m_stageTime >= m_data.BigFixTime)
			{
                
				m_pawn.ChangeStateImmediately(ActionState.Skill1);
			}
			if (!m_isOnseted && m_stageTime >= m_data.OnsetTime)
			{
				m_isOnseted = true;
				if (m_data.isFly)
				{
					FlyEffect();
				}
			}
			// Only non-flying skills spawn hit effects here; flying skills raise theirs from the
			// projectile's arrival callback instead.
			if (!m_isBlooded && m_stageTime >= m_data.BloodTime)
			{
				if (!m_data.isFly)
				{
					m_isBlooded = true;
					CreateHitEffect();
				}
			}

			if (ShouldPlayOnsetEffect()) UpdateEffectByTime(m_stageTime);

			if (m_leftActionTime > 0)
			{
				m_leftActionTime -= deltaTime;
			}
			else
			{
                // On expiry the pawn goes back to Stand unless it is moving or celebrating.
                // Effects and audio are then reset, the end callback fires, and a big one shrinks
                // back to 1.3 scale.
                if (!m_pawn.IsEqualCurrentState(ActionState.Move) && !m_pawn.IsEqualCurrentState(ActionState.Win))
				    m_pawn.ChangeStateImmediately(ActionState.Stand);
				m_skillStage = SkillEnum.Stage.Unknown;
				EffectInit();
				ActionOnEnd();
				if (m_data.isBigOne)
				{
					m_sizechanger = m_pawn.GetTransform().DOScale(1.3f, 0.2f);
                    
				}
			}
		}

	}


	private Vector3 targetPosition;
	/// <summary>
	/// Plaies the skill.
	/// </summary>
	/// <param name="target">Target.</param>
	public bool PlaySkill(PawnBase target)
	{
        // Always reports success; no readiness check is made here, so callers use CanPlay first.
        m_targetPawn = target;
        PlaySkillEffect();
        return true;
	}

	public bool CanPlay()
	{
		// Big ones bypass both the cooldown and a running action.
		if (m_data.isBigOne) return true;

		if (m_leftCD > 0) return false;

		if (m_leftActionTime > 0) return false;

		return true;
	}

	public bool InPlaying()
	{
		return (m_skillStage == SkillEnum.Stage.Action);
	}

	/// <summary>
	/// Plaies the skill effect.
	/// </summary>
	private void PlaySkillEffect()
	{
		m_skillStage = SkillEnum.Stage.Action;
		EffectInit();
		AudioInit();
		m_isActioned = false;
		m_stageTime = 0;
        
        // Reseeds Unity's shared random generator from an incrementing counter, so the offsets and
        // scatter drawn during this cast follow from the counter value.
        UnityEngine.Random.InitState(LordCalculater.RandomSeed++);

		// Non-heroes start up to one second late. For example, a draw of 0.4 sets m_stageTime to
		// -0.4 and, below, m_leftCD to cdTime + 0.4.
		m_stageTime -=
							m_pawn.IsHero ? 0 :
							(!m_data.isFly) ? UnityEngine.Random.Range(0, 1f) : UnityEngine.Random.Range(0, 1f);

		m_isOnseted = false;
		m_isBlooded = false;
		m_leftActionTime = m_data.ActionLength;
		m_leftCD = m_data.cdTime + Mathf.Abs(m_stageTime);

		
		if (m_pawn.IsHero)
		{
			if (m_targetPawn != null)
				targetPosition = m_targetPawn.GetPosition();
			else if (m_pawn.GetFormation().FormationBase.TargetEnemy != null)
			{
				// With no target pawn, a hero aims at the enemy hero, or else at the enemy
				// director position; with no enemy it keeps its last aim.
				if(m_pawn.GetFormation().FormationBase.TargetEnemy.GetController().GetHero()!=null)
				{
					targetPosition = m_pawn.GetFormation().FormationBase.TargetEnemy.GetController().GetHero().GetPosition();

				}
				else
				{

					targetPosition = m_pawn.GetFormation().FormationBase.TargetEnemy.GetDirectorPosition();
				}
			}

			m_pawn.FaceToPosition(targetPosition);
			// Heroes are put back to a zero offset after aiming.
			m_stageTime = 0f;
		}
		else if (m_pawn.GetFormation().FormationBase.GetFormationServices == FormationBase.FormationServices.Archer ||
			m_pawn.GetFormation().FormationBase.GetFormationServices == FormationBase.FormationServices.Sieger)
		{
			// With no target pawn, Archer and Sieger formations aim at the pawn's own x combined
			// with the enemy controller's y and z; this path needs TargetEnemy to be set.
			targetPosition = m_targetPawn != null ?
				m_targetPawn.Postion :
				new Vector3(m_pawn.Postion.x, m_pawn.GetFormation().FormationBase.TargetEnemy.GetController().GetPosition().y, m_pawn.GetFormation().FormationBase.TargetEnemy.GetController().GetPosition().z);
			m_pawn.FaceToPosition(targetPosition);
		}
		else if (m_pawn.GetFormation().FormationBase.GetFormationServices == FormationBase.FormationServices.Trap && m_data.isFly)
		{
			// A trap aims at its formation's TargetEnemy; without one it takes the first Saber
			// formation found by GetTargetsByDistance(…, 1, 3, …).
			FormationBase formation = m_pawn.GetFormation().FormationBase.TargetEnemy;
			if (formation == null)
			{
				List<FormationBase> formations = FightLordSceneManager.GetInstance().GetTargetsByDistance(m_pawn.GetFormation().FormationBase, 1, 3, FormationBase.FormationServices.Saber);
				if (formations != null && formations.Count > 0)
				{
					formation = formations[0];

				}
			}
			if (formation != null)
			{
				// The aim is 1.5 units along z from the enemy's TargetObj; if no formation is
				// found, targetPosition keeps the previous cast's value.
				targetPosition = formation.GetController().TargetObj.transform.position + new Vector3(0.0f, 0.0f, 1.5f);
			}
			
		}
		else if (m_targetPawn != null)
		{
			// This branch only turns the pawn, so targetPosition also keeps its previous value for
			// any projectile.
			m_pawn.FaceToPosition(m_targetPawn.Postion);
		}

	}

	public void ResetXReduce(float t)
	{
		// Negative factors are clamped to 0, and the current remaining cooldown is scaled once:
		// with t = 0.5, 4 s left becomes 2 s.
		m_CDXRaduce = Mathf.Max(t, 0);
		m_leftCD *= m_CDXRaduce;
	}

	/// <summary>
	/// Unlike StopSkill, this also kills the scale tween, snaps big ones to 1.3 scale, zeroes the
	/// stage clock and drops pending hit effects. Neither method runs the end callback.
	/// </summary>
	public void BreakSkillEnd()
	{
		m_skillStage = SkillEnum.Stage.Unknown;
        if (m_sizechanger != null)
        {
            m_sizechanger.Kill();
            m_sizechanger = null;
        }
        if (m_data.isBigOne)
        {
            m_pawn.GetTransform().localScale = new Vector3(1.3f, 1.3f, 1.3f);
        }
        EffectInit();
		m_stageTime = 0;
		m_leftActionTime = 0;
		m_effectDelay.Clear();
	}

	/// <summary>
	/// Stops the skill.
	/// </summary>
	public void StopSkill()
	{
		m_skillStage = SkillEnum.Stage.Unknown;
		EffectInit();
		m_leftActionTime = 0f;
	}

	

	#region Onset
	private List<PawnEffect> m_effectList = new List<PawnEffect>();
	private List<SkillAudio> m_audioList = new List<SkillAudio>();

	private void FlyEffect()
	{
		// Caps projectiles per formation: non-heroes spawn nothing once the shared counter is
		// above 3, while heroes always spawn and always increment it.
		if (m_pawn.GetFormation().FormationBase.m_effectCount > 3 && !m_pawn.IsHero)
		{
			return;
		}
		else
		{
			m_pawn.GetFormation().FormationBase.m_effectCount ++;
			Effect effect = FightGameObjectCreator.CreateEffectInLordGroup(m_data.flyEffectId);
			if (effect != null && m_pawn != null)
			{
				effect.BindSkill(m_pawn);
				effect.InitOnEnable();
				effect.SetPosition(m_pawn.GetActorRenderer().GetFlyEffectBeginPosition());
				UpdateFlyRoutine(targetPosition,effect);

			}
		}
	}

	protected void UpdateFlyRoutine(Vector3 target,Effect effect)
	{
		
		// Attackers scatter only when aiming at a Building, and only for non-heroes: x by ±2.5 and
		// z from -2.5 to 0.5. Defenders always scatter, with z capped at -1 for Trap and 2.5
		// otherwise. The target is a copy, so targetPosition is not changed.
		if(m_pawn.GetFormation().FormationBase.GetIsAttacker())
		{
			if(m_pawn.GetFormation().FormationBase.TargetEnemy!=null)
			{
				if(m_pawn.GetFormation().FormationBase.TargetEnemy.GetFormationServices == FormationBase.FormationServices.Building)
				{

					if (m_pawn.IsHero)
					{
						target += new Vector3(0, 0, 0);

					}
					else
					{
						target +=
							new Vector3(Random.Range(-2.5f, 2.5f), 0, Random.Range(-2.5f, 0.5f));
					}
					
				}
			}
		}
		else
		{

			var y = m_pawn.GetFormation().FormationBase.GetFormationServices == FormationBase.FormationServices.Trap ?
				-1 : 2.5f;
			target += 
				new Vector3(Random.Range(-2.5f, 2.5f), 0, Random.Range(-2.5f, y));

		}

		// Aim points more than 100 units away destroy the projectile instead of launching it.
		if (Vector3.Distance(target, m_pawn.GetPosition()) > 100)
		{
			effect.DestroyByOther();
			return;
		}

        
		Vector3 hitEffectPoint = Vector3.zero;
		float heightRise = 0;
		Vector3[] points;
		Vector3 startPoint;
		Vector3 endPoint;
		Vector3 center;
		Vector3 fromVector;
		Vector3 toVector;
		Vector3 slerp;
		Vector3 direction;

		switch ((FlyComponent.FlyStyle)m_data.flyType)
		{
			case FlyComponent.FlyStyle.Straight:
				// 直线飞行
				effect.FlyToPosition(target, m_data.flySpeed,  m_data.IsDestoryImmediately);
				hitEffectPoint = target;
				break;

			case FlyComponent.FlyStyle.RandomParabola:
				startPoint = effect.GetPosition();
				endPoint = target;
				// One segment per started 5 units, times 3, plus a closing point. For example, a
				// distance of 12 gives ceil(2.4) = 3, so 10 points; the minimum is 4, which the
				// indexing below needs.
				points = new Vector3[Mathf.Max(Mathf.CeilToInt(Vector3.Distance(startPoint, target) / 5f), 1) * 3 + 1];
				

				
				for (int index = 0; index < points.Length-1; index++)
				{
					
					center = (startPoint + endPoint) * 0.5f;
					// The arc's centre sits below the midpoint by half the span over tan(π/4) = 1,
					// so the arc bulges up from a circle through both ends.
					center -= new Vector3(0f, Vector3.Distance(startPoint, endPoint) / 2 / Mathf.Tan(2 * Mathf.PI / 8), 0f);
					fromVector = startPoint - center;
					toVector = endPoint - center;
					// Sampling uses index / length, so the last sampled point stops short of the
					// end point.
					slerp = Vector3.Slerp(fromVector, toVector, index / (float)points.Length);
					slerp += center;
					points[index] = slerp;
				}
                 

				// The closing point extends the final segment 3.6 units onward in the travel
				// direction, and the hit effect and sound are placed there on arrival.
				direction = (points[points.Length - 3] - points[points.Length - 2]).normalized;
				points[points.Length - 1] = new Vector3(points[points.Length - 2].x, points[points.Length - 2].y, points[points.Length - 2].z) - direction * 3.6f;

				hitEffectPoint = points[points.Length - 1];
				effect.FlyToPosition(points, m_data.flySpeed,  true, null, m_data.IsDestoryImmediately, ()=>
					{
						if (m_data.HitEffect != null) {
							Effect e = FightGameObjectCreator.CreateEffectInLordGroup(m_data.HitEffect[0]);
							e.SetPosition(hitEffectPoint);
						}
							
						if (m_data.HitAudio != 0) {
							AudioMgr.Instance.PlayAudio (m_data.HitAudio, "Fight", 1, 1f);
						}
					});
				break;

			case FlyComponent.FlyStyle.Parabola2:
				startPoint = effect.GetPosition();
				endPoint = target;
				points = new Vector3[Mathf.Max(Mathf.CeilToInt(Vector3.Distance(startPoint, target) / 5f), 1) * 3 + 1];



				for (int index = 0; index < points.Length - 1; index++)
				{

					center = (startPoint + endPoint) * 0.5f;
					// Same as above, but tan(π/8) ≈ 0.414 puts the centre about 1.21 spans below,
					// giving a flatter arc.
					center -= new Vector3(0f, Vector3.Distance(startPoint, endPoint) / 2 / Mathf.Tan(Mathf.PI / 8), 0f);
					fromVector = startPoint - center;
					toVector = endPoint - center;
					slerp = Vector3.Slerp(fromVector, toVector, index / (float)points.Length);
					slerp += center;
					points[index] = slerp;
				}

				direction = (points[points.Length - 3] - points[points.Length - 2]).normalized;
				points[points.Length - 1] = new Vector3(points[points.Length - 2].x, points[points.Length - 2].y, points[points.Length - 2].z) - direction * 3.6f;

				hitEffectPoint = points[points.Length - 1];
				effect.FlyToPosition(points, m_data.flySpeed, true, null, m_data.IsDestoryImmediately, () =>
					{
						if (m_data.HitEffect != null) {
							Effect e = FightGameObjectCreator.CreateEffectInLordGroup(m_data.HitEffect[0]);
							e.SetPosition(hitEffectPoint);
						}
							
						if (m_data.HitAudio != 0) {
							AudioMgr.Instance.PlayAudio (m_data.HitAudio, "Fight", 1, 1f);
						}
					});
				break;

			default:
				if (GlobalValue.IsDebug)
					GlobalValue.DebugError(" fly style is wrong!");
				break;
		}

	}	//FlyEffect

	/// <summary>
	/// Builds 100 keys with time normalised to 0–1 and height normalised by 2·HerightTotalLength +
	/// GroundTotalLenth. The first half rises, capped at HerightTotalLength; the second half
	/// mirrors it, and a linear ground term vE·t is added throughout.
	/// </summary>
	protected AnimationCurve GriavitySimulationCurve(float HerightTotalLength, float GroundTotalLenth, float totalTime)
	{
		var curve = new AnimationCurve();
		Keyframe[] keysArray = new Keyframe[100];
		var vStart = 2 * HerightTotalLength / Mathf.Sqrt(totalTime / 2);
		var vE = GroundTotalLenth / totalTime;
		
		for (int i = 0; i < keysArray.Length; i++)
		{
			var t = (i + 1) / (float)keysArray.Length * totalTime;
			var y = 0f;
			if (i <= (float)(keysArray.Length / 2f))
			{
				y = Mathf.Min(vStart * Mathf.Sqrt(t) - 0.5f * (vStart * Mathf.Sqrt(t)), HerightTotalLength) + (vE * t);
			}
			else
			{
				y = HerightTotalLength + (HerightTotalLength - Mathf.Min(vStart * Mathf.Sqrt(totalTime - t) - 0.5f * (vStart * Mathf.Sqrt(totalTime - t)), HerightTotalLength)) + (vE * t);
			}

			keysArray[i] = new Keyframe(t / totalTime, y / (2 * HerightTotalLength + GroundTotalLenth));
		}

		curve.keys = keysArray;
		return curve;
	}
	#endregion

	#region CreateEffect
	protected bool ShouldPlayOnsetEffect()
	{
		return m_data.OnsetEffectId != null && m_data.OnsetEffectId.Length > 0;
	}

	/// <summary>
	/// Callers pass the elapsed stage time, not a frame delta.
	/// </summary>
	protected void UpdateEffectByTime(float deltaTime)
	{
		for (int i = 0; i < m_effectList.Count; i++)
		{
			m_effectList[i].UpdateByUseTime(deltaTime);
		}
	}

	/// <summary>
	/// Ends every onset effect and rewinds every audio entry so the next cast starts from zero.
	/// </summary>
	protected void EffectInit()
	{
		for (int i = 0; i < m_effectList.Count; i++)
		{
			m_effectList[i].SkillEnd();
		}
		for (int i = 0; i < m_audioList.Count; i++)
		{
			m_audioList[i].Reset();
		}
	}

	public void ClearEffect()
	{
		EffectInit();
	}
	
	protected List<EffectDelay> m_effectDelay = new List<EffectDelay>();
	private bool m_isPlayHitAudio;
	protected void CreateHitEffect()
	{

		if (m_targetPawn != null && m_data.HitEffect != null)
		{
			for (int i = 0; i < m_data.HitEffect.Length; i++)
			{
				EffectDelay data = new EffectDelay();

				// HitEffectDelay must be at least as long as HitEffect.
				data.m_delayTime = m_data.HitEffectDelay[i] / SkillCalculater.calculateBase;

				int hitEffectId = m_data.HitEffect[i];
				// Position and rotation are captured at blood time, so the effect lands where the
				// target formation's centre was then.
				Vector3 position = m_targetPawn.GetFormation().FormationCenter;
				Vector3 rotation = m_pawn.GetRotation();

				data.m_action = () =>
				{

					Effect e = FightGameObjectCreator.CreateEffectInLordGroup(hitEffectId);
					e.SetRotation(rotation);
					e.SetPosition(position);
				};
				m_effectDelay.Add(data);
			}
		}
	}

	protected void UpdateHitEffect(float deltaTime)
	{
		for (int i = 0; i < m_effectDelay.Count; i++)
		{
			m_effectDelay[i].m_time += deltaTime;
			if (m_effectDelay[i].m_time >= m_effectDelay[i].m_delayTime)
			{
				m_effectDelay[i].m_action();
				// Decrementing i keeps the loop on the entry that shifted into the removed slot.
				m_effectDelay.RemoveAt(i--);
			}
		}
	}
	#endregion

	#region Audio 执行器

	#region 独立音频
	protected void AudioInit()
	{
		for (int i = 0; i < m_audioList.Count; i++)
		{
			m_audioList[i].Reset();
		}
	}

	protected void UpdateAudio(float stageTime)
	{
		for (int i = 0; i < m_audioList.Count; i++)
		{
			m_audioList[i].UpdateByUseTime(stageTime);
		}
	}
	#endregion
	#endregion

	/// <summary>
	/// 绑定包括强行断开技能。强行断开技能之外的时间方式包括技能和攻击自然结束，这两者需要调用actiononend。
	/// </summary>
	/// <param name="ACTION"></param>
	public void SetOnEnd(System.Action ACTION)
	{
		// Ignored unless a cast is running, so a callback is only bound to an active skill.
		if (m_skillStage == SkillEnum.Stage.Action)
		{
			m_endAction = ACTION;
		}
	}
	public void ActionOnEnd()
	{
		if (m_endAction != null)
		{
			// One-shot: the field is cleared after invoking, which also clears any callback set
			// from inside the invoked one.
			m_endAction.Invoke();
			m_endAction = null;
		}
		
	}

    }
