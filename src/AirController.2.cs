/*
 * Controls three planes, each reached by a number through Mapping (1 Ordinary, 2 Vip, 3
 * Bianconer): each plane has an up tween and a down tween over waypoints. Init parks each up tween
 * and moves each down tween to waypoint 1; RewardBegan then plays the up tween, and HaveReward
 * plays the down tween, waiting for the up flight to end first. Callbacks set with OnComplete
 * replace each other on the same tween.
 */
using DG.Tweening;
using SLua;
using UnityEngine;

[CustomLuaClass]
public partial class AirController : MonoBehaviour
{
	private void Start()
	{
		this.Init();
	}

	/// <summary>
	/// Creation order here differs from Mapping's numbering, where Vip is 2 and Bianconer is 3.
	/// </summary>
	private void Init()
	{
		this.Ordinary = new AirPlane(this.OrdinaryPlayer, AirPlane.AirType.OrdinaryPlayer);
		this.Ordinary._TweenUp.Pause<Tween>();
		this.Ordinary._TweenDown.GotoWaypoint(1, false);
		this.Bianconer = new AirPlane(this.BianconerPlayer, AirPlane.AirType.BianconerPlayer);
		this.Bianconer._TweenUp.Pause<Tween>();
		this.Bianconer._TweenDown.GotoWaypoint(1, false);
		this.Vip = new AirPlane(this.VipPlayer, AirPlane.AirType.VipPlayer);
		this.Vip._TweenUp.Pause<Tween>();
		this.Vip._TweenDown.GotoWaypoint(1, false);
	}

	private void Awake()
	{
		this._AirController = this;
	}

	private void FlyCompleted(int No)
	{
		AirPlane AirPlane = this.Mapping(No);
		AirPlane._TweenUp.OnComplete(delegate()
		{
			AirPlane.plane.SetActive(false);
		});
	}

	public void HaveReward(int No)
	{
		AirPlane AirPlane = this.Mapping(No);
		// If the up flight is still running, the down flight is deferred to its completion
		// callback rather than started on top of it.
		if (AirPlane._TweenUp.IsPlaying())
		{
			AirPlane._TweenUp.OnComplete(delegate()
			{
				AirPlane.plane.SetActive(true);
				if (AirPlane._TweenDown != null)
				{
					AirPlane._TweenDown.GotoWaypoint(0, true);
				}
			});
		}
		else
		{
			AirPlane._TweenDown.GotoWaypoint(0, true);
		}
	}

	public void RewardBegan(int No)
	{
		AirPlane airPlane = this.Mapping(No);
		// A call while the up tween is playing does nothing, so repeated calls never restart it;
		// the cleared OnComplete drops any callback left from HaveReward or FlyCompleted.
		if (!airPlane._TweenUp.IsPlaying())
		{
			airPlane._TweenUp.GotoWaypoint(1, false);
			airPlane.plane.SetActive(true);
			airPlane._TweenUp.OnComplete(null);
			airPlane._TweenUp.Play<Tween>();
		}
	}

	/// <summary>
	/// Callers must pass 1, 2 or 3; any other number gives null.
	/// </summary>
	private AirPlane Mapping(int i)
	{
		AirPlane result;
		switch (i)
		{
		case 1:
			result = this.Ordinary;
			break;
		case 2:
			result = this.Vip;
			break;
		case 3:
			result = this.Bianconer;
			break;
		default:
			result = null;
			break;
		}
		return result;
	}
}
