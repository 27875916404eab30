/*
 * Animates three planes, each an AirPlane holding the ascent and descent DOTween paths found on
 * its GameObject. Awake publishes the instance in _AirController, and Start then parks every
 * plane. HaveReward and RewardBegan pick a plane through Mapping. They coordinate by replacing the
 * ascent tween's single completion callback.
 */
using SLua;
using System;
using UnityEngine;
using DG.Tweening;

[CustomLuaClass]
//飞机的控制器
public class AirController : MonoBehaviour
{
    public static AirController _AirController;

    public GameObject VipPlayer;
    public GameObject BianconerPlayer;
    public GameObject OrdinaryPlayer;

    private AirPlane Vip;
    private AirPlane Bianconer;
    private AirPlane Ordinary;

    private void Start()
    {
        Init();
    }
    /// <summary>
    /// 飞机初始化
    /// </summary>
    private void Init()
    {
        // Each plane starts with its ascent paused and its descent jumped to waypoint 1 without
        // playing.
        Ordinary = new AirPlane(OrdinaryPlayer, AirPlane.AirType.OrdinaryPlayer);
        //暂停
        Ordinary._TweenUp.Pause();
        Ordinary._TweenDown.GotoWaypoint(1);

        Bianconer = new AirPlane(BianconerPlayer, AirPlane.AirType.BianconerPlayer);
        //暂停
        Bianconer._TweenUp.Pause();
        Bianconer._TweenDown.GotoWaypoint(1);

        Vip = new AirPlane(VipPlayer, AirPlane.AirType.VipPlayer);
        //暂停
        Vip._TweenUp.Pause();
        Vip._TweenDown.GotoWaypoint(1);
    }
    private void Awake()
    {
        _AirController = this;
    }
    /// <summary>
    /// 飞机飞完后隐藏
    /// </summary>
    private void FlyCompleted(int No)
    {
        // OnComplete replaces any callback already set by HaveReward or RewardBegan.
        AirPlane tempA = Mapping(No);
        tempA._TweenUp.OnComplete(() =>
        {
            tempA.plane.SetActive(false);
        });
    }
    /// <summary>
    /// 有领取状态的飞机
    /// </summary>
    public void HaveReward(int No)
    {
        AirPlane tempA = Mapping(No);
        // During the ascent, showing the plane and replaying the descent from waypoint 0 wait for
        // the ascent to complete; otherwise the descent restarts at once.
        if (tempA._TweenUp.IsPlaying())
        {
            tempA._TweenUp.OnComplete(()=>
            {
                tempA.plane.SetActive(true);
                if(tempA._TweenDown != null)
                {
                    tempA._TweenDown.GotoWaypoint(0, true);
                }
            });
        }
        else
        {
            tempA._TweenDown.GotoWaypoint(0, true);
        }
    }
    /// <summary>
    /// 飞机进行
    /// </summary>
    public void RewardBegan(int No)
    {
        AirPlane tempAir = Mapping(No);
        // Skipped during an ascent. Otherwise the plane rewinds to waypoint 1, is shown, and loses
        // its completion callback before playing, which drops a pending descent or hide.
        if (! tempAir._TweenUp.IsPlaying())
        {
            tempAir._TweenUp.GotoWaypoint(1,false);
            tempAir.plane.SetActive(true);
            tempAir._TweenUp.OnComplete(null);
            tempAir._TweenUp.Play();
        }
    }
    /// <summary>
    /// 飞机映射
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    private AirPlane Mapping(int i)
    {
        AirPlane temp;
        // 1 is Ordinary, 2 is Vip and 3 is Bianconer, which differs from the AirType order; any
        // other number gives null.
        switch (i)
        {
            case 1:
                temp = Ordinary;
                break;
            case 2:
                temp = Vip;
                break;
            case 3:
                temp = Bianconer;
                break;
            default:
                temp = null;
                break;
        }
        return temp;
    }
}

public class AirPlane
{
    /// <summary>
    /// 飞机
    /// </summary>
    public GameObject plane;
    /// <summary>
    /// 飞机朝天上飞
    /// </summary>
    public Tween _TweenUp;
    /// <summary>
    /// 飞机飞下来
    /// </summary>
    public Tween _TweenDown;
    public AirType _Type;
    public AirPlane(GameObject plane,AirType _Type)
    {
        this.plane = plane;
        this._Type = _Type;
        if(plane != null)
        {
            DOTweenPath[] DoArr = plane.GetComponents<DOTweenPath>();
            if(DoArr != null)
            {
                // Paths with fewer than two waypoints count as the descent and all others as the
                // ascent; the last path of each kind wins, and a null plane leaves both tweens
                // null.
                for (int i = 0; i < DoArr.Length; i++)
                {
                    if (DoArr[i].wps.Count < 2)
                    {
                        _TweenDown = DoArr[i].GetTween();
                    }
                    else
                    {
                        _TweenUp = DoArr[i].GetTween();
                    }
                }
            }
           
        }
    }
    public enum AirType
    {
        VipPlayer, BianconerPlayer, OrdinaryPlayer, 
    }
}
