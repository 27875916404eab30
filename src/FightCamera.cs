using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shakes the battle camera by jittering the child m_transformCatch, so the animated parent pose is
/// left alone.
/// </summary>
public class FightCamera : MonoBehaviour
{
	public Animator m_animator;    //动画组件
	public Transform m_transformCatch;

	private const string E_ACTION_NAME_BREATH = "Breath";
	private const string E_ACTION_NAME_BEGIN = "Begin";
	private static Vector3 E_ACTOR_TO_CAMERA = new Vector3(0f, 0.55f, -2.9f);
	private const float E_TAN_30 = 0.57735f;
	private const float E_MOVE_TO_ACTOR_TIME = 0.5f;
	private const float E_MOVE_BACK_TIME = 0.5f;

	private bool m_isShacking = false;
	private float m_shackTime = 0;

	/// <summary>
	/// While a shake is active, the child gets a new random offset each frame until the remaining
	/// time drops below zero.
	/// </summary>
	void Update()
	{
		if (m_isShacking)
		{
			// When time runs out, the offset is reset to zero so the camera settles exactly on its
			// parent.
			if (m_shackTime < 0)
			{
				m_isShacking = false;
				m_transformCatch.localPosition = Vector3.zero;
			}
			else
			{

				m_transformCatch.localPosition = new Vector3(UnityEngine.Random.Range(-0.05f, 0.05f), UnityEngine.Random.Range(-0.05f, 0.05f), 0);
			}
			// The timer counts down by the fixed step, not the frame delta, so shake length is
			// measured in fixed steps.
			m_shackTime -= UnityEngine.Time.fixedDeltaTime;
		}
	}

	public Vector3 GetPostion()
	{
		return m_transformCatch.position;
	}

	public void PlayBegin()
	{

	}

	/// <summary>
	/// The animator is disabled first because it would otherwise overwrite any position set from
	/// code; the camera then glides to the actor in E_MOVE_TO_ACTOR_TIME.
	/// </summary>
	public void MoveToActor(ActorBase actor)
	{
		//动作受动画组件控制，所以禁用
		m_animator.enabled = false;

		Vector3 v3Pos = actor.GetPosition() + E_ACTOR_TO_CAMERA;

		// The X limit grows with the Z depth times tan 30°. For example, z = -2.9 gives a limit of
		// about 1.67.
		float limitX = Mathf.Abs(v3Pos.z) * E_TAN_30;

		if (v3Pos.x < -limitX)
			v3Pos.x = -limitX;
		else if (v3Pos.x > limitX)
			v3Pos.x = limitX;

		transform.DOMove(v3Pos, E_MOVE_TO_ACTOR_TIME);
	}

	/// <summary>
	/// A shack never shortens a shake already running. Shack(0.3) with 0.5 left keeps 0.5.
	/// </summary>
	public void Shack(float time)
	{
		m_isShacking = true;
		if (m_shackTime < time)
		{
			m_shackTime = time;
		}
	}

	public void MoveToZero()
	{
	}
}
