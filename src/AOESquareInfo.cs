/*
 * Tests whether a point lies inside a rotated rectangle of effect. The four corners are built from
 * the centre plus an offset turned by the rotation, with half the length along local forward/back
 * and half the width along local left/right. The point is then checked against each edge by the
 * sign of a cross product's Y part. In debug mode it draws the outline and a line to the target,
 * coloured by the result.
 */
using UnityEngine;

public class AOESquareInfo:AOEInfo
{
    public Vector2 Length_Width = new Vector2(0, 0); // x长 y宽
    public Vector3 CenterOffset = Vector3.zero;
    public float Length
    {
        get
        {
            return Length_Width.x;
        }
    }
    public float Width
    {
        get
        {
            return Length_Width.y;
        }
    }
    public override Vector3 realCenter
    {
        get
        {
            // The offset is turned by realRotation, so it stays in the area's local frame and
            // moves with its facing.
            return center + GlobalValue.Euler(realRotation) * CenterOffset;
        }
    } 

    Vector3 UpLeftPoint
    {
        get
        {
            Vector3 c = GlobalValue.Euler(realRotation) * Vector3.left * Width / 2 + realCenter +
                GlobalValue.Euler(realRotation) * Vector3.forward * Length / 2;

            return c;
        }
    }
    Vector3 UpRightPoint
    {
        get
        {
            Vector3 d = GlobalValue.Euler(realRotation) * Vector3.right * Width / 2 + realCenter +
                GlobalValue.Euler(realRotation) * Vector3.forward * Length / 2;
            return d;
        }
    }
    Vector3 BackLeftPoint
    {
        get
        {
            Vector3 a = GlobalValue.Euler(realRotation) * Vector3.left * Width / 2 + realCenter +
                GlobalValue.Euler(realRotation) * Vector3.back * Length / 2;
            return a;
        }
    }
    Vector3 BackRightPoint
    {
        get
        {
            Vector3 b = GlobalValue.Euler(realRotation) * Vector3.right * Width / 2 + realCenter +
                GlobalValue.Euler(realRotation) * Vector3.back * Length / 2;
            return b;
        }
    }
    public override Vector3 realRotation
    {
        get
        {
            // Only the Y (yaw) part receives rotationOffset.
            return new Vector3(rotation.x, rotation.y + rotationOffset, rotation.z);
        }
    }
    public static readonly SkillEnum.AOEType type = SkillEnum.AOEType.Square;

    public override bool InsideOfMe(Vector3 target)
    {
        bool isInSide = false;
        // The corners are walked BackLeft, UpLeft, UpRight, BackRight, and each value is the Y of
        // edge × (target minus a point on that edge). For width 2, length 4, centre at origin and
        // no rotation, target (2,0,0) gives -4 on the right edge and is outside.
        float what1 = Vector3.Cross(UpLeftPoint - BackLeftPoint, target - BackLeftPoint).y;
        float what2 = Vector3.Cross(UpRightPoint - UpLeftPoint, target - UpRightPoint).y;
        float what3 = Vector3.Cross(BackRightPoint - UpRightPoint, target - BackRightPoint).y;
        float what4 = Vector3.Cross(BackLeftPoint - BackRightPoint, target - BackRightPoint).y;
        // On an edge counts as inside. With the default zero size, all corners coincide, every
        // product is 0, and every target counts as inside.
        isInSide = what1 >= 0 && what2 >= 0 && what3 >= 0 && what4 >= 0;
        Color linecolor = !isInSide ? Color.red : Color.green;
        // 显示Debuglog
        Color c = Color.cyan;

        if (GlobalValue.IsDebug)
        {
            GlobalValue.DebugDrawLine(UpLeftPoint, UpRightPoint, c, LINE_DISAPEAR_TIME);
            GlobalValue.DebugDrawLine(UpLeftPoint, BackLeftPoint, c, LINE_DISAPEAR_TIME);

            GlobalValue.DebugDrawLine(BackLeftPoint, BackRightPoint, c, LINE_DISAPEAR_TIME);
            GlobalValue.DebugDrawLine(UpRightPoint, BackRightPoint, c, LINE_DISAPEAR_TIME);

            GlobalValue.DebugDrawLine(realCenter, target, linecolor, LINE_DISAPEAR_TIME);
        }
      
        return isInSide;
    }
}
