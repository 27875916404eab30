/*
 * SkillResult subtype adding a break skill id and fly targets.
 */
using UnityEngine;
using System.Collections.Generic;

public class VideoPlaySkillResult : SkillResult
{
    public VideoPlaySkillResult()
    {

    }
    public int BreakSKillID { get; set; }
    public List<VideoPlayActor> FlyTarget { get; set; }
}
