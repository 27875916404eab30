using UnityEngine;

public partial class FightCamera : MonoBehaviour
{
	static FightCamera()
	{
		FightCamera.E_ACTOR_TO_CAMERA = new Vector3(0f, 0.55f, -2.9f);
	}

	private void Update()
	{
		// Shake offsets are random within ±0.05 on x and y around the parent and snap back to zero
		// once the remaining time drops below zero.
		if (this.m_isShacking)
		{
			if (this.m_shackTime < 0f)
			{
				this.m_isShacking = false;
				this.m_transformCatch.localPosition = Vector3.zero;
			}
			else
			{
				this.m_transformCatch.localPosition = new Vector3(UnityEngine.Random.Range(-0.05f, 0.05f), UnityEngine.Random.Range(-0.05f, 0.05f), 0f);
			}
			this.m_shackTime -= Time.fixedDeltaTime;
		}
	}

	public Vector3 GetPostion()
	{
		return this.m_transformCatch.position;
	}

	public void PlayBegin()
	{
	}

	/// <summary>
	/// Works from the actor position plus the fixed offset, with x clamped to ±(|z| × E_TAN_30) so
	/// the side shift grows with the distance.
	/// </summary>
	public void MoveToActor(ActorBase actor)
	{
		this.m_animator.enabled = false;
		Vector3 vector = actor.GetPosition() + FightCamera.E_ACTOR_TO_CAMERA;
		float num = Mathf.Abs(vector.z) * FightCamera.E_TAN_30;
		if (vector.x < -num)
		{
			vector.x = -num;
		}
		else if (vector.x > num)
		{
			vector.x = num;
		}
		base.transform.position = vector;
	}

	/// <summary>
	/// A new shake never shortens one in progress: the longer of the remaining and requested times
	/// wins.
	/// </summary>
	public void Shack(float time)
	{
		this.m_isShacking = true;
		if (this.m_shackTime < time)
		{
			this.m_shackTime = time;
		}
	}

	public void MoveToZero()
	{
	}
}
