/*
 * Shows the daily login reward calendar read-only, with the day grid and date label but no claim
 * buttons.
 */
#pragma warning disable CS0618
using Pk2Proto;
using Google.Protobuf;
using System;
using UnityEngine;
using UnityEngine.UI;

public class Win_DailyLoginInActivity : UIWindowBase
{
    public Text dateText;
    public Transform grid;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);

        dateText = transform.FindChildRecursive("DateText").GetComponent<Text>();
        grid = transform.FindChildRecursive("Grid");

        var rewardDatas = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.LoginAwardDatas;
        var lastRewardIndex = (int)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.Loginlastawardindex;
        
        // Each grid child gets the award at its position and its 1-based day number, so the award
        // list must cover every child.
        for (int i=0; i<grid.childCount; i++)
        {
            grid.GetChild(i).GetComponent<SignRewardItem>().Intial();
            grid.GetChild(i).GetComponent<SignRewardItem>().SetRewardItemInfo(rewardDatas[i], i + 1);
            
        }

        // The range spans 14 days from the start time, written month.day hour:minute.
        var sDateTime = GetLocalTime(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.DailyAwards.StartAwardTime);
        var eDateTime = sDateTime + TimeSpan.FromDays(14);
        var sTime = sDateTime.Hour.ToString().PadLeft(2, '0') + ":" + sDateTime.Minute.ToString().PadLeft(2, '0');
        var eTime = eDateTime.Hour.ToString().PadLeft(2, '0') + ":" + eDateTime.Minute.ToString().PadLeft(2, '0');
        dateText.text = sDateTime.Month + "." + sDateTime.Day + " " + sTime + "~" + eDateTime.Month + "." + eDateTime.Day + " " + eTime;

        // The label is then set to the localized text entry TXT_00514, replacing the range.
        dateText.text = (string)Singleton<TextManager>.Instance["TXT_00514"];
    }

    /// <summary>
    /// Appends seven zeros to turn seconds into ticks and adds them to the local-time Unix epoch;
    /// 60 becomes 600,000,000 ticks, one minute.
    /// </summary>
    public DateTime GetLocalTime(uint timeStamp)
    {
        DateTime utcTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long timestamp = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(timestamp);
        DateTime targetDt = utcTime.Add(toNow);
        return targetDt;
    }

}
