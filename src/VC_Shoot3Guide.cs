/*
 * Walks a shooter through stopping the swinging arrow in the VC_Shooting3 game, then hands control
 * back for the kick. Intial finds the hint widgets and starts HintShootMethod. After a prompt box,
 * or at once in the "Round3" flow, that starts a loop: the hint tweens onto the arrow handle, the
 * contact particle plays, there is a pause, and it repeats. The first MsgArrowPaused stops the
 * loop, then HintToKick grants the shooter an operate chance and restarts it; MsgAjustPowerEnd
 * hides every hint. The loop is driven by the shared tweener field and the coroutine started by
 * the name "NextHint".
 */
using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Google.Protobuf;
using Pk2Proto;

public class VC_Shoot3Guide : ViewComponetGuideBase
{
    private VC_Shooting3 shoot3;
    private float middleArrowAngle;
    // 点球时长按屏幕出现的提示手势按钮
    private RectTransform touchHint;
    // 点球时长按屏幕出现的提示手势按钮的动画控制器
    private Animator touchHintAnimator;
    private EventTrigger surfaceTrigger;//排球表面的事件触发器
    //touc区域的遮罩，防止能够touch到其余的区域
    private RectTransform touchAreaMask;
    //划屏的动画提示
    private ParticleSystem contacePoint;
    private RectTransform pauseArrow; //停止箭头点
    private RectTransform pauseArrowHint;
    private bool isRound3;
    private bool stopArrow;
    private Tweener tweener;//点停指针的Tween
    private Vector3 pauseArrowHintPrePos;//PauseArrowHint的原始Pos
    private bool pause;//是不是已经暂停了
    /// <summary>
    /// Only a first argument equal to the string "Round3" selects the shorter flow without prompt
    /// boxes; no arguments or any other value keep the normal flow. The children must be found
    /// before HintShootMethod starts, since it reads pauseArrowHint.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial();
        if (paras.Length >= 1 && paras[0] is String)
        {
            String gameName = paras[0] as String;
            if (gameName == "Round3")
            {
                isRound3 = true;
            }
        }
        shoot3 = GetComponetInView<VC_Shooting3>();
        middleArrowAngle = (shoot3.LeftAngle + shoot3.RightAngle) / 2;
        shoot3.NeedCountDown = false; //不能够点球
        shoot3.CanOverSpeed = false; //不能过PK计时器
        //为了防止点击绿色箭头
        touchAreaMask = transform.FindChildRecursive("TouchAreaMask").GetComponent<RectTransform>();
        //长按出现的小球的游戏按钮（双击提示）
        touchHint = transform.FindChildRecursive("TouchHint").GetComponent<RectTransform>();
        touchHintAnimator = touchHint.GetComponent<Animator>();
        touchHintAnimator.enabled = false;
        touchHint.gameObject.SetActive(false);
        //点停箭头游戏使用的 绿色停止箭头
        pauseArrow = transform.Find("PauseArrow").GetComponent<RectTransform>();
        //箭头动的时候出现的粒子特效
        pauseArrowHint = transform.Find("PauseArrowHint").GetComponent<RectTransform>();
        contacePoint = pauseArrowHint.transform.Find("ContactPoint").GetComponent<ParticleSystem>();
        contacePoint.gameObject.SetActive(false);
        pauseArrowHint.gameObject.SetActive(false);
        StartCoroutine(HintShootMethod());
    }

    public override bool NeedInitial
    {
        get
        {
            base.Intial();
            if (myPlayer.IsShooting)
                return true;
            return false;
        }
    }

    //提示用户去点（移动）停止箭头
    IEnumerator HintShootMethod()
    {
        // The start position is captured before any tween moves the hint, so NextHint and
        // HintToKick can snap back to it for each repeat.
        pauseArrowHintPrePos = pauseArrowHint.transform.position;
        if (isRound3)
        {
            yield return null;
            OnHintPauseArrowOver();
        }
        else
        {
            yield return new WaitForSeconds(1f);
            // The prompt's callback starts the hint loop, so nothing moves until the box is
            // closed.
            PromptBox.Show(string.Empty, TextManager.Instance["TXT_00292"], OnHintPauseArrowOver);
        }
    }

    private void OnHintPauseArrowOver()
    {
        pauseArrowHint.gameObject.SetActive(true);
        BlockAll = false;
        noBlcokRecttransform = pauseArrow;
        // 启动点子动画
        tweener = pauseArrowHint.DOMove(shoot3.GetHandlePos(), 1f).OnComplete(Hint);
    }

    private void Hint()
    {
        contacePoint.gameObject.SetActive(true);
        contacePoint.Stop(true);
        contacePoint.Play(true);
        StartCoroutine("NextHint");
    }

    IEnumerator NextHint()
    {
        yield return new WaitForSeconds(1f);
        contacePoint.Stop(true);
        pauseArrowHint.transform.position = pauseArrowHintPrePos;
        tweener = pauseArrowHint.DOMove(shoot3.GetHandlePos(), 1f).OnComplete(Hint);
    }

    protected override GuideType GetGuideType()
    {
        return GuideType.ShootGuide;
    }

    //hint的时候停止箭头的hint，和TouchBall的hint
    private void HintToKick()
    {
        // Stopping by name only stops coroutines that were started by name; this one is started
        // by name.
        StopCoroutine("NextHint");
        // Kill(false) ends the tween without running its OnComplete, so the old tween does not
        // call Hint again.
        tweener.Kill(false);
        // The shooter may act only from here, after the arrow has been paused.
        Player.GetShooter().haveOperateChance = true;
        pauseArrowHint.gameObject.SetActive(true);
        pauseArrowHint.transform.position = pauseArrowHintPrePos;
        
        BlockAll = false;
        noBlcokRecttransform = pauseArrow;
        tweener = pauseArrowHint.DOMove(shoot3.GetHandlePos(), 1f).OnComplete(Hint);
    }
	
    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgShooterOverSpeed:
                break;
            case OPCODE_GAME.MsgAjustPowerEnd: //Hint结束
                // Hides every hint widget and kills the current tween so the hint stops moving.
                touchHint.gameObject.SetActive(false);
                contacePoint.Stop(true);
                tweener.Kill(false);
                pauseArrowHint.gameObject.SetActive(false);
                contacePoint.gameObject.SetActive(false);
                break;
            case OPCODE_GAME.MsgArrowPaused:
                //同时点击两下屏幕会发送两次停止箭头的消息，所以需要过滤下面的
                if (pause) return;
                // pause is set before any teardown and never cleared in this class, so only the
                // first MsgArrowPaused is handled.
                pause = true;
                contacePoint.Stop(true);
                contacePoint.gameObject.SetActive(false);
                StopCoroutine("NextHint");
                tweener.Kill(false);
                pauseArrowHint.gameObject.SetActive(false);
                // As in HintShootMethod, the Round3 flow skips the prompt and goes straight to the
                // kick hint.
                if (isRound3)
                    OnPauseArrowSucess();
                else
                    PromptBox.Show(string.Empty, TextManager.Instance["TXT_00325"], OnPauseArrowSucess);
                break;
        }
    }

    private void OnPauseArrowSucess()
    {
        HintToKick();
    }
}
