/*
 * Runs the energy refill window: it shows the player's energy as a number and a slider, the
 * diamond cost of a full refill, and a countdown text refreshed every second by a repeating timer.
 * Diamonds buy a refill by sending RefillEnergy, or open the shop when there are too few, and the
 * video button asks for an ad reward. When a player-data change that includes energy arrives, the
 * display and the buy handler are rebuilt and, unless the video button was pressed, the window
 * closes half a second later. Closing cancels the timer and may flag the stadium or lose view to
 * show energy again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Pk2Proto;
using System;

public class Win_Energy : UIWindowBase
{
    public const int MaxEnergy = 15;

    Text titleText;
    Text tipText;
    Text refillText;
    Text diammondText;
    Button shopButton;
    Button watchVideoButton;
    Text ticketText;
    string countdown;

    // energy bar
    Text healthPoint;
    Slider energySlider;
    /// <summary>
    /// Cleared to false each time the window opens.
    /// </summary>
    public static bool isEnergyNotEnough = false;

    bool isonclik = false;

    Button BgButton;
    Text tip2Text;
    Button continueButton;
    Text continueText;
    bool isShowTip = false;
    /// <summary>
    /// Set by the video button; while true, energy updates do not close the window.
    /// </summary>
    bool isSkillOnCLik=false;

    Timer remainTimer;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        isShowTip = false;
        // The first argument is parsed through its string form, so it must read as "True" or
        // "False".
        if (paras.Length > 0)
        {
            isShowTip = bool.Parse(paras[0].ToString());
        }

        tip2Text = transform.FindChildRecursive("Tip2Text").GetComponent<Text>();
        // The object named "BackButton" is used as the continue button; "BackButton1" below is the
        // background button, and both close the window.
        continueButton = transform.FindChildRecursive("BackButton").GetComponent<Button>();

        tip2Text.text = Singleton<TextManager>.Instance["TXT_00589"];

        isEnergyNotEnough = false;
        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        tipText = transform.FindChildRecursive("TipText").GetComponent<Text>();
        tipText.text = "  ";
        refillText = transform.FindChildRecursive("RefillText").GetComponent<Text>();
        diammondText = transform.FindChildRecursive("DiammondText").GetComponent<Text>();
        shopButton = transform.FindChildRecursive("ShopButton").GetComponent<Button>();
        watchVideoButton = transform.FindChildRecursive("WatchVideoButton").GetComponent<Button>();
        ticketText = transform.FindChildRecursive("TicketText").GetComponent<Text>();
        ticketText.text = "+1";

        watchVideoButton.onClick.AddListener(() =>
        {
            isSkillOnCLik = true;
            WatchVideo();
        });

        // Energy at zero selects TXT_00464 for the title, any other value TXT_00493.
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy == 0)
        {
            titleText.text = Singleton<TextManager>.Instance["TXT_00464"];
        }
        else
        {
            titleText.text = Singleton<TextManager>.Instance["TXT_00493"];
        }

        // With energy 9 this shows "+6".
        refillText.text = "+" + (15u - Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy);

        healthPoint = transform.FindChildRecursive("HealthPoint").GetComponent<Text>();
        energySlider = transform.FindChildRecursive("EnergySlider").GetComponent<Slider>();
        // Fraction of full energy: 9 out of a total of 15 puts the slider at 0.6.
        energySlider.value = (float)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy / (Singleton<DataCenter>.Instance.myTotalHealthPoint);
        healthPoint.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy.ToString();

        // Two diamonds per missing point, so a total of 15 with energy 9 costs 12; the lambda
        // below captures this value.
        int needDiamond = (int)((Singleton<DataCenter>.Instance.myTotalHealthPoint - Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy) * 2);
        diammondText.text =  needDiamond.ToString();
        shopButton.onClick.AddListener(() =>
        {
            if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond < needDiamond)
            {
                Singleton<ViewManager>.Instance.OpenWindow("Club/Win_SkipShop", false, new object[] { Singleton<TextManager>.Instance["TXT_00099"], StorePart.GemAndCoinStore, false });
                return;
            }
            RefillEnergy refillEnergy = new RefillEnergy();
            Singleton<Game>.Instance.SendExternalMsg(refillEnergy);

            // Disables the button after sending, so the same click cannot send a second refill
            // request.
            shopButton.enabled = false;
        });

        // At full energy both refill routes are disabled.
        if (Singleton<DataCenter>.Instance.myTotalHealthPoint == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy)
        {
            shopButton.enabled = false;
            watchVideoButton.enabled = false;
        }

        BgButton = transform.FindChildRecursive("BackButton1").GetComponent<Button>();
        BgButton.onClick.AddListener(CloseWindow);
        continueButton.onClick.AddListener(CloseWindow);

        // Repeats every second until OnClose cancels it.
        remainTimer = Timer.Register(1, ShowRemaintTime, null, null, true);
    }

    void WatchVideo()
    {
        Singleton<AdsManager>.Instance.WatchVideo(() =>
        {
            // The reward request is made only from the callback run after the video.
            Singleton<AdsManager>.Instance.RequestAdsReward(AdsManager.TicketAdsId);
        });
    }

    #region  Show Remaint Time
    void ShowRemaintTime()
    {
        if (Singleton<DataCenter>.Instance.countdown > 0)
        {
            // With a countdown of 125 this gives 2 and 5, shown as "02:05".
            float time = Singleton<DataCenter>.Instance.countdown / 60;
            float s = Singleton<DataCenter>.Instance.countdown % 60;
            countdown = ((int)time).ToString().PadLeft(2, '0') + ":" + ((int)s).ToString().PadLeft(2, '0');
            tipText.text = string.Format(Singleton<TextManager>.Instance["TXT_00463"], countdown);
        }
        else
        {
            // With no countdown the tip is reset to blank spaces.
            tipText.text ="  " ;
        }
    }
    #endregion

    public override void OnClose()
    {
        base.OnClose();
        // When energy is at zero or below and the close did not come from the stadium energy
        // button, the current view decides which of the two screens gets the isShowEnergy flag.
        if (!VC_StadiumView.isOnclickEnergyBtn && Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy <= 0)
        {
            if (Singleton<ViewManager>.Instance.CurrentViewID == "GameCore/StadiumsView")
            {
                VC_StadiumView.isShowEnergy = true;
            }
            else
            {
                Win_Lose.isShowEnergy = true;
            }
        }

        // The stadium flag is cleared on every close, whether or not it was set.
        VC_StadiumView.isOnclickEnergyBtn = false;

        if (remainTimer != null)
        {
            Timer.Cancel(remainTimer);
        }
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            // some data changed
            case OPCODE_GAME.MsgMyPlayerDateChanged:
                {
                    ClientInnerMsg innerMsg = message as ClientInnerMsg;

                    List<PLAYER_DATA> propties = innerMsg.Get<List<PLAYER_DATA>>("propties");
                    // Only changes that include energy refresh this window; other player-data
                    // changes are ignored.
                    if (propties != null && propties.Contains(PLAYER_DATA.PpEnergy))
                    {
                        energySlider.value = (float)Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy / (Singleton<DataCenter>.Instance.myTotalHealthPoint);
                        refillText.text = "+" + (15u - Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy);
                        healthPoint.text = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy.ToString();
                        countdown = "  ";
                        // A purchase closes the window half a second after the new energy arrives;
                        // after the video button it stays open.
                        if (!isSkillOnCLik)
                        {
                            Timer.Register(0.5f, () =>
                            {
                                Singleton<ViewManager>.Instance.CloseWindow("Enerngy/Win_Energy");
                            }, null, null, false);
                        }

                        // Recomputes the cost from the new energy, e.g. 14 of 15 now costs 2.
                        int needDiamond = (int)((Singleton<DataCenter>.Instance.myTotalHealthPoint - Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy) * 2);
                        diammondText.text = needDiamond.ToString();
                        // Each energy change replaces the earlier listeners, so one click runs
                        // only the handler with the latest captured cost.
                        shopButton.onClick.RemoveAllListeners();
                        shopButton.onClick.AddListener(() =>
                        {
                            if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond < needDiamond)
                            {
                                Singleton<ViewManager>.Instance.OpenWindow("Club/Win_SkipShop", false, new object[] { Singleton<TextManager>.Instance["TXT_00099"], StorePart.GemAndCoinStore, false });
                                return;
                            }
                            RefillEnergy refillEnergy = new RefillEnergy();
                            Singleton<Game>.Instance.SendExternalMsg(refillEnergy);

                            shopButton.enabled = false;
                        });

                        // Reaching full energy disables both refill routes again.
                        if (Singleton<DataCenter>.Instance.myTotalHealthPoint == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Energy)
                        {
                            shopButton.enabled = false;
                            watchVideoButton.enabled = false;
                        }
                    }
                    break;
                }
            default:
                break;
        }
    }

}
