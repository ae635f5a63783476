/*
 * Unity entry component that boots the game, runs it at a fixed 30-step-per-second rate and picks
 * a render resolution from device tier and chosen quality. Awake sets the content scale, frame
 * rate and quality, then starts a coroutine that boots the game two frames later. Update does
 * nothing until Initial is set. After that it turns real frame time into whole game steps, and
 * each step runs Game's fixed update and then drains actions queued through BeginInvoke. Quit and
 * focus handlers send the recorded pings, close services, and schedule or cancel a local
 * notification based on energy.
 */
using System;
using Pk2Proto;
using UnityEngine;
using SuperSocket.ClientEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;


namespace PK2
{
    /// <summary>
    /// The entry for the scene
    /// </summary>
    public class Application : MonoBehaviour
    {
        /// <summary>
        /// Captured once when the type initialises, so later SetResolution calls never change them
        /// and each quality scale is applied to the original size rather than compounding.
        /// </summary>
        public static readonly int width = UnityEngine.Screen.width;
        public static readonly int height = UnityEngine.Screen.height;
        /// <summary>
        /// -1 means no level has been set this session; GetGraphicsQuality then falls back to the
        /// archived value, and the first SetGraphicsQuality call always applies.
        /// </summary>
        private static int quality = -1;

        public uint FrameCount;
        public uint PhysicsFrameCount;
        public static Application Instance;
        /// <summary>
        /// Game clock in milliseconds, advanced by Time.DeltaTimeMs once per game step;
        /// GetFrameTime exposes it.
        /// </summary>
        public uint lastUpdateTime = 1;

        [Range(0, 100)]
        public float TimeScale = 1f;
        public bool Initial;

        /// <summary>
        /// Real seconds per game step; Update consumes accumulated frame time in chunks of this
        /// size.
        /// </summary>
        [NonSerialized]
        public float FrameLength = 1f / 30f;
        public DateTime StartTime;
        float AccumilatedTime;
        
        public uint GetFrameTime
        {
            get { return lastUpdateTime; }
        }

        public ApplicationState ApplicationState
        {
            get;
            set;
        }

        /// <summary>
        /// Filled from any thread under its own lock and drained on the main thread during each
        /// game step.
        /// </summary>
        private Queue<Action> uiActions = new Queue<Action>();
        private List<uint> pings = new List<uint>(1024);

        #region Unity Methods

        void Awake()
        {
            StartTime = DateTime.Now;
            UnityEngine.Screen.sleepTimeout = (int)UnityEngine.SleepTimeout.NeverSleep;
            Instance = this;

            // Scales content against a 480x320 reference using the tighter axis. For 1920x1080,
            // 1920*320=614400 is at least 480*1080=518400, so the scale is 1080/320=3.375.
            if (Screen.width * 320 >= 480 * Screen.height)
            {
                Constants.CONTENT_SCALE = Screen.height / 320f;
            }
            else
            {
                Constants.CONTENT_SCALE = Screen.width / 480f;
            }
            UnityEngine.Application.targetFrameRate = 30;
            ApplicationState = PK2.ApplicationState.Running;
            // The boot is deferred by the coroutine below, which yields two frames before calling
            // GameBoot.
            StartCoroutine(GameBoot());
            LocalNotification.CancelNotification(1);

            // With quality still -1, this applies the archived level and sets the resolution at
            // startup.
            SetGraphicsQuality((HardwareQuality)Archive.GetGraphicsQuality());
        }

        void FixedUpdate()
        {
            PhysicsFrameCount++;
        }

        IEnumerator GameBoot()
        {
            yield return null;
            yield return null;
            global::GameBoot.Instance.Boot();
            yield break;
        }

        public void BeginInvoke(Action action)
        {
            lock (uiActions)
            {
                uiActions.Enqueue(action);
            }
        }

        public void SetPing(uint ping)
        {
            pings.Add(ping);
        }

