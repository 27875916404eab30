// Stand-in for the Google Play Games plugin (GooglePlayGames, a sign-in service, not rebuilt): it keeps its
// configuration and becomes the engine's active social platform, but nobody is ever signed in.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public string id { get { return string.Empty; } }
        public string userName { get { return string.Empty; } }
        public string Email { get { return string.Empty; } }
        public string GetIdToken() { return string.Empty; }
        public bool authenticated { get { return false; } }
        public void Authenticate(Action<bool> callback) { callback(false); }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform s_instance;

        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesClientConfiguration? Configuration { get; private set; }

        public static PlayGamesPlatform Instance
        {
            get { return s_instance ?? (s_instance = new PlayGamesPlatform()); }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Configuration = configuration; }

        /// <summary>Makes Play Games the engine's social platform (Social.Active).</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        readonly PlayGamesLocalUser m_user = new PlayGamesLocalUser();
        public ILocalUser localUser { get { return m_user; } }

        public bool IsAuthenticated() { return m_user.authenticated; }
        public void SignOut() { }
    }
}
