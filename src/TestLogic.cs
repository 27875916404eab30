/*
 * Holds tuning values for a test actor, with AttackDistance read by TestAI. When showGizmos is
 * set, it draws a black radius-10 circle gizmo in local space.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Rendering;

public class TestLogic : MonoBehaviour {
    public float HP = 50;
    public float AttackDistance = 8;

    public Vector2 square = new Vector2(0, 0);
    public Vector3 squareoffset = Vector3.zero;
    public float sectorAngle = 120;
    public float sectorRadius = 6;
    public bool showGizmos;

    void Update () {
        
    }

    void OnDrawGizmos()
    {
        if (!showGizmos)
        {
            return;
        }

        //矩阵函数赋值，左乘该矩阵
        Gizmos.matrix = transform.localToWorldMatrix;
        //设置颜色，在接下来的操作都以该颜色做为默认色
        Gizmos.color = Color.black;

        //设置弧度制的度数值
        float step = 0.01f;
        //设置半径
        float radius = 10f;

        Vector3 fixedOffSet = FightUI.squareOffSet;
        Vector3 lineStart = Vector3.zero + fixedOffSet, lineEnd = Vector3.zero;

        // A step of 0.01 radians gives about 629 points around the circle.
        for (float i = 0; i < Mathf.PI*2; i += step)
        {
            //起点是Vector3(cos(度数 * pi /180) * radius,0,sin(度数 * pi /180) * radius)
            float x = radius * Mathf.Cos(i);//半径乘以余弦的度数值
            float z = radius * Mathf.Sin(i);//半径乘以正弦的度数制
            Vector3 pos = new Vector3(x, 0, z);

            // The first point is only stored, and lineStart is then overwritten, so the FightUI
            // offset never reaches a drawn line.
            if (i == 0)
            {
                lineEnd = pos;
            }
            else
            {
                Gizmos.DrawLine(lineStart, pos);
            }

            lineStart = pos;
        }
        // Joins the last point back to the first to close the circle.
        Gizmos.DrawLine(lineEnd, lineStart);
    }
}
