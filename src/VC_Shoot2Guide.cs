/*
 * Runs the shooting tutorial step on top of VC_Shooting2: it turns off the shooter's countdown and
 * over-speed, shows an animated swipe hint over the touch area and leaves only that area open to
 * input. When power adjustment starts, the swipe hint and contact particle are hidden. A second
 * hint loop tweens a pointer from its start position to the shot handle, plays a contact particle,
 * then puts the pointer back and repeats. An optional "Round3" parameter makes that loop skip its
 * delayed prompt.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pk2Proto;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class VC_Shoot2Guide : ViewComponetGuideBase
{
    VC_Shooting2 shoot2;
    float middleArrowAngle;

    RectTransform touchHint;
    Animator touchHintAnimator;
    EventTrigger surfaceTrigger;

    RectTransform touchAreaMask;
    ParticleSystem contacePoint;
    RectTransform pauseArrow;
    RectTransform pauseArrowHint;

    bool isRound3;
    bool stopArrow;

    public override void Intial(params object[] paras)
    {
        base.Intial();
        // Only a string first parameter equal to "Round3" selects the variant; any other
        // parameters are ignored.
        if (paras.Length >= 1 && paras[0] is string)
        {
            string ss = paras[0] as string;
            if (ss == "Round3")
            {
                isRound3 = true;
            }
        }
        shoot2 = GetComponetInView<VC_Shooting2>();
        middleArrowAngle = (shoot2.LeftAngle + shoot2.RightAngle) / 2f;
        shoot2.NeedCountDown = false;
        shoot2.CanOverSpeed = false;

        touchAreaMask = transform.FindChildRecursive("TouchAreaMask").GetComponent<RectTransform>();
        touchHint = transform.FindChildRecursive("TouchHint").GetComponent<RectTransform>();
        touchHintAnimator = touchHint.GetComponent<Animator>();
        touchHintAnimator.enabled = false;
        touchHint.gameObject.SetActive(false);
        pauseArrow = transform.Find("PauseArrow").GetComponent<RectTransform>();
        pauseArrowHint = transform.Find("PauseArrowHint").GetComponent<RectTransform>();
        contacePoint = pauseArrowHint.Find("ContactPoint").GetComponent<ParticleSystem>();
        contacePoint.gameObject.SetActive(false);
        pauseArrowHint.gameObject.SetActive(false);
        HintSliderToKick();
    }

    /// <summary>
    /// The guide is wanted only while the local player is shooting.
    /// </summary>
    public override bool NeedInitial
    {
        get
        {
            base.Intial();
            if (myPlayer.IsShooting)
            {
                return true;
            }
            return false;
        }
    }


    /// <summary>
    /// Saves the pointer's start position first, because NextHint snaps back to it on every repeat.
    /// In the Round3 variant the loop starts one frame later with no prompt; otherwise it waits one
    /// second and starts when the TXT_00292 prompt is closed.
    /// </summary>
    IEnumerator HintShootMethod()
    {
        pauseArrowHintPrePos = pauseArrowHint.transform.position;
        if (isRound3)
        {
            yield return null;
            OnHintPauseArrowOver();
            yield break;
        }
        yield return new WaitForSeconds(1);

        PromptBox.Show(string.Empty, (string[])TextManager.Instance["TXT_00292"], OnHintPauseArrowOver);
    }

    void OnHintPauseArrowOver()
    {
        pauseArrowHint.gameObject.SetActive(true);
        BlockAll = false;
        // Lifts the full block but leaves input open only on the pause arrow.
        noBlcokRecttransform = pauseArrow;
        tweener = pauseArrowHint.DOMove(shoot2.GetHandlePos(), 1f).OnComplete(Hint);
    }

    Vector3 pauseArrowHintPrePos;

    DG.Tweening.Tweener tweener;
    void Hint()
    {
        contacePoint.gameObject.SetActive(true);
        contacePoint.Stop(true);
        contacePoint.Play(true);
        StartCoroutine(NextHint());
    }

    /// <summary>
    /// Each cycle is a 1 s tween to the handle, the particle, a 1 s wait and a reset. The tween is
    /// re-aimed at GetHandlePos every time, so it follows the handle if it moves.
    /// </summary>
    IEnumerator NextHint()
    {
        yield return new WaitForSeconds(1);
        contacePoint.Stop(true);
        pauseArrowHint.transform.position = pauseArrowHintPrePos;
        tweener = pauseArrowHint.DOMove(shoot2.GetHandlePos(), 1f).OnComplete(Hint);
    }



    protected override GuideType GetGuideType()
    {
        return GuideType.ShootGuide;
    }

    /// <summary>
    /// Grants the shooter an operating chance, exposes only touchAreaMask to input and plays the
    /// swipe animation.
    /// </summary>
    void HintSliderToKick()
    {
        Player.GetShooter().haveOperateChance = true;
        BlockAll = false;
        touchHint.gameObject.SetActive(true);
        touchHintAnimator.enabled = true;
        touchHintAnimator.Play("ShootSlideHintVersion2");

        noBlcokRecttransform = touchAreaMask;
    }


    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgShooterOverSpeed:
                break;

            case OPCODE_GAME.MsgShootBeginAjustPower:
                touchHint.gameObject.SetActive(false);
                contacePoint.Stop(true);
                contacePoint.gameObject.SetActive(false);
                break;

            case OPCODE_GAME.MsgArrowPaused:
                break;
            default:
                break;
        }
    }

    void OnPauseArrowSucess()
    {
        HintSliderToKick();
    }
}
