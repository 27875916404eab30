/*
 * Provides a Unity test screen for Android platform calls. Start gets the current Unity activity
 * and activates Google Play Games. OnGUI draws buttons that call Java methods on that activity for
 * push registration, product info, test purchases, local push and guest IDs, plus Play Games
 * sign-in and sign-out. Results are shown through the activity's showToast method.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class ESTestCross:MonoBehaviour {
    AndroidJavaClass unityPlayer;
    AndroidJavaObject currentActivity;
    AndroidJavaClass androidCall;
    string userId;
    const string USER_ID_TEMP = "user_id_temp";
    /// <summary>
    /// Built once from the default builder and shared by all instances.
    /// </summary>
    static PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

    void Start()
    {
        unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // Every later Java call goes through currentActivity, so the OnGUI buttons depend on Start
        // having run.
        currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        PlayGamesPlatform.InitializeInstance(config);
        // recommended for debugging:
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
    }

    void SignIn()
    {
        // Authentication runs only when Play Games reports no signed-in user; otherwise a toast
        // says so. The callback runs later with the outcome.
        if (!PlayGamesPlatform.Instance.IsAuthenticated()) { Social.Active.localUser.Authenticate(success => {
                if (success)
                {
                    Debug.Log("userName:" + Social.localUser.userName);
                    Debug.Log("登录成功");
                    string email = ((PlayGamesLocalUser)Social.localUser).Email;
                    string token = ((PlayGamesLocalUser)Social.localUser).GetIdToken();
                    currentActivity.Call("showToast", new object[]{"登录成功"});
                } else
                {
                    Debug.Log("登录失败");
                    currentActivity.Call("showToast", new object[]{"登录失败"});
                }
                // handle success or failure
            }); } else
        {
            currentActivity.Call("showToast", new object[]{"已经登录"});
        }
    }

    void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
        currentActivity.Call("showToast", new object[]{"SignOut"});
    }

    void OnGUI() {
        // OnGUI runs on each GUI event, so the font sizes are reapplied every time before the
        // buttons are drawn. Rect values are pixel x, y, width and height.
        GUI.skin.textArea.fontSize = 50;
        GUI.skin.button.fontSize = 50;
        if (GUI.Button(new Rect(100, 200, 500, 150), "注册推送"))
        {
            SDKInterface.Instance.RegisterForNotifications(null);
        }
        if (GUI.Button(new Rect(600, 200, 500, 150), "购买id信息"))
        {
            currentActivity.Call("getSkuInfo");
        }

        if (GUI.Button(new Rect(100, 460, 220, 150), "购买成功"))
        {
            // These product IDs are Google Play Billing's reserved static test IDs, and each one
            // produces a fixed purchase outcome.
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
            // A failing Java call is logged instead of escaping OnGUI.
            try
            {
                userId = currentActivity.Call<string>("registGuestID");
                currentActivity.Call("showToast", new object[]{userId});
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        }
    }

    void test(params object[] args) {
        currentActivity.Call("purchase", args);
    }

    void RemoteNotificationTokenCallback(string message)
    {
        Debug.Log("message " + message);
        currentActivity.Call("showToast", new object[]{message});
    }

    void GernerateGuestIDCallback(string message)
    {
        // Null or empty messages are ignored; otherwise the ID is saved to PlayerPrefs under
        // USER_ID_TEMP and kept in userId.
        if (!string.IsNullOrEmpty(message))
        {
            PlayerPrefs.SetString(USER_ID_TEMP, message);
            userId = message;
            currentActivity.Call("showToast", new object[]{userId});
        }
    }
}    
