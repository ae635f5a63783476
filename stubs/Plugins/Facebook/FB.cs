// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB): init, log in and out, Graph API calls.
// Log-in answers as the Facebook user whose id the environment variable FACEBOOK_USER_ID names
// (display name from FACEBOOK_USER_NAME, else "User <id>"); with it unset the person cancels the log-in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET
    }

    public static class FB
    {
        static string userId;
        static string userName;
        static string accessToken;

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            SdkCallbacks.Post(() => { if (onInitComplete != null) onInitComplete(); });
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            string id = Environment.GetEnvironmentVariable("FACEBOOK_USER_ID");
            FacebookResult result;
            if (string.IsNullOrEmpty(id))
            {
                result = new FacebookResult(new Dictionary<string, object> { { "cancelled", true } }, null);
                result.Cancelled = true;
            }
            else
            {
                userId = id;
                userName = Environment.GetEnvironmentVariable("FACEBOOK_USER_NAME");
                if (string.IsNullOrEmpty(userName))
                {
                    userName = "User " + id;
                }
                accessToken = Guid.NewGuid().ToString("N");
                // Every requested permission is reported as granted, while with the real SDK the
                // person may decline some.
                result = new FacebookResult(new Dictionary<string, object>
                {
                    { "user_id", userId },
                    { "access_token", accessToken },
                    { "granted_permissions", string.Join(",", new List<string>(permissions).ToArray()) },
                }, null);
            }
            SdkCallbacks.Post(() => { if (callback != null) callback(result); });
        }

        public static void LogOut()
        {
            userId = null;
            userName = null;
            accessToken = null;
        }

        /// <summary>Knows the signed-in user ("/me") and profile pictures ("/{id}/picture...", blank: no art here).</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
        {
            // The method and formData are ignored in this stub.
            string path = query.Split('?')[0].TrimEnd('/');
            FacebookResult result;
            if (path.EndsWith("/picture"))
            {
                result = new FacebookResult(new Dictionary<string, object>(), null);
                result.Texture = new Texture2D(50, 50);
            }
            else if (accessToken == null)
            {
                result = new FacebookResult(null, "An active access token must be used to query information about the current user.");
            }
            else if (path == "/me" || path == "me" || path == "/" + userId)
            {
                result = new FacebookResult(new Dictionary<string, object> { { "id", userId }, { "name", userName } }, null);
            }
            else
            {
                result = new FacebookResult(null, "(#803) Some of the aliases you requested do not exist: " + path);
            }
            SdkCallbacks.Post(() => { if (callback != null) callback(result); });
        }
    }
}
