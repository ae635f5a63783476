/*
 * Heads-up board for the integral PVE mode, reading PveIntegralSever's config: a mask bar that
 * fills over the match time, the total-time and target-count labels, and the current win count. In
 * other game types it hides its cloned board object and returns. It refreshes the win label when
 * the inner MsgShootingResult arrives and the ball has touched a trigger whose name contains
 * "Integral".
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PveIntegralBoard : WidgetBase
{
    Text totalTimeText;
    Image maskImage;
    Text currentGoalText;
    Text totalGoalText;
    PVEIntgralConfig pveIntegralConfig;

    private bool IsInitial = false;
    private Tween tweener;
    private GameObject pveIntegral;
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);

        // The board is located by its clone name in the scene and cached, so the search runs only
        // until it is found once.
        if (Game.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_INTEGRAL)
        {
            if (pveIntegral == null)
            {
                pveIntegral = GameObject.Find("PveIntegralBoard(Clone)");
            }

            if (pveIntegral != null)
            {
                pveIntegral.gameObject.SetActive(false);
            }

            return;
        }

        // A currentRound of 0 marks a new match: initialisation is forced again and the previous
        // fill tween is paused so two tweens do not drive the same mask.
        if (PveIntegralSever.Instance.PveBaseConfig.currentRound == 0)
        {
            this.IsInitial = false;
            if (this.tweener != null)
            {
                this.tweener.Pause<Tween>();
            }
        }

        if (IsInitial == false)
        {
            this.pveIntegralConfig = PveIntegralSever.Instance.PveBaseConfig;

            this.totalTimeText = base.transform.FindChildRecursive("TotalTimeText").GetComponent<Text>();
            this.maskImage = base.transform.FindChildRecursive("MaskImage").GetComponent<Image>();
            this.currentGoalText = base.transform.FindChildRecursive("CurrentGoalText").GetComponent<Text>();
            this.totalGoalText = base.transform.FindChildRecursive("TotalGoalText").GetComponent<Text>();

            this.maskImage.fillAmount = 0;

            // Linear fill from 0 to 1 over totalGameTime seconds; with 60, the bar gains 1/60 each
            // second, in step with the one-second ticks of PveIntegralSever.CalculateFun.
            tweener = maskImage.DOFillAmount(1, this.pveIntegralConfig.totalGameTime).SetEase(Ease.Linear);


            this.totalTimeText.text = this.pveIntegralConfig.totalGameTime + "s";
            this.totalGoalText.text = this.pveIntegralConfig.totalNumber.ToString();
            // currentWin is read from the shared config object, so this label shows whatever the
            // server has counted so far.
            this.currentGoalText.text = this.pveIntegralConfig.currentWin.ToString();
            IsInitial = true;

        }


    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);

        OPCODE_GAME msgType = message.OpCode();
        switch (msgType)
        {
            case OPCODE_GAME.MsgShootingResult:
                {
                    if (Game.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_INTEGRAL)
                    {
                        return;
                    }

                    // PveIntegralSever dispatches this message after raising currentWin, so the
                    // label already shows the new count; without an Integral trigger the label is
                    // left as it was.
                    List<string> collideTrigger = Ball.GetBall().GetAllCollideTrigger();
                    foreach (var item in collideTrigger)
                    {
                        if (item.Contains("Integral"))
                        {
                            this.currentGoalText.text = this.pveIntegralConfig.currentWin.ToString();
                        }
                    }
                }
                break;
        }

    }

}
