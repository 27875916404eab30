using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One HTTP GET on its own object: the result comes back as (body, status), with an empty body and status -1
/// when the request fails or takes longer than its timeout.
/// </summary>
public class ClientAsyncHttp : MonoBehaviour
{
    private string m_url;
    private Action<string, int> m_onResult;
    private float m_timeout;

    public static ClientAsyncHttp Create(string url, Action<string, int> onResult, float timeoutSec)
    {
        ClientAsyncHttp http = new GameObject("ClientAsyncHttp").AddComponent<ClientAsyncHttp>();
        http.m_url = url;
        http.m_onResult = onResult;
        http.m_timeout = timeoutSec;
        return http;
    }

    public void Request(object body)
    {
        StartCoroutine(Get());
    }

    private IEnumerator Get()
    {
        WWW www = new WWW(m_url);
        float start = Time.realtimeSinceStartup;
        while (!www.isDone && Time.realtimeSinceStartup - start < m_timeout)
        {
            yield return null;
        }
        if (www.isDone && www.error == null)
        {
            m_onResult(www.text, 200);
        }
        else
        {
            Debug.LogWarning("HTTP GET failed: " + m_url + " " + (www.isDone ? www.error : "timeout"));
            m_onResult(string.Empty, -1);
        }
    }

    private void OnDestroy()
    {
        Destroy(gameObject);
    }
}
