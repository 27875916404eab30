/*
 * Tests whether a point falls inside a circular area of effect, measured on the horizontal plane
 * around a centre shifted by an unrotated offset. When debugging is on, it also draws the ring and
 * a green or red line to the target.
 */
using UnityEngine;
public class AOECircleInfo:AOEInfo
{
    public float radius;
    public Vector3 centerOffset = Vector3.zero;
    
    public override Vector3 realCenter
    {
        get
        {
            // The offset is added as it is, without being turned by any rotation.
            return centerOffset + center;
        }
    }
    public static readonly SkillEnum.AOEType type = SkillEnum.AOEType.Circle;
    public override bool InsideOfMe(Vector3 target)
    {
        int lineNum = 100;
        // These ring points are used only by the debug lines; the hit test below does not read
        // them.
        Vector3[] bianyuanPoints = new Vector3[lineNum];
        for (int i = 0; i < bianyuanPoints.Length-1; i++)
        {
            float angular = 360 / lineNum * i;
            Vector3 ponit = (realCenter) + GlobalValue.Euler(new Vector3(0, angular, 0)) * (Vector3.forward * radius);
            bianyuanPoints[i] = ponit;
        }
        for (int i = 1; i < bianyuanPoints.Length-1; i++)
        {
            if (GlobalValue.IsDebug)
            {
                GlobalValue.DebugDrawLine(bianyuanPoints[i - 1], bianyuanPoints[i], Color.yellow, LINE_DISAPEAR_TIME);
            }
            
            if (i == bianyuanPoints.Length - 1 && (GlobalValue.IsDebug))
            {
                GlobalValue.DebugDrawLine(bianyuanPoints[0], bianyuanPoints[i], Color.yellow, LINE_DISAPEAR_TIME);
            }
        }
        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugDrawLine(realCenter, target, Vector3.Distance(new Vector3(target.x, 0, target.z), new Vector3(realCenter.x, 0, realCenter.z)) <= radius ? Color.green : Color.red, LINE_DISAPEAR_TIME);
        }
        
        // Height is dropped from both points, so only the XZ distance counts: with centre (0,0,0),
        // radius 2 and target (1,5,1), the distance is about 1.41, so the target is inside.
        return Vector3.Distance(new Vector3(target.x, 0, target.z), new Vector3(realCenter.x, 0, realCenter.z)) <= radius;
    }
}
