using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using SLua;
using UnityEngine;

/// <summary>
/// HTTP for the game's scripts. Requests run in the background; their answers are handed to the callbacks on the
/// main thread, in the next Update: a success callback gets the body, a failure callback the error.
/// </summary>
[CustomLuaClass]
public class HttpClientManager : CSingletonMonoBehaviour<HttpClientManager>
{
    private static readonly HttpClient s_client = new HttpClient();
    private readonly Queue<Action> m_answers = new Queue<Action>();

    public static HttpClientManager LuaInstance()
    {
        return Instance;
    }

    public void HttpGetDataRequest(string url, LuaFunction onSuccess, LuaFunction onFail)
    {
        HttpGetDataRequest(url, ToAction(onSuccess), ToAction(onFail));
    }

    public void HttpGetDataRequest(string url, Action<string> onSuccess, Action<string> onFail)
    {
        Send(new HttpRequestMessage(HttpMethod.Get, url), onSuccess, onFail, null);
    }

    /// <summary>
    /// Posts data as the request body, as it is.
    /// </summary>
    public void PostData(string url, string data, LuaFunction onSuccess, LuaFunction onFail)
    {
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
        request.Content = new StringContent(data, Encoding.UTF8);
        Send(request, ToAction(onSuccess), ToAction(onFail), null);
    }

    /// <summary>
    /// Posts data as form fields ("a=1&amp;b=2").
    /// </summary>
    public void PostFormData(string url, string data, LuaFunction onSuccess, Action<string> onFail)
    {
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
        request.Content = new StringContent(data, Encoding.UTF8, "application/x-www-form-urlencoded");
        Send(request, ToAction(onSuccess), onFail, null);
    }

    /// <summary>
    /// A GET whose body goes to callback when it succeeds, and whose outcome goes to onResult either way: the body
    /// and the HTTP status, or an empty body and -1 when no answer came.
    /// </summary>
    public void SendHttpWebRequest(string url, LuaFunction callback, Action<string, int> onResult)
    {
        Send(new HttpRequestMessage(HttpMethod.Get, url), ToAction(callback), null, onResult);
    }

    private static Action<string> ToAction(LuaFunction func)
    {
        if (func == null)
        {
            return null;
        }
        return text => func.call(text);
    }

    private async void Send(HttpRequestMessage request, Action<string> onSuccess, Action<string> onFail, Action<string, int> onResult)
    {
        string body = string.Empty;
        string error = null;
        int status = -1;
        try
        {
            using (HttpResponseMessage response = await s_client.SendAsync(request).ConfigureAwait(false))
            {
                status = (int)response.StatusCode;
                body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    error = status + " " + response.ReasonPhrase;
                }
            }
        }
        catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
        {
            error = e.Message;
        }
        lock (m_answers)
        {
            m_answers.Enqueue(() =>
            {
                if (error == null && onSuccess != null)
                {
                    onSuccess(body);
                }
                else if (error != null)
                {
                    Debug.LogWarning("HTTP " + request.Method + " " + request.RequestUri + " failed: " + error);
                    if (onFail != null)
                    {
                        onFail(error);
                    }
                }
                if (onResult != null)
                {
                    onResult(body, status);
                }
            });
        }
    }

    private void Update()
    {
        while (true)
        {
            Action answer;
            lock (m_answers)
            {
                if (m_answers.Count == 0)
                {
                    return;
                }
                answer = m_answers.Dequeue();
            }
            answer();
        }
    }
}
