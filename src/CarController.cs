/*
 * Blends a cart's animation playback speed toward 1 while moving and 0 while stopped, once per
 * physics step. The isMove setter picks the target and starts blending, and CartMove, CartStop,
 * MissionTime and GetReward all go through it. Awake stores the latest instance in a static field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZenFulcrum.Track;
using System.Linq;
using SLua;
[CustomLuaClass]

public class CarController : MonoBehaviour {
	 public static CarController _CarController;
	//轨道信息
	public Track track;
	//轨道
	public TrackCart cart;
	private float Speed;
	public bool NeedToStop;
	private bool _isMove;
	//动画组件
	public Animation _Animation;
	private bool SpeedVariable;
	private float speed;



	public void CartStop()
	{
		isMove = false;
	}
	public void CartMove()
	{
		isMove = true;
	}
	void Awake()
	{
		_CarController = this;
	}
	// Use this for initialization
	void Start () 
	{
		CartStop();
	}
		



	void FixedUpdate () 
	{
		if (SpeedVariable) 
		{
			foreach (AnimationState _state in _Animation) 
			{
				// Each step closes 2 * deltaTime of the remaining gap. With a 0.02 s step that is
				// 4%, so the first step from 0 toward 1 gives 0.04. Within 0.02 of the target, the
				// speed snaps to it and blending stops.
				_state.speed = Mathf.Lerp (_state.speed, speed, 2 * Time.deltaTime);
				if (Mathf.Abs (_state.speed - speed) < 0.02f)
				{
					_state.speed = speed;
					SpeedVariable = false;
				}
			}
		}

	}

	public bool isMove
	{
		get {	return _isMove;}
		set 
		{
			_isMove = value;

				if (_isMove) 
				{
					speed = 1;
					SpeedVariable = true;
				} 
				else
				{
					speed = 0;
					SpeedVariable = true;
				}

		}
	}

	public void MissionTime(bool _NeedToStop)
	{
		NeedToStop = _NeedToStop;
		CartMove ();

	}

	public void GetReward()
	{
		CartMove ();
		NeedToStop = false;
	}

	//函数
	protected IEnumerable<Track> GetPieces(Track track) {
		// Follows NextTrack links from the given piece and stops at a missing link or on returning
		// to the start, so a looped track is visited once.
		Track firstTrack = track;
		while (true) {
			yield return track;
			track = track.NextTrack;
			if (!track || track == firstTrack) yield break;
		}
	}
	private void SpeedVariation()
	{
		IEnumerable<Track> pieces = GetPieces(track);

		// A cart that is not on this track is moved to the track start with zero velocity before
		// the target speeds are set.
		if (!pieces.Contains (cart.CurrentTrack)) {
			cart.CurrentTrack = track;
			track.TrackAbsoluteStart.ApplyTo (cart.transform);
			cart.GetComponent<Rigidbody>().velocity = Vector3.zero;
		}

		foreach (var track in pieces) {
			track.acceleration.targetSpeed = Speed;
			track.brakes.targetSpeed = Speed;
		}
	}
}
