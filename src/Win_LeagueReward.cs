/*
 * Shows the league reward that builds up over time since the last claim, and lets the player claim
 * it once or doubled after an ad. OnOpen looks up the controls and starts Initial, which waits for
 * league data, picks the player's league entry and wires the buttons. OnRenderUpdate then
 * refreshes the accumulated coins and elapsed time every frame. A claim sends GetLeagueReward and
 * blocks the screen until ReciveMessage gets the reply and opens the gifts window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;
using System.Data;

public class Win_LeagueReward : UIWindowBase
{
    private Text titleText;

    private Image leagueIcon;

    private Text coinText;

    private Text hourText;

    private Text tipText;

    private Text maxTimeText;

    private Text totalCoinText;

    private Text getRewardBtnText;

    private Text watchVideoBtnText;

    private Button getRewardButton;

    private Button watchVideoButton;

    private Button closeButton;

    public DataSet leagueData;

    /// <summary>
    /// Cap on the time that counts toward the reward, in seconds. 14400 s is 240 minutes, the
    /// constant used in the capped coin branch.
    /// </summary>
    private const long maxTime = 14400; //4小时

    /// <summary>
    /// Null until Initial finds the entry for the player's league level. OnClose and OnRenderUpdate
    /// do nothing while it is null.
    /// </summary>
    private Pk2Proto.LeagueData info;

    private List<VC_GiftItem> giftItemList = new List<VC_GiftItem>();

    private static string leaguePath = "DataDesign/League";

    #region 界面打开关闭

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Singleton<DataCenter>.Instance.canGetLeagueReward = false;
        //关闭按钮
        closeButton = this.transform.FindChildRecursive("CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);
        titleText = this.transform.FindChildRecursive("TitleText").GetComponent<UnityEngine.UI.Text>();
        maxTimeText = this.transform.FindChildRecursive("MaxTimeText").GetComponent<Text>();
        leagueIcon = this.transform.FindChildRecursive("LeagueIcon").GetComponent<UnityEngine.UI.Image>();
        maxTimeText.text = string.Empty;
        // The icon stays hidden until Initial has loaded its sprite.
        leagueIcon.gameObject.SetActive(false);
        coinText = this.transform.FindChildRecursive("CoinText").GetComponent<Text>();
        hourText = this.transform.FindChildRecursive("HourText").GetComponent<Text>();
        tipText = this.transform.FindChildRecursive("TipText").GetComponent<Text>();
        totalCoinText = this.transform.FindChildRecursive("TotalCoinText").GetComponent<Text>();
        getRewardBtnText = this.transform.FindChildRecursive("GetRewardBtnText").GetComponent<Text>();
        watchVideoBtnText = this.transform.FindChildRecursive("WatchVideoBtnText").GetComponent<Text>();
        getRewardButton = this.transform.FindChildRecursive("GetRewardButton").GetComponent<Button>();
        watchVideoButton = this.transform.FindChildRecursive("WatchVedioButton").GetComponent<Button>();
        // Runs in a coroutine because the league list and player level may not be filled yet when
        // the window opens.
        StartCoroutine(Initial());
    }

    public override void OnClose()
    {
        base.OnClose();
        if (info == null)
            return;
        //如果高于三十币，显示飘文字
        float totalCoin = GetCoinReward();
        // Recomputes the coin total at close time. Above 30 coins, a league-reward message is
        // dispatched to other listeners.
        if (totalCoin > 30)
        {
            Pk2Proto.ClientInnerMsg msg2 = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgShowLeagueReward);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(msg2);
        }
    }

    /// <summary>
    /// Elapsed seconds become whole minutes by long integer division, capped at 240. The minutes
    /// are then multiplied by coins per minute and floored. Example at 2 coins per minute: 3725 s
    /// gives 62 minutes and 124 coins, and 20000 s gives 240 minutes and 480 coins.
    /// </summary>
    private float GetCoinReward()
    {
        long lastGetTime = Singleton<DataCenter>.Instance.LastGetLeagueRewardTime;
        long currentTime = TimeHelper.utcNow;
        long timeDifference = currentTime - lastGetTime;
        float totalCoin = 0;
        if (timeDifference >= maxTime)
        {
            var maxTimeMinute = Mathf.Floor(240);
            totalCoin = Mathf.Floor(maxTimeMinute * info.CoinAwardPerM);
        }
        else
        {
            //得到多少分钟
            var maxTimeMinute = Mathf.Floor(timeDifference / 60);
            totalCoin = Mathf.Floor(maxTimeMinute * info.CoinAwardPerM);
        }
        return totalCoin;
    }

    #endregion

    #region 私有方法

    IEnumerator Initial()
    {
        // Checks once per frame until the league list is non-empty and the player level is
        // nonzero.
        yield return new WaitUntil(() =>
        {
            return Singleton<DataCenter>.Instance.leagueInfoList.Count != 0 && Singleton<DataCenter>.Instance.playerLeagueLevel != 0;
        });
        info = Singleton<DataCenter>.Instance.leagueInfoList.Find(o => o.LeagueLv == Singleton<DataCenter>.Instance.playerLeagueLevel);
        // The hourly rate is coins per minute times 60.
        coinText.text = info.CoinAwardPerM * 60 + string.Empty;
        hourText.text = "/" + (string)Singleton<TextManager>.Instance["TXT_00687"];
        titleText.text = (string)Singleton<TextManager>.Instance["TXT_00684"];
        getRewardBtnText.text = (string)Singleton<TextManager>.Instance["TXT_00172"];
        watchVideoBtnText.text = "X2";
        //读取分数段
        leagueData = ReadExcel.GameReadExcel(leaguePath);
        // The table row is picked by the league level itself, and column 14 holds the icon file
        // name, trimmed of spaces.
        string iconName = leagueData.Tables[0].Rows[Singleton<DataCenter>.Instance.playerLeagueLevel][14].ToString().Trim();
        leagueIcon.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/LeagueIcon/" + iconName);
        leagueIcon.SetNativeSize();
        leagueIcon.gameObject.SetActive(true);
        getRewardButton.onClick.AddListener(GetRewardFun);
        watchVideoButton.onClick.AddListener(() => {
            // The doubled claim is sent only from the ad's completion callback. The blocking
            // window opens together with the request.
            Singleton<AdsManager>.Instance.WatchVideo(() => {
                Pk2Proto.GetLeagueReward msg = new Pk2Proto.GetLeagueReward();
                msg.IsDouble = true;
                Singleton<Game>.Instance.SendExternalMsg(msg);
                Singleton<ViewManager>.Instance.OpenWindow("EmptyBlockWindow", false);
            }, null, null);
        });
    }

    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();
        if (info == null)
            return;
        long lastGetTime = Singleton<DataCenter>.Instance.LastGetLeagueRewardTime;
        long currentTime = TimeHelper.utcNow;
        // Same capped minute calculation as GetCoinReward. The total written to totalCoinText is
        // also what ReciveMessage later reads as the claimed amount.
        long timeDifference = currentTime - lastGetTime;
        float totalCoin = 0;
        if (timeDifference >= maxTime)
        {
            var maxTimeMinute = Mathf.Floor(240);
            totalCoin = Mathf.Floor(maxTimeMinute * info.CoinAwardPerM);
        }
        else
        {
            //得到多少分钟
            var maxTimeMinute = Mathf.Floor(timeDifference / 60);
            totalCoin = Mathf.Floor(maxTimeMinute * info.CoinAwardPerM);
        }
        totalCoinText.text = totalCoin.ToString();
        // The elapsed time is split into days, hours and minutes without any cap. A zero part is
        // left null and adds nothing when concatenated, so 3725 s shows only the hour and minute
        // parts.
        TimeSpan t = TimeSpan.FromSeconds(timeDifference);
        float days = t.Days;
        float hours = t.Hours;
        float minutes = t.Minutes;
        string dayTxt = (string)Singleton<TextManager>.Instance["TXT_00298"];
        string hourTxt = (string)Singleton<TextManager>.Instance["TXT_00299"];
        string minuteTxt = (string)Singleton<TextManager>.Instance["TXT_00300"];
        string time1;
        if (days == 0)
            time1 = null;
        else
            time1 = (int)days + dayTxt;
        string time2;
        if (hours == 0)
            time2 = null;
        else
            time2 = (int)hours + hourTxt;
        string time3;
        if (minutes == 0)
            time3 = null;
        else
            time3 = (int)minutes + minuteTxt;
        // The max-time notice appears once four hours have passed, which matches the 14400 s cap
        // on coins.
        if ((int)days > 0 || (int)hours >= 4)
        {
            maxTimeText.enabled = true;
            maxTimeText.text = (string)Singleton<TextManager>.Instance["TXT_01041"];
        }
        else
        {
            maxTimeText.enabled = false;
        }
        string timeStr = time1 + time2 + time3;
        tipText.text = string.Format((string)Singleton<TextManager>.Instance["TXT_00685"], timeStr);
    }

    private void GetRewardFun()
    {
        Pk2Proto.GetLeagueReward msg = new Pk2Proto.GetLeagueReward();
        msg.IsDouble = false;
        Singleton<Game>.Instance.SendExternalMsg(msg);
        Singleton<ViewManager>.Instance.OpenWindow("EmptyBlockWindow", false);
    }
    #endregion

    #region 接受服务器返回参数

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        OPCODE_GAME opCode = message.OpCode();
        switch (opCode)
        {
            case OPCODE_GAME.OpGetLeagueReward:
                Pk2Proto.GetLeagueReward b = (Pk2Proto.GetLeagueReward)message;
                VC_GiftItem rewardInfo = new VC_GiftItem();
                rewardInfo.id = 10001;
                // The amount is parsed back from the on-screen total and doubled when the reply
                // has IsDouble set. It is stored under item id 10001.
                rewardInfo.number = int.Parse(totalCoinText.text) * (b.IsDouble == true ? 2 : 1);
                giftItemList.Add(rewardInfo);
                // Items are appended to giftItemList, and the whole list is passed to the gifts
                // window after the blocking window closes.
                CartasGift.openCartasInfo = false;
                //领取奖励
                Singleton<ViewManager>.Instance.CloseWindow("EmptyBlockWindow");
                Singleton<ViewManager>.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, giftItemList, null);
                break;
            default:
                break;
        }
    }
    #endregion
}