        /// <summary>
        /// Joins all recorded pings, each followed by a space.
        /// </summary>
        public string GetPings()
        {
            StringBuilder sb = new StringBuilder(1024);
            for (int i = 0; i < pings.Count; i++)
            {
                sb.Append(pings[i].ToString()).Append(" ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Nothing accumulates while uninitialised or paused, so time spent there is never replayed
        /// as a burst of steps later.
        /// </summary>
        void Update()
        {
            if (!Initial)
            {
                return;
            }

            if (ApplicationState == PK2.ApplicationState.Pause)
            {
                return;
            }

            AccumilatedTime += UnityEngine.Time.deltaTime;
            // Runs as many whole steps as fit. With a 0.05 s frame and a step of 1/30 s, one step
            // runs and about 0.0167 s carries over to the next frame.
            while (AccumilatedTime >= FrameLength)
            {
                GameFrameTurn(Time.DeltaTimeMs);
                FrameCount++;
                lastUpdateTime += Time.DeltaTimeMs;
                AccumilatedTime -= FrameLength;
            }
            // Called once per Unity frame, after any steps, even when no step ran.
            Singleton<Game>.Instance.OnRenderUpdate();
        }

        void GameFrameTurn(uint deltaTime)
        {
            UpdateALLIupdate(deltaTime);

            // Checking the count first skips the lock when the queue is empty. Actions queued by
            // the step's own fixed update run in the same step.
            if (uiActions.Count > 0)
            {
                lock (uiActions)
                {
                    while (uiActions.Count > 0)
                    {
                        Action act = this.uiActions.Dequeue();
                        act.Invoke();
                    }
                }
            }

        }

        private void UpdateALLIupdate(uint deltaTime)
        {
            Singleton<Game>.Instance.OnFixedUpdate();
        }

        void OnApplicationQuit()
        {
            if (Win_FAQ.isFAQ)
            {
                Archive.SetGuidLevel(Win_FAQ.beforeGuidLevel);
                Win_FAQ.isFAQ = false;
            }

            string pings = GetPings();
            Pings msg = new Pings();
            // Caps the joined string at 5000 characters before sending.
            msg.PingsStr = pings.Substring(0, Mathf.Min(5000, pings.Length));
            Singleton<Game>.Instance.SendExternalMsg(msg);
            NetClient.Instance.Close();
            GameConfigurations.Instance.Dispose();

            Singleton<SimpleLog>.Instance.Close();
            if (!UnityEngine.Application.isEditor)
            {
                Helpshift.HelpshiftSdk helpshiftSdk = Helpshift.HelpshiftSdk.getInstance();
                helpshiftSdk.logout();
            }
        }

        void OnApplicationFocus(bool focus)
        {
            if(focus)
            {
                LocalNotification.CancelNotification(2);
            }
            else
            {
                // Only schedules when notifications are allowed, player data exists and energy is
                // below the full value of 10.
                bool isOpenNotification = Archive.GetSendNotification();
                if (isOpenNotification && Singleton<DataCenter>.Instance.MyPlayerMsg != null && Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy != 10)
                {
                    uint lastEnergy = 10 - Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy;
                    // Each missing energy point counts as 30 minutes, e.g. energy 7 gives
                    // 3*30*60=5400 s, a notification in 90 minutes; regaining focus cancels it.
                    uint seconds = lastEnergy * 30 * 60;
                    TimeSpan timeSpan = TimeSpan.FromSeconds(seconds);
                    string title = (string)Singleton<TextManager>.Instance["TXT_00283"];
                    string words = (string)Singleton<TextManager>.Instance["TXT_00494"];
                    LocalNotification.SendNotification(2, timeSpan, title, words, new Color32(0xff, 0xff, 0xff, 255), true, true, true, string.Empty, null, "default");
                }
            }
        }

        #endregion

        #region 手機效能等級判斷

        #region SettingQuality

        /// <summary>
        /// Memory is in MB and frequency in MHz. Either 1024 MB or less, or 1500 MHz or less, gives
        /// Low; High needs at least 3000 MB, 1800 MHz and 4 cores; all else is Middle.
        /// </summary>
        public static HardwareQuality HardwareQuality()
        {
            if (SystemInfo.systemMemorySize <= 1024 || SystemInfo.processorFrequency <= 1500)
            {
                return PK2.HardwareQuality.Low;
            }
            if (SystemInfo.systemMemorySize >= 3000 && SystemInfo.processorFrequency >= 1800 && SystemInfo.processorCount >= 4)
            {
                return PK2.HardwareQuality.High;
            }

            return PK2.HardwareQuality.Middle;
        }

        public static HardwareQuality GetGraphicsQuality()
        {
            if (quality == -1)
                return (HardwareQuality)Archive.GetGraphicsQuality();
            return (HardwareQuality)quality;
        }

        #endregion

        #region Quality setting

        /// <summary>
        /// Height over width, so landscape screens give values below 1.
        /// </summary>
        public static float aspect
        {
            get
            {
                return (float)height / (float)width;
            }
        }

        /// <summary>
        /// Returns early when the level is unchanged. Otherwise it stores and archives the level,
        /// recomputes the spectator disable chance, and picks a resolution table by measured device
        /// tier rather than the chosen level.
        /// </summary>
        public static void SetGraphicsQuality(HardwareQuality quality)
        {
            if (Application.quality == (int)quality)
                return;
            Application.quality = (int)quality;
            Archive.SetGraphicsQuality((int)quality);
            SpectatorManager.Instance.disableChance = SpectatorManager.Instance.GetDisableChance();
            switch (HardwareQuality())
            {
                case PK2.HardwareQuality.Low:
                    SetLowDeviceQuality(quality);
                    break;
                case PK2.HardwareQuality.Middle:
                    SetMiddleDeviceQuality(quality);
                    break;
                case PK2.HardwareQuality.High:
                    SetHeightDeviceQuality(quality);
                    break;
            }
        }

        /// <summary>
        /// On Low-tier devices, Low and Middle render at 75% and 80% of the startup size, and High
        /// renders at full size.
        /// </summary>
        static void SetLowDeviceQuality(HardwareQuality quality)
        {
            switch (quality)
            {
                case PK2.HardwareQuality.Low:
                    UnityEngine.Screen.SetResolution((int)(width * 0.75f), (int)(height * 0.75f), true);
                    break;
                case PK2.HardwareQuality.Middle:
                    UnityEngine.Screen.SetResolution((int)(width * 0.8f), (int)(height * 0.8f), true);
                    break;
                case PK2.HardwareQuality.High:
                    UnityEngine.Screen.SetResolution(width, height, true);
                    break;
            }
        }

        /// <summary>
        /// Screens 1920 or more wide get one step smaller, e.g. Low on a 1920x1080 screen gives
        /// 1344x756 instead of 80%.
        /// </summary>
        static void SetMiddleDeviceQuality(HardwareQuality quality)
        {
            switch (quality)
            {
                case PK2.HardwareQuality.Low:
                    if (width >= 1920)
                    {
                        UnityEngine.Screen.SetResolution((int)(width * 0.7f), (int)(height * 0.7f), true);
                    }
                    else
                    {
                        UnityEngine.Screen.SetResolution((int)(width * 0.8f), (int)(height * 0.8f), true);
                    }
                    break;
                case PK2.HardwareQuality.Middle:
                    if (width >= 1920)
                    {
                        UnityEngine.Screen.SetResolution((int)(width * 0.8f), (int)(height * 0.8f), true);
                    }
                    else
                    {
                        UnityEngine.Screen.SetResolution((int)(width * 0.9f), (int)(height * 0.9f), true);
                    }
                    
                    break;
                case PK2.HardwareQuality.High:
                    if (width >= 1920)
                    {
                        UnityEngine.Screen.SetResolution((int)(width * 0.9f), (int)(height * 0.9f), true);
                    }
                    else
                    {                        
                        UnityEngine.Screen.SetResolution(width, height, true);
                    }
                        
                    break;
            }
        }

        /// <summary>
        /// On High-tier devices, only Low reduces resolution, to 80%; Middle and High both use the
        /// full startup size.
        /// </summary>
        static void SetHeightDeviceQuality(HardwareQuality quality)
        {
            switch (quality)
            {
                case PK2.HardwareQuality.Low:
                    UnityEngine.Screen.SetResolution((int)(width * 0.8f), (int)(height * 0.8f), true);
                    break;
                case PK2.HardwareQuality.Middle:
                    UnityEngine.Screen.SetResolution(width, height, true);
                    break;
                case PK2.HardwareQuality.High:
                    UnityEngine.Screen.SetResolution(width, height, true);
                    break;
            }
        }
        #endregion 

        #endregion 
    }
}
