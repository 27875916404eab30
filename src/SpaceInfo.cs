/*
 * Describes area-of-effect shapes placed by a center and a rotation, each able to test whether a
 * world position falls inside. The sector subclass first checks the distance from its offset
 * center against the radius, then the angle between its facing and the target direction against
 * half its spread.
 */
using UnityEngine;

public abstract class AOEInfo
{
    /// <summary>
    /// Duration of the debug lines drawn during InsideOfMe; one value shared by every shape.
    /// </summary>
    public static float LINE_DISAPEAR_TIME;

    public Vector3 center;
    public Vector3 rotation;
    public float rotationOffset;

    public abstract bool InsideOfMe(Vector3 position);

    /// <summary>
    /// Virtual so a shape can derive these from the stored fields; the sector adds centerOffset to
    /// center and rotationOffset to the yaw.
    /// </summary>
    public virtual Vector3 realCenter { get; set; }
    public virtual Vector3 realRotation { get; set; }
}

public class AOESectorInfo : AOEInfo
{
    public static readonly SkillEnum.AOEType type = SkillEnum.AOEType.Sector;

    public float radius;
    public float angle;

    public Vector3 centerVector = Vector3.forward;
    public Vector3 centerOffset = Vector3.zero;

    /// <summary>
    /// Half of the full spread, since the target may lie on either side of the facing: an angle of
    /// 90 allows up to 45 degrees off.
    /// </summary>
    public float GetSideAngle { get { return angle / 2; } }

    public override Vector3 realCenter { get { return centerOffset + center; } }
    public override Vector3 realRotation { get { return new Vector3(rotation.x, rotation.y + rotationOffset, rotation.z); } }

    /// <summary>
    /// 主方位是否在扇形的范围之内
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public override bool InsideOfMe(Vector3 target)
    {
        // Point A is the radius end along the facing; its direction is the reference for the angle
        // test.
        Vector3 radiusVector = Vector3.forward * radius; // （按默认朝向，） 圆心到圆上的单位向量（具体距离由radius决定）
        Quaternion quaternion = GlobalValue.Euler(realRotation);// 当前技能的朝向
        Vector3 lineSectionA = realCenter + quaternion * radiusVector; // 半径边A的位置
        if (GlobalValue.IsDebug)
            GlobalValue.DebugDrawLine(realCenter, lineSectionA, Color.red, LINE_DISAPEAR_TIME);

        // Points B and C, the two edges of the sector, feed only the debug drawing; the inside
        // test uses only the distance and the angle to A.
        Vector3 vectorLeft = Vector3.left * radius; // （按默认朝向，） 圆心到圆上的单位向量（具体距离由radius决定）
        Vector3 lineSectionB = realCenter + quaternion * GlobalValue.Euler(new Vector3(0f, 90f - GetSideAngle, 0f)) * vectorLeft; // 半径边B的位置
        if (GlobalValue.IsDebug)
            GlobalValue.DebugDrawLine(realCenter, lineSectionB, Color.red, LINE_DISAPEAR_TIME);

        Vector3 vectorRight = Vector3.right * radius; // （按默认朝向，） 圆心到圆上的单位向量（具体距离由radius决定）
        Vector3 lineSectionC = realCenter + quaternion * GlobalValue.Euler(new Vector3(0f, -(90f - GetSideAngle), 0f)) * vectorRight; // 半径边C的位置
        if (GlobalValue.IsDebug)
            GlobalValue.DebugDrawLine(realCenter, lineSectionC, Color.red, LINE_DISAPEAR_TIME);

        // 距离超过圆环半径则未进入
        if (Vector3.Distance(realCenter, target) > radius) return false;

        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugDrawLine(realCenter, realCenter + (lineSectionA - realCenter).normalized * radius, Color.grey, LINE_DISAPEAR_TIME);
            GlobalValue.DebugDrawLine(realCenter, realCenter + (target - realCenter).normalized * Mathf.Min(radius, Vector3.Distance(realCenter, target)),
                Mathf.Abs(Vector3.Angle((lineSectionA - realCenter).normalized, (target - realCenter).normalized)) > GetSideAngle ? Color.yellow : Color.green, LINE_DISAPEAR_TIME);
        }
        // 夹角大于扇形范围则为未进入
        Vector3 realRotationVector = lineSectionA - realCenter;
        // Vector3.Angle and Vector3.Distance work in 3D, so a target above or below the sector
        // counts its vertical offset in both tests; a target exactly at the radius or exactly at
        // half the angle is inside.
        if (Mathf.Abs(Vector3.Angle(realRotationVector.normalized, (target - realCenter).normalized)) > GetSideAngle) return false;
        return true;
    }
}
