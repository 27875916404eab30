/*
 * Measures round-trip time to a host with Unity's Ping and reports it through a callback.
 * CreatePing builds a new GameObject carrying the component and stores the address and callback,
 * and StartCheckPing then runs a coroutine that polls every 0.1 seconds. The callback gets the
 * ping time on success or -1 after the timeout, and the object destroys itself only when a
 * callback is set.
 */
using System;
using UnityEngine;
using System.Collections;

public partial class PingTool : MonoBehaviour
{
    /// <summary>
    /// 开始检查
    /// </summary>
    /// <param name="ip">目标服务器IP</param>
    /// <param name="callback">检查结果</param>
    /// <returns></returns>
    public static PingTool CreatePing(string ip , Action<int> callback)
    {
        var go = new GameObject("PingTool", typeof(PingTool));
        var ping = go.GetComponent<PingTool>();
        ping.s_ip = ip;
        ping.s_callback = callback;
        return ping;
    }

    public void StartCheckPing()
    {
        StopCoroutine(PingConnect());
        StartCoroutine(PingConnect());
    }
    /// <summary>
    /// 连接
    /// </summary>
    /// <returns></returns>
    private IEnumerator PingConnect()
    {
        Ping ping = new Ping(s_ip);
        var addTime = 0;
        // Ten polls happen per second, so s_timeout counts seconds: the value 30 that OnDestroy
        // restores allows 300 polls, about 30 seconds.
        var checkTime = s_timeout * 10;
        while (!ping.isDone)
        {
            yield return new WaitForSeconds(0.1f);
            if (addTime > checkTime)
            {
                Debug.LogError("internet error or packet loss!!! ping.time:" + ping.time);
                addTime = 0;
                if(s_callback != null)
                {
                    s_callback(-1);
                    // Destroying the GameObject also removes this component, and its OnDestroy
                    // clears the stored address and callback.
                    Destroy(gameObject);
                }
                yield break;
            }
            addTime++;
        }
        if (ping.isDone)
        {
            Debug.LogError("ping通了 s_ip = " + s_ip + " addTime =  " + addTime + " ||| " + checkTime + ":" + ping.time);
            if (s_callback != null)
            {
                s_callback(ping.time);
                Destroy(gameObject);
            }
            yield return null;
        }
    }

    protected void OnDestroy()
    {
        s_ip = string.Empty;
        s_timeout = 30;
        s_callback = null;
        if(_instance != null)
        {
            _instance = null;
        }
    }
}
