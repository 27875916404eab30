/*
 * Eases the speed of the cart's animations toward a target set through isMove, 1 when moving and 0
 * when stopped. FixedUpdate moves each AnimationState toward the target and snaps it once it is
 * within 0.02. SpeedVariation walks the track loop, puts the cart back at the start if it is off
 * the loop, and sets every piece's target speed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenFulcrum.Track;
using UnityEngine;
using SLua;


/// <summary>
/// 矿车速度控制
/// </summary>
[CustomLuaClass]
public partial class CarController :MonoBehaviour
{
	public bool isMove
	{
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
		get
		{
			return _isMove;
		}
	}

	public void CartStop(){
		isMove = false;
		}
	
	public void CartMove(){
		isMove = true;
		}

    void Awake()
    {
		_CarController = this;
	}

    void Start(){
		CartStop();
		}
	
	void FixedUpdate(){
		if(SpeedVariable){
			foreach(AnimationState state in _Animation){
				// With the fixed step 0.02, each step moves the speed by 4% of the gap: from 0.5
				// toward 1 it becomes 0.52.
				state.speed = Mathf.Lerp(state.speed , speed , 2 * Time.deltaTime);
				if(Mathf.Abs(state.speed - speed) < 0.02f){
					state.speed = speed;
					SpeedVariable =false;
					}
				}
			}
		
		}
	public void MissionTime(bool _NeedToStop){
		NeedToStop = _NeedToStop;
		CartMove();

	}
	public void GetReward(){
		CartMove();
		NeedToStop = false;
	}
	protected IEnumerable<Track> GetPieces(Track track)
	{
		Track firstTrack = track;
		while (true)
		{
			yield return track;

			track = track.NextTrack;
			// Stops at a missing next piece, or when the walk returns to the first piece of a
			// closed loop.
			if (!track || track == firstTrack) break;
		}
	}

	//速度变化
	void SpeedVariation()
	{
		var pieces = GetPieces(track);


		if (!pieces.Contains(cart.CurrentTrack))
		{
			cart.CurrentTrack = track;
			track.TrackAbsoluteStart.ApplyTo(cart.transform);
			cart.GetComponent<Rigidbody>().velocity = Vector3.zero;
		}

		foreach (var piece in pieces)
		{
			piece.acceleration.targetSpeed = Speed;
			piece.brakes.targetSpeed = Speed;
		}

	}
	}
