/*
 * Holds process-wide static settings for game mode, networking, battle type and recount options.
 * It also provides logging that is silent unless debugging is on, projection of a scene position
 * onto a UI element through viewport coordinates, and loading of attacker and defender hero ids
 * from a local text file. No instance state is used, so every member works without a GlobalValue
 * object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

//游戏全局参数管理
public class GlobalValue : MonoBehaviour
{
    //游戏的模式
    public static GameEnum.GameType GameMode;
    //是否使用网络
    public static bool UseNet = true;
    //战斗的类型，主线战或者英雄战
    public static GameEnum.BattleType BattleType = GameEnum.BattleType.HeroBattle;
    //是否开启复查模式
    public static GameEnum.GameRecountMode RecountMode = GameEnum.GameRecountMode.Off;
    //复查结算的方式
    public static GameEnum.ReportCalulate ReportType;
    //当前运行模式
    public static GameEnum.RunMode RunMode;
    //是否需要调试
    private static bool m_isDebug = false;
    //是否是在场景中调试
    private static bool m_isSceneTest = false;

    /// <summary>
    /// Read-only from outside. Every DebugLog, DebugWarning and DebugError call is discarded while
    /// this is false.
    /// </summary>
    public static bool IsDebug { get { return m_isDebug; } }

    public static bool IsSceneTest
    {
        get
        {
            return m_isSceneTest;
        }

        set
        {
            m_isSceneTest = value;
        }
    }

    //和日志相关的方法
    #region
    private static string LogContent = string.Empty;

    public static void DebugLog(string text)
    {
        if (IsDebug)
        {
            Debug.Log(text);
        }
    }

    public static void DebugWarning(string text)
    {
        if (IsDebug)
        {
            Debug.LogWarning(text);
        }
    }

    public static void DebugError(string text)
    {
        if (IsDebug)
        {
            Debug.LogError(text);
        }
    }
    #endregion

    /// <summary>
    /// Unlike the log helpers, this draws whether or not debugging is on.
    /// </summary>
    public static void DebugDrawLine(Vector3 from, Vector3 to, Color color, float duration = 0f)
    {
        Debug.DrawLine(from, to, color, duration);
    }

    /// <summary>
    /// Converts through the viewport, so the two cameras may differ in size and projection. The
    /// target moves only when some axis differs by 0.05 or more, and its local z is then forced to
    /// 0 so it stays on its parent's plane.
    /// </summary>
    public static void ScenePositionToUIPosition(Camera sceneCamera, Camera uiCamera, Vector3 posInScene, Transform uiTarget)
    {
        Vector3 posOnViewport = sceneCamera.WorldToViewportPoint(posInScene);
        Vector3 realPosInUI = uiCamera.ViewportToWorldPoint(posOnViewport);

        if (!EqualApproximately(uiTarget.position, realPosInUI))
        {
            uiTarget.position = realPosInUI;
            var localPosition = uiTarget.localPosition;
            localPosition.z = 0;
            uiTarget.localPosition = localPosition;
        }
    }

    /// <summary>
    /// Uses a strict per-axis comparison: a difference of exactly 0.05 counts as not equal.
    /// </summary>
    public static bool EqualApproximately(Vector3 a, Vector3 b, float appValue = 0.05f)
    {
        return (Math.Abs(a.x - b.x) < appValue && Math.Abs(a.y - b.y) < appValue && Math.Abs(a.z - b.z) < appValue);
    }

    public static void ScenePositionToUIPosition(Camera sceneCamera, Camera uiCamera, Vector3 posInScene, Transform uiTarget, Vector2 offset)
    {
        ScenePositionToUIPosition(sceneCamera, uiCamera, posInScene, uiTarget);
        // The offset is applied in local space after the projection and after z is zeroed.
        uiTarget.localPosition += (Vector3)offset;
    }


    /// <summary>
    /// 模拟Unity的Quaternion.Euler(Vector3 eulers)方法，test而已
    /// </summary>
    public static Quaternion Euler(Vector3 rotation)
    {
        float testAngle = (rotation.y / 360) * Mathf.PI * 2;
        float value1 = 0;
        float value2 = Mathf.Sin(rotation.y / 2) * Mathf.Cos(rotation.z / 2) * Mathf.Cos(rotation.x / 2) + Mathf.Cos(rotation.y / 2) * Mathf.Sin(rotation.z / 2) * Mathf.Sin(rotation.x / 2);
        float value3 = 0;
        float value4 = Mathf.Cos(rotation.y / 2);
        // Returns a rotation about the world up axis only, with rotation.y read as degrees. For y
        // = 90, testAngle = π/2 and the result is (0, 0.707, 0, 0.707).
        return new Quaternion(Vector3.up.x * Mathf.Sin(testAngle / 2), Vector3.up.y * Mathf.Sin(testAngle / 2), Vector3.up.z * Mathf.Sin(testAngle / 2), Mathf.Cos(testAngle / 2));
    }

    //去读本地的战斗配置表.dll文件
    public static List<int>[] ReadHeroConfig()
    {
        // The relative path resolves against the process's current directory.
        string[] heroConifg = File.ReadAllLines("Resources/PeldaVex/FightHeroConfig.dll");
        List<int>[] datas = new List<int>[2];
        List<int> atkHeros = new List<int>();
        List<int> defHeros = new List<int>();
        datas[0] = atkHeros;
        datas[1] = defHeros;
        foreach (string s in heroConifg)
        {
            // "attacker= 1001" becomes 1001 in datas[0]. int.Parse throws if anything besides the
            // number is left after the prefix is removed.
            if (s.Contains("attacker= "))
            {
                string temp = s.Replace("attacker= ", string.Empty);
                GlobalValue.DebugError("攻击方英雄" + temp);
                atkHeros.Add(int.Parse(temp));
            }
            if (s.Contains("defender= "))
            {
                string temp = s.Replace("defender= ", string.Empty);
                DebugError("防守方英雄" + temp);
                defHeros.Add(int.Parse(temp));
            }
        }
        return datas;
    }
}
