/*
 * Android test screen for platform features. Start fetches the current Unity activity and
 * activates the Play Games platform. OnGUI buttons then call named Java methods on that activity
 * for push registration, product info, test purchases, local push and guest IDs, or sign in and
 * out through Play Games. Results are shown through the activity's showToast method, so Start must
 * have run before any button is pressed.
 */
using UnityEngine;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.Android;

public partial class ESTestCross : MonoBehaviour
{

    private AndroidJavaObject currentActivity = null;
    private AndroidJavaClass unityPlayer = null;
    /// <summary>
    /// Default Play Games configuration, built once and shared by all instances.
    /// </summary>
    static PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

    void Start()
    {
        unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // currentActivity is read from UnityPlayer's static field.
        currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        PlayGamesPlatform.InitializeInstance(config);
        // recommended for debugging:
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();

    }

    void SignIn()
    {
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            // Authentication runs only when not already signed in; the callback reports success or
            // failure by log and toast and reads the email and ID token into locals.
            Social.Active.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("userName:" + ((PlayGamesLocalUser)Social.localUser).userName);
                    Debug.Log("登录成功");
                    var email = ((PlayGamesLocalUser)Social.localUser).Email;
                    var idToken = ((PlayGamesLocalUser)Social.localUser).GetIdToken();
                    currentActivity.Call("showToast", "登录成功");
                }
                else
                {
                    Debug.Log("登录失败");
                    currentActivity.Call("showToast", "登录失败");
                }
            });
        }
        else
        {
            currentActivity.Call("showToast", "已经登录");
        }
    }

    void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
        currentActivity.Call("showToast", "SignOut");
    }

    void OnGUI()
    {
        // Font sizes are set on the shared GUI skin every frame, and the button rectangles are
        // fixed screen pixels.
        GUI.skin.textArea.fontSize = 50;
        GUI.skin.button.fontSize = 50;
        if (GUI.Button(new Rect(100, 200, 500, 150), "注册推送"))
        {
            SDKInterface.Instance.RegisterForNotifications();
        }

        if (GUI.Button(new Rect(600, 200, 500, 150), "购买id信息"))
        {
            currentActivity.Call("getSkuInfo");
        }

        if (GUI.Button(new Rect(100, 460, 220, 150), "购买成功"))
        {
            // Each Android test product ID is passed as the single argument to the Java purchase
            // method.
            test("android.test.purchased");
        }

        if (GUI.Button(new Rect(350, 460, 220, 150), "购买取消"))
        {
            test("android.test.canceled");
        }

        if (GUI.Button(new Rect(600, 460, 220, 150), "已退款"))
        {
            test("android.test.refunded");
        }

        if (GUI.Button(new Rect(800, 460, 220, 150), "不可用"))
        {
            test("android.test.item_unavailable");
        }

        if (GUI.Button(new Rect(100, 800, 250, 150), "登录"))
        {
            SignIn();
        }

        if (GUI.Button(new Rect(500, 800, 250, 150), "登出"))
        {
            SignOut();
        }

        if (GUI.Button(new Rect(100, 1000, 250, 150), "本地推送"))
        {
            currentActivity.Call("showLocalPush");
        }

        if (GUI.Button(new Rect(100, 1300, 250, 150), "guest id"))
        {
            // Errors from the Java call are caught and logged, so the rest of the GUI frame still
            // runs.
            try
            {
                userId = currentActivity.Call<string>("registGuestID");
                currentActivity.Call("showToast", userId);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }

    /// <summary>
    /// The params array is forwarded as the argument list of the Java purchase call.
    /// </summary>
    private void test(params object[] args)
    {
        currentActivity.Call("purchase", args);
    }

    private void RemoteNotificationTokenCallback(string message)
    {
        Debug.Log("message " + message);
        currentActivity.Call("showToast", message);
    }
    private void GernerateGuestIDCallback(string message)
    {
        // Empty or null messages are ignored; otherwise the ID is saved in PlayerPrefs under
        // USER_ID_TEMP, kept in userId and shown.
        if (!string.IsNullOrEmpty(message))
        {
            PlayerPrefs.SetString(USER_ID_TEMP, message);
            userId = message;
            currentActivity.Call("showToast", userId);
        }
    }
}
