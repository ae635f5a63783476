// Stand-in for Google Play Games plugin for Unity (GooglePlayGames): the platform behind Social and its local user.
// Sign-in answers as the player whose id the environment variable GOOGLE_PLAY_GAMES_USER_ID names
// (display name from GOOGLE_PLAY_GAMES_USER_NAME, else the id); with it unset the sign-in fails.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    /// <summary>What the game asks of sign-in; the stand-in's sign-in needs none of it.</summary>
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder RequestIdToken()
            {
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform();
                }
                return instance;
            }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration config)
        {
        }

        /// <summary>Makes this the platform that Social uses.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void SignOut()
        {
            user.SignOut();
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        public string id { get; private set; }

        public string userName { get; private set; }

        public void Authenticate(Action<bool, string> callback)
        {
            string playerId = Environment.GetEnvironmentVariable("GOOGLE_PLAY_GAMES_USER_ID");
            bool success = !string.IsNullOrEmpty(playerId);
            if (success)
            {
                string name = Environment.GetEnvironmentVariable("GOOGLE_PLAY_GAMES_USER_NAME");
                id = playerId;
                userName = string.IsNullOrEmpty(name) ? playerId : name;
            }
            if (PlayGamesPlatform.DebugLogEnabled)
            {
                Debug.Log(" *** [Play Games Plugin] Authenticate: " + (success ? "signed in as " + id : "sign-in failed"));
            }
            SdkCallbacks.Post(() => callback(success, success ? "Authentication succeeded" : "Authentication failed"));
        }

        internal void SignOut()
        {
            id = null;
            userName = null;
        }
    }
}
