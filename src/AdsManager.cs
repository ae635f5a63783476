/*
 * Keeps the game server's per-slot ad records and plays rewarded and plain video ads through the
 * ad SDK. Server replies arrive in ReciveMessage. A full record list replaces the cache, while
 * reward and reset replies update one cached record. Update asks the server to re-check slots
 * whose reset time has passed, then pauses scanning for 20 seconds. WatchVideo and WatchVideoAds
 * install SDK display listeners and send StartWatchVideo messages when playback starts and stops.
 * WatchVideo also opens a blocking overlay. These methods share watchVideoState and the overlay
 * with Watch.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;
using Debug = UnityEngine.Debug;
using Heyzap;

public class AdsManager : Singleton<AdsManager>, IGameMessageReceiver
{

    /// <summary>
    /// Slot ids are sent in AdsReward and AdsResetTime requests and matched against AdsRecord.AdsId
    /// in the cache.
    /// </summary>
    public const uint SkillAdsId = 1;
    public const uint EquipAdsId = 2;
    public const uint MatchRewardCoinAdsId = 3;
    public const uint MatchRewardFansAdsId = 4;
    public const uint MatchRewardDoubleCoinAdsId = 5;
	public const uint TicketAdsId = 6;
	public const uint MainCoinAdsId = 7;
	public const uint MainDiamondAdsId = 8;
    public const uint MatchRewardTriplePointsAdsId = 9;
    public const uint MatchRewardPointsAdsId = 10;
    public const uint TaskRefreshAdsId = 11;

    /// <summary>
    /// HandleAdsAllRecords replaces this cache as a whole, and the single-slot handlers look
    /// records up here by AdsId.
    /// </summary>
    private List<AdsRecord> adsRecords = new List<AdsRecord>(4);

    /// <summary>
    /// WatchVideo runs this on fetch timeout when the caller passes no overTime action; it opens
    /// the hint window with a text-table message.
    /// </summary>
    private Action fatchVideoEnd = () => { Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_01023"]); };

    private int watchVideoState;
    private const int noneState = 0;   //没有任何状态
    private const int fatchingState = 1;   //获取中状态
    private const int watchingState = 2;   //观看中状态
    Timer watchVideoTimer;
    /// <summary>
    /// This is in milliseconds; a rewarded ad reported complete in this time or less grants no
    /// reward.
    /// </summary>
    private const long VideoMinTime = 3000;
    private long watchStartTime;

    /// <summary>
    /// Update waits this many seconds after sending reset checks before it scans again.
    /// </summary>
    private const float nextCheckInternal = 20;
    private bool canCheckResetTime = true;

    public void RequestAdsReward(uint adsId)
    {
        AdsReward msg = new AdsReward();
        msg.AdsId = adsId;
        Game.Instance.SendExternalMsg(msg);
    }

    private void RequestAdsCheckResetTime(uint adsId)
    {
        AdsResetTime msg = new AdsResetTime();
        msg.AdsId = adsId;
        Game.Instance.SendExternalMsg(msg);
    }

    public void ReciveMessage(IMessage message)
    {
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpAdsAllRecords:
                HandleAdsAllRecords(message as AdsAllRecords);
                break;
            case OPCODE_GAME.OpAdsReward:
                HandleAdsReward(message as AdsReward);
                break;
            case OPCODE_GAME.OpCheckAdsReset:
                HandleAdsResetTime(message as AdsResetTime);
                break;
        }
    }

    private void HandleAdsResetTime(AdsResetTime adsResetTime)
    {
        // The slot must already be cached from a full record list; otherwise FindIndex returns -1
        // and the indexer throws.
        int index = adsRecords.FindIndex(o => o.AdsId == adsResetTime.AdsId);
        adsRecords[index].RemainCount = adsResetTime.RemainCount;
        adsRecords[index].NextResetTime = adsResetTime.NextResetTime;
        adsRecords[index].RewardGlobalId = adsResetTime.RewardGlobalId;
    }

    private void HandleAdsReward(AdsReward adsReward)
    {
        int index = adsRecords.FindIndex(o => o.AdsId == adsReward.AdsId);
        // Only the remaining count changes; the reset time and reward id stay as last received.
        adsRecords[index].RemainCount = adsReward.RemainCount;
    }

    private void HandleAdsAllRecords(AdsAllRecords ads)
    {
        // The cache is cleared first so that slots missing from the new list do not linger.
        adsRecords.Clear();
        for (int i = 0; i < ads.Records.Count; i++)
        {
            adsRecords.Add(ads.Records[i]);
        }
        // A rewarded ad is pre-loaded once records arrive, unless one is already ready.
        if (!HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Fetch();
        }
    }

    public int GetAdsRemainCount(uint adsId)
    {
        // The double-coin slot always reports zero, whatever the server sent.
        if (adsId == MatchRewardDoubleCoinAdsId)
        {
            return 0;
        }
        AdsRecord record = adsRecords.Find(o => o.AdsId == adsId);
        return record == null ? 0 : record.RemainCount;
    }

    public AdsRecord GetAdsRecord(uint adsId)
    {
        return adsRecords.Find(o => o.AdsId == adsId);
    }

    public void Update()
    {

        if (canCheckResetTime)
        {
            var now = TimeHelper.utcNow;
            for (int i = 0; i < adsRecords.Count; i++)
            {
                // Each overdue slot in this pass gets its own request, and the flag only blocks
                // later calls. For example, two expired slots send two AdsResetTime messages in
                // one call, then scanning pauses for 20 seconds.
                if (now > adsRecords[i].NextResetTime)
                {
                    canCheckResetTime = false;
                    RequestAdsCheckResetTime(adsRecords[i].AdsId);
                }
            }
            if (!canCheckResetTime)
            {
                Timer.Register(nextCheckInternal, () => { canCheckResetTime = true; });
            }
        }

    }

    public void Init()
    {
        HZIncentivizedAd.Fetch();
        HZVideoAd.Fetch();
    }
    //激励性广告为每次观看完成 有服务器给予奖励
    public void WatchVideo(Action successAction, Action failExtra = null, Action overTime = null, long time = 10000 /*10s*/)
    {
      
        // In the editor the success action runs at once, with no ad and no server message.
        if (UnityEngine.Application.isEditor)
        {
            successAction();
            return;
        }

        // Setting this listener replaces any earlier one, so only the latest caller's actions
        // fire.
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("incentivized_result_complete"))
            {
                watchVideoState = noneState;
                HideGlobalBlock();
                StartWatchVideo msg = new StartWatchVideo();
                msg.PlayingVideo = false;
                Game.Instance.SendExternalMsg(msg);
                // Ticks are 100 ns, so dividing by 10000 gives milliseconds. 45,000,000 ticks is
                // 4500 ms, which is over 3000, so successAction runs; 2000 ms shows the hint
                // instead.
                long period = (DateTime.Now.Ticks - watchStartTime) / 10000;
                if (period > VideoMinTime)
                {
                    successAction();
                }
                else
                {
                    Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00682"]);
                }
            }
            if (adState.Equals("incentivized_result_incomplete"))
            {
                watchVideoState = noneState;
                HideGlobalBlock();
                StartWatchVideo msg = new StartWatchVideo();
                msg.PlayingVideo = false;
                Game.Instance.SendExternalMsg(msg);
                // A caller's failure action replaces the default hint; it does not add to it.
                if (failExtra == null)
                {
                    Singleton<ViewManager>.Instance.OpenWindow("Club/Win_Hint", false, Singleton<TextManager>.Instance["TXT_00682"]);
                }
                else
                {
                    failExtra();
                }
            }
            if (adState.Equals("fetch_failed"))
            {
                
            }
        };

        HZIncentivizedAd.SetDisplayListener(listener);

        ShowGlobalBlock(time);

        if (HZIncentivizedAd.IsAvailable())
        {
            Watch();
        }
        else
        {
            HZIncentivizedAd.Fetch();
            watchVideoState = fatchingState;
            // time is in milliseconds and the timer takes seconds, so the default 10000 waits 10
            // seconds for an ad to load.
            watchVideoTimer = Timer.Register(time / 1000f, () =>
            {
                

                Singleton<AdsManager>.Instance.watchVideoState = noneState;
                HideGlobalBlock();
                if (overTime != null)
                {
                    overTime();
                }
                else
                {
                    fatchVideoEnd();
                }
            }, null, (t) =>
            {
                // This checks for a ready ad while the timer runs; once one is ready, the timeout
                // is cancelled so it cannot fire after playback starts.
                if (HZIncentivizedAd.IsAvailable())
                {
                    if (watchVideoTimer != null)
                    {
                        watchVideoTimer.Cancel();
                    }
                    Watch();
                }
            });
        }
     
    }

    //非激励性广告 播放完毕后就认为完成不给予奖励   
    public void WatchVideoAds(float time = 10)
    {
        Debug.Log("广告开启");
        if (UnityEngine.Application.isEditor)
        {
            Debug.Log("编辑器返回");
            return;
        }
        // These outcomes only reset state, hide the overlay and tell the server that playback
        // stopped; there is no success action.
        HZVideoAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("video_result_complete"))
            {
                watchVideoState = noneState;
                HideGlobalBlock();
                StartWatchVideo msg = new StartWatchVideo();
                msg.PlayingVideo = false;
                Game.Instance.SendExternalMsg(msg);
                Debug.Log("11111");
            }
            if (adState.Equals("video_result_incomplete"))
            {
                watchVideoState = noneState;
                HideGlobalBlock();
                StartWatchVideo msg = new StartWatchVideo();
                msg.PlayingVideo = false;
                Game.Instance.SendExternalMsg(msg);
                Debug.Log("22222");
            }
            if (adState.Equals("fetch_failed"))
            {
                Debug.Log("获取失败");
            }
        };

        HZVideoAd.SetDisplayListener(listener);

        if (HZVideoAd.IsAvailable())
        {
            StartWatchVideo msg = new StartWatchVideo();
            msg.PlayingVideo = true;
            Game.Instance.SendExternalMsg(msg);
            watchVideoState = watchingState;
            HZVideoAd.Show();
            Debug.Log("有广告播放，获取下一个");
            HZVideoAd.Fetch();
        }
        else
        {
            HZVideoAd.Fetch();
            Debug.Log("无广告播放，并获取");
            watchVideoState = fatchingState;
            // This checks again straight after the fetch request. If no ad is ready yet, nothing
            // plays and no retry is scheduled.
            if (HZVideoAd.IsAvailable())
            {
                HZVideoAd.Show();
                watchVideoState = watchingState;
                HZVideoAd.Fetch();
            }
        }
    }


    void Watch()
    {
        // The completion listener reads this tick count to enforce VideoMinTime.
        watchStartTime = DateTime.Now.Ticks;
        StartWatchVideo msg = new StartWatchVideo();
        msg.PlayingVideo = true;
        Game.Instance.SendExternalMsg(msg);
        HZIncentivizedAd.Show();
        watchVideoState = watchingState;
        HZIncentivizedAd.Fetch();

        // State and overlay are cleared ten seconds after showing, even if the listener has
        // reported no result.
        Timer.Register(10, () =>
        {
            Singleton<AdsManager>.Instance.watchVideoState = noneState;
            HideGlobalBlock();
        });

    }

    private void ShowGlobalBlock(long time = 10000)
    {
        Singleton<ViewManager>.Instance.OpenWindow("Ads/GlobalBlock", false, time);
    }

    private void HideGlobalBlock()
    {
        Singleton<ViewManager>.Instance.CloseWindow("Ads/GlobalBlock");
    }

}
