// Stand-in for the Heyzap ads SDK for Unity (Heyzap): every fetch loads an ad, and every ad shown is watched to the end.
// While a video plays the game does not run (the ad's own screen covers it): Show blocks for VideoSeconds of real time.
using System.Threading;

namespace Heyzap
{
    public class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int options)
        {
        }

        public static void SetGdprConsent(bool isGdprConsentGiven)
        {
        }
    }

    /// <summary>One kind of ad: its load state and the game's listener, told by state name.</summary>
    internal class HeyzapAd
    {
        internal const int VideoSeconds = 4;
        const string Tag = "default";

        bool available;
        internal System.Action<string, string> listener;

        void Tell(string state)
        {
            SdkCallbacks.Post(() => { if (listener != null) listener(state, Tag); });
        }

        internal void Fetch()
        {
            if (available)
            {
                return;
            }
            SdkCallbacks.Post(() =>
            {
                available = true;
                if (listener != null) listener("available", Tag);
            });
        }

        internal bool IsAvailable()
        {
            return available;
        }

        internal void Show(string completeState)
        {
            if (!available)
            {
                Tell("failed");
                return;
            }
            available = false;
            Tell("show");
            Thread.Sleep(VideoSeconds * 1000);
            Tell(completeState);
            Tell("hide");
        }
    }

    public class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        static readonly HeyzapAd ad = new HeyzapAd();

        public static void SetDisplayListener(AdDisplayListener listener)
        {
            ad.listener = listener == null ? null : new System.Action<string, string>(listener);
        }

        public static void Fetch()
        {
            ad.Fetch();
        }

        public static bool IsAvailable()
        {
            return ad.IsAvailable();
        }

        public static void Show()
        {
            ad.Show("incentivized_result_complete");
        }
    }

    public class HZVideoAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        static readonly HeyzapAd ad = new HeyzapAd();

        public static void SetDisplayListener(AdDisplayListener listener)
        {
            ad.listener = listener == null ? null : new System.Action<string, string>(listener);
        }

        public static void Fetch()
        {
            ad.Fetch();
        }

        public static bool IsAvailable()
        {
            return ad.IsAvailable();
        }

        public static void Show()
        {
            ad.Show("video_result_complete");
        }
    }
}
