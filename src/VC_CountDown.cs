/*
 * Shows a fading 3-2-1 countdown before the time limit of a timed PVE game. Intial chooses, from
 * the game type and config mode, whether to count and which limit to use, then starts ShowFun.
 * ShowFun compares that limit with Game.totalGameTime once a second; the shooting and target
 * servers' timers advance that value.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class VC_CountDown : ViewComponetBase
{
    Text countDownText;
    float totalTime;
    bool showCountDown;
    Color color1 = new Color(1f,1f,1f,0f);
    Color color2 = new Color(1f,1f,1f,1f);

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);

        countDownText = transform.FindChildRecursive("CountDownText").GetComponent<Text>();
        countDownText.gameObject.SetActive(false);

        // The target, keeping and shooting games count only in LimitLess mode. The integral game
        // always counts.
        if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_TARGET && Singleton<PveTargetSever>.Instance.PveBaseConfig.targetMode == TargetMode.LimitLess)
        {
            totalTime = Singleton<PveTargetSever>.Instance.PveBaseConfig.totalGameTime;
            showCountDown = true;
        }
        else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_KEEPING && Singleton<PveKeepingSever>.Instance.PveBaseConfig.keepMode == KeepMode.LimitLess)
        {
            totalTime = Singleton<PveKeepingSever>.Instance.PveBaseConfig.totalGameTime;
            showCountDown = true;
        }
        else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_SHOOTING && Singleton<PveShootingSever>.Instance.PveBaseConfig.shootMode == ShootMode.LimitLess)
        {
            totalTime = Singleton<PveShootingSever>.Instance.PveBaseConfig.totalGameTime;
            showCountDown = true;
        }
        else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_INTEGRAL)
        {
            totalTime = Singleton<PveIntegralSever>.Instance.PveBaseConfig.totalGameTime;
            showCountDown = true;
        }
        else
        {
            showCountDown = false;
        }

        StartCoroutine(ShowFun());
    }

    IEnumerator ShowFun()
    {
        // With showCountDown false, the loop never runs and the coroutine ends at once.
        while (showCountDown)
        {
            //PVE 3秒结束倒计时
            int num = (int)(totalTime - Singleton<Game>.Instance.totalGameTime);
            // The difference is truncated to an int. With a limit of 30, elapsed 27, 28 and 29
            // show 3, 2 and 1, and elapsed 30 hides the text.
            if (num <= 3 && num >= 1)
            {
                countDownText.text = num.ToString();
                countDownText.gameObject.SetActive(true);
                // Each number fades in over 0.5 s and out over 0.5 s, filling the one-second wait.
                countDownText.color = color1;
                countDownText.DOColor(color2,0.5f).OnComplete(() =>
                {
                    countDownText.DOColor(color1,0.5f);
                });
            }
            else
            {
                countDownText.gameObject.SetActive(false);
            }

            yield return new WaitForSeconds(1);
        }
    }
    

    public override void OnLeave()
    {
        base.OnLeave();

        StartCoroutine(ShowFun());
    }
}
