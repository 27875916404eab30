// Stand-in for the Facebook SDK for Unity (Facebook.Unity and Facebook.MiniJSON): a sign-in service, not rebuilt.
// It records what it is asked; nobody is ever signed in, so log-ins and Graph calls answer as cancelled.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET = 0, POST = 1, DELETE = 2 }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
    }
    public interface ILoginResult : IResult { }
    public interface IGraphResult : IResult { }

    internal sealed class Result : ILoginResult, IGraphResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
        public string RawResult { get; set; }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string UserId { get; internal set; }
    }

    public static class AppEventName
    {
        public const string AchievedLevel = "fb_mobile_level_achieved";
        public const string CompletedRegistration = "fb_mobile_complete_registration";
        public const string CompletedTutorial = "fb_mobile_tutorial_completion";
        public const string ContentView = "fb_mobile_content_view";
        public const string Purchased = "fb_mobile_purchase";
    }

    public static class AppEventParameterName
    {
        public const string NumItems = "fb_num_items";
        public const string ContentID = "fb_content_id";
        public const string ContentType = "fb_content_type";
        public const string Currency = "fb_currency";
    }

    public static class FB
    {
        /// <summary>Every app event logged, as "name" or "name {param=value, ...}".</summary>
        public static readonly List<string> LoggedEvents = new List<string>();

        public static bool IsInitialized { get; private set; }
        /// <summary>
        /// Always false in this stub, whereas the SDK reports whether a user is signed in.
        /// </summary>
        public static bool IsLoggedIn { get { return false; } }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void Init(string appId, string clientToken, bool cookie, bool logging, bool status, bool xfbml, bool frictionlessRequests,
            string authResponse, string javascriptSDKLocale, HideUnityDelegate onHideUnity, InitDelegate onInitComplete)
        {
            Init(onInitComplete, onHideUnity, authResponse);
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            // Answers at once with a cancelled result, where the SDK shows its log-in dialog
            // first.
            callback?.Invoke(new Result { RawResult = "{\"cancelled\":true}", Error = null });
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            // No Graph request is sent; the callback always gets an error, unlike the SDK.
            callback?.Invoke(new Result { RawResult = "", Error = "not signed in" });
        }

        /// <summary>
        /// Empty body here; the SDK signs the user out.
        /// </summary>
        public static void LogOut() { }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            string entry = logEvent;
            if (parameters != null && parameters.Count > 0)
            {
                List<string> parts = new List<string>();
                foreach (var p in parameters) parts.Add(p.Key + "=" + p.Value);
                entry += " {" + string.Join(", ", parts) + "}";
            }
            LoggedEvents.Add(entry);
        }
    }
}

namespace Facebook.MiniJSON
{
    public static class Json
    {
        /// <summary>JSON text to Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, double, bool or null.</summary>
        public static object Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json)) return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement);
            }
            catch (JsonException) { return null; }
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> d = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Convert(p.Value);
                    return d;
                case JsonValueKind.Array:
                    List<object> l = new List<object>();
                    foreach (JsonElement i in e.EnumerateArray()) l.Add(Convert(i));
                    return l;
                case JsonValueKind.String: return e.GetString();
                // Every number comes back as a double here, whereas MiniJSON gives integers as
                // long.
                case JsonValueKind.Number: return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
