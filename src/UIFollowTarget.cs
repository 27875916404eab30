/*
 * Keeps a UI element over a 3D target by mapping the target's position from the fight 3D camera
 * into the UI camera every frame. It holds still while the fight or a skill is paused and returns
 * the element to the resource pool once the target is gone.
 */
using UnityEngine;

/// <summary>
/// 英雄血条跟随
/// </summary>
public partial class UIFollowTarget : MonoBehaviour
{
	public bool isVisible { get { return mIsVisible == 1; } }
	private int mIsVisible = 0;
	private void Awake()
	{
		mTrans = transform;
		mTrans.localScale = Vector3.one;
	}

	private void Start()
	{
		if (target)
		{
			Update();
		}
		else if (destroyWithTarget)
		{
			Destroy(gameObject);
		}
		else
		{
			enabled = false;
		}
	}

	private void Update()
	{
		if (target)
		{
			if (FightSceneManager.GetInstance().IsPause || FightSceneManager.GetInstance().isSkillPause)
			{
				return;
			}

			GlobalValue.ScenePositionToUIPosition(FightSceneManager.GetInstance().m_fight3DCamera, FightSceneManager.GetInstance().fightUI.GetUICamera(), target.position, mTrans);
		}
		else
		{
			ResourcePoolManager.GetInstance().DespawnResource(transform);
		}
	}
}
