/*
 * Shows how the player's league changed. It loads the League table and shows the current league's
 * icon and name. It picks a relegation, keep or promotion title by comparing the previous and
 * current league levels, which are read from DataCenter when the window object is created. The
 * current league's column 15 value times 60 is shown as a coin amount. The confirm button stays
 * disabled for half a second, and OnClose opens Win_WeekLeagueResultView3.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.UI;
using System;
using System.Data;
using Pk2Proto;
using static VC_League;

public class Win_WeekLeagueResultView2 : UIWindowBase
{
    private static string leaguePath = "DataDesign/League";
    private DataSet leagueData;
    /// <summary>
    /// These field initializers read DataCenter once, at construction, so the levels are the values
    /// from window creation, not from OnOpen.
    /// </summary>
    private int lastLeagueId = Singleton<DataCenter>.Instance.lastLeagueLv;
    private int currentLeagueId = Singleton<DataCenter>.Instance.currentLeagueLv;
    private Image upgradeIcon;
    private Text resultText;
    private Text leagueLevelText;
    private Image leagueImg;
    private Image shineImage;
    private Button confirmBtn;
    private Text perHourText;
    private Text coinText;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Singleton<DataCenter>.Instance.isShowNotification = true;
        leagueData = ReadExcel.GameReadExcel(leaguePath);
        perHourText = transform.FindChildRecursive("PerHourText").GetComponent<Text>();
        perHourText.text = (string)Singleton<TextManager>.Instance["TXT_00686"];
        coinText = transform.FindChildRecursive("CoinText").GetComponent<Text>();
        upgradeIcon = transform.FindChildRecursive("UpgradeIcon").GetComponent<Image>();
        resultText = transform.FindChildRecursive("ResultText").GetComponent<Text>();
        leagueLevelText = transform.FindChildRecursive("LeagueLevelText").GetComponent<Text>();
        leagueImg = transform.FindChildRecursive("LeagueImg").GetComponent<Image>();
        shineImage = transform.FindChildRecursive("ShineImage").GetComponent<Image>();
        confirmBtn = transform.FindChildRecursive("ConfirmButton").GetComponent<Button>();

        // The button stays disabled until EnterView enables it after 0.5 seconds, so an early tap
        // cannot dismiss the result.
        confirmBtn.enabled = false;
        confirmBtn.onClick.AddListener(()=> 
        {
            // Closes this window by its registered path through ViewManager instead of calling
            // CloseWindow directly.
            Singleton<ViewManager>.Instance.CloseWindow("WeekLeagueResult/Win_WeekLeagueResultView2");
        });
        shineImage.gameObject.SetActive(false);

        string leagueImgName = leagueData.Tables[0].Rows[currentLeagueId][14].ToString().Trim();
        leagueImg.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/LeagueIcon/"+ leagueImgName);
        leagueImg.SetNativeSize();

        // A previous level higher than the current one means relegation, equal means kept, and
        // lower means promotion. Only promotion turns on the shine image.
        if (lastLeagueId > currentLeagueId)
        {
            resultText.text = (string)Singleton<TextManager>.Instance["TXT_00308"];
            upgradeIcon.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/Title_Relegation");
        }
        else if (lastLeagueId == currentLeagueId)
        {
            resultText.text = (string)Singleton<TextManager>.Instance["TXT_00307"];
            upgradeIcon.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/Title_Keep");
        }
        else
        {
            shineImage.gameObject.SetActive(true);
            resultText.text = (string)Singleton<TextManager>.Instance["TXT_00306"];
            upgradeIcon.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Leaderboard/Title_Promotion");
        }

        string text1 = (string)Singleton<TextManager>.Instance["TXT_00309"];
        leagueLevelText.text = text1 + " " + (string)Singleton<TextManager>.Instance[leagueData.Tables[0].Rows[currentLeagueId][1].ToString()]; 

        // Column 15 is parsed with the invariant culture, so a dot decimal reads the same under
        // any device locale. A value of 0.5 shows as +30.
        float rate = (float.Parse(leagueData.Tables[0].Rows[currentLeagueId][15].ToString(), System.Globalization.CultureInfo.InvariantCulture)) * 60;
        coinText.text = "+" + (rate);
        StartCoroutine(EnterView());
    }

    System.Collections.IEnumerator EnterView()
    {
        yield return new WaitForSeconds(0.5f);
        confirmBtn.enabled = true;
    }

    public override void OnClose()
    {
        base.OnClose();
        Singleton<ViewManager>.Instance.OpenWindow("WeekLeagueResult/Win_WeekLeagueResultView3", false, new object[0]);
    }
}
