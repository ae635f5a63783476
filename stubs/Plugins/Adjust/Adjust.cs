// Stand-in for the Adjust analytics SDK for Unity (com.adjust.sdk): start and events are taken and do nothing more.
using System;
using UnityEngine;

namespace com.adjust.sdk
{
    public enum AdjustLogLevel
    {
        Verbose = 1
    }

    public class AdjustEventSuccess
    {
    }

    public class AdjustEventFailure
    {
    }

    public class AdjustConfig
    {
        public AdjustConfig(string appToken, AdjustEnvironment environment)
        {
        }

        public void setLogLevel(AdjustLogLevel logLevel)
        {
        }

        public void setEventSuccessDelegate(Action<AdjustEventSuccess> eventSuccessDelegate, string sceneName = "Adjust")
        {
        }

        public void setEventFailureDelegate(Action<AdjustEventFailure> eventFailureDelegate, string sceneName = "Adjust")
        {
        }
    }

    public class AdjustEvent
    {
        public AdjustEvent(string eventToken)
        {
        }
    }

    public class Adjust : MonoBehaviour
    {
        public bool startManually = true;
        public bool eventBuffering = false;
        public AdjustEnvironment environment = AdjustEnvironment.Sandbox;

        /// <summary>
        /// Here start and trackEvent do nothing, whereas the Adjust SDK starts tracking and sends
        /// events, so no event delegate is ever called.
        /// </summary>
        public static void start(AdjustConfig adjustConfig)
        {
        }

        public static void trackEvent(AdjustEvent adjustEvent)
        {
        }
    }
}
