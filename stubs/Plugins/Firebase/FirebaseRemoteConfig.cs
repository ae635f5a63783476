// Stand-in for Firebase Remote Config for Unity (Firebase.RemoteConfig): there is no console here, so a fetch
// succeeds with no server values and every value comes from the defaults the game set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public enum LastFetchStatus
    {
        Success,
        Failure,
        Pending
    }

    public enum FetchFailureReason
    {
        Throttled = 1,
        Error = 2
    }

    public class ConfigInfo
    {
        public LastFetchStatus LastFetchStatus { get; internal set; }

        public FetchFailureReason LastFetchFailureReason { get; internal set; }
    }

    public struct ConfigValue
    {
        readonly string value;

        internal ConfigValue(string value)
        {
            this.value = value ?? string.Empty;
        }

        public long LongValue
        {
            get { return value.Length == 0 ? 0 : long.Parse(value, CultureInfo.InvariantCulture); }
        }

        public bool BooleanValue
        {
            get
            {
                switch (value.ToLowerInvariant())
                {
                    case "1": case "true": case "t": case "yes": case "y": case "on":
                        return true;
                    case "": case "0": case "false": case "f": case "no": case "n": case "off":
                        return false;
                }
                throw new FormatException("Remote config value \"" + value + "\" is not a boolean.");
            }
        }
    }

    public static class FirebaseRemoteConfig
    {
        static readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
        static Dictionary<string, string> fetched;
        static readonly Dictionary<string, string> active = new Dictionary<string, string>();
        static readonly ConfigInfo info = new ConfigInfo { LastFetchStatus = LastFetchStatus.Pending };

        public static ConfigInfo Info
        {
            get { return info; }
        }

        public static void SetDefaults(IDictionary<string, object> values)
        {
            defaults.Clear();
            foreach (var pair in values)
            {
                defaults[pair.Key] = pair.Value is bool ? ((bool)pair.Value ? "true" : "false") : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// cacheExpiration is ignored and this fetch never fails or gets throttled, unlike the real
        /// service.
        /// </summary>
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            fetched = new Dictionary<string, string>();
            info.LastFetchStatus = LastFetchStatus.Success;
            return Task.FromResult(true);
        }

        /// <summary>Makes the last fetched values the active ones; false when nothing was fetched since.</summary>
        public static bool ActivateFetched()
        {
            if (fetched == null)
            {
                return false;
            }
            active.Clear();
            foreach (var pair in fetched)
            {
                active[pair.Key] = pair.Value;
            }
            fetched = null;
            return true;
        }

        public static ConfigValue GetValue(string key)
        {
            string value;
            if (!active.TryGetValue(key, out value))
            {
                defaults.TryGetValue(key, out value);
            }
            return new ConfigValue(value);
        }
    }
}
