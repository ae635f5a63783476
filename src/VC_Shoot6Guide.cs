/*
 * Guides the shooting tutorial over VC_Shooting6. After a one-second wait it shows the
 * power-slider hint, with a prompt first only in the first round. A first argument of "Round2" or
 * "Round3" marks the round: Round2 plays the ShootSliderToMax animation and the other rounds play
 * ShootSliderToBottom. A separate pause-arrow hint loops a tweened marker to the power handle
 * through OnHintPauseArrowOver, Hint and NextHint. MsgShootBeginAjustPower hides the slider hint
 * and the contact effect.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Google.Protobuf;
using Pk2Proto;

public class VC_Shoot6Guide : ViewComponetGuideBase {
    private VC_Shooting6 shoot6;

    private float middleArrowAngle;

    private RectTransform touchHint;

    private Animator touchHintAnimator;

    private EventTrigger surfaceTrigger;

    private RectTransform touchAreaMask;

    private ParticleSystem contacePoint;

    private RectTransform pauseArrow;

    private RectTransform pauseArrowHint;

    private bool isRound2;

    private bool isRound3;

    private bool stopArrow = false;

    Tweener tweener;

    Vector3 pauseArrowHintPrePos;
    public VC_Shoot6Guide() {
    }


    public override void Intial(params object[] paras) {
        base.Intial();

        // Only a string first argument is read; any other value leaves both round flags false,
        // which gives the first-round flow.
        if (paras.Length >= 1) {
            if (paras[0] is string) {
                string key = paras[0] as string;
                if (key == "Round2") {
                    isRound2 = true;
                }
                if (key == "Round3") {
                    isRound3 = true;
                }
            }
        }

        shoot6 = this.GetComponetInView<VC_Shooting6>();
        // Midpoint of the arrow's two limits; the countdown and overspeed are switched off for the
        // guide.
        middleArrowAngle = (shoot6.LeftAngle + shoot6.RightAngle) / 2.0f;
        shoot6.NeedCountDown = false;
        shoot6.CanOverSpeed = false;

        touchAreaMask = base.transform.FindChildRecursive("TouchAreaMask").GetComponent<RectTransform>();

        touchHint = base.transform.FindChildRecursive("TouchHint").GetComponent<RectTransform>();
        touchHintAnimator = touchHint.GetComponent<Animator>();
        // The touch hint stays hidden, with its animator disabled, until HintSliderToKick starts
        // it.
        touchHintAnimator.enabled = false;
        touchHint.gameObject.SetActive(false);

        pauseArrow = transform.Find("PauseArrow").GetComponent<RectTransform>();
        pauseArrowHint = transform.Find("PauseArrowHint").GetComponent<RectTransform>();
        contacePoint = pauseArrowHint.Find("ContactPoint").GetComponent<ParticleSystem>();
        contacePoint.gameObject.SetActive(false);
        pauseArrowHint.gameObject.SetActive(false);

        StartCoroutine(HintToSlide());
    }


    IEnumerator HintToSlide() {
        yield return new WaitForSeconds(1.0f);
        // The first round shows prompt TXT_00004 and waits for it to close; rounds 2 and 3 go
        // straight to the slider hint.
        if (!isRound2 && !isRound3) {
            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00004"], HintSliderToKick);
        } else {
            HintSliderToKick();
        }
    }

    public override bool NeedInitial {
        get {
            // Calls base.Intial as a side effect; the guide is needed only while the local player
            // is shooting.
            base.Intial();
            if (myPlayer.IsShooting) {
                return true;
            }
            return false;
        }
    }

    IEnumerator HintShootMethod() {
        // Saves the marker's start so each pass in NextHint restarts from it. Rounds 2 and 3 skip
        // the prompt after one frame.
        pauseArrowHintPrePos = pauseArrowHint.transform.position;
        if (isRound2 || isRound3) {
            yield return null;
            OnHintPauseArrowOver();
        } else {
            yield return new WaitForSeconds(1.0f);
            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00292"], OnHintPauseArrowOver);
        }
    }

    void OnHintPauseArrowOver() {
        pauseArrowHint.gameObject.SetActive(true);
        BlockAll = false;
        noBlcokRecttransform = pauseArrow;

        // Loop: tween to the handle in 1 second, play the contact effect, wait 1 second, reset and
        // repeat.
        tweener = pauseArrowHint.DOMove(shoot6.GetHandlePos(), 1.0f).OnComplete(Hint);
    }

    void Hint() {
        contacePoint.gameObject.SetActive(true);
        contacePoint.Stop(true);
        contacePoint.Play(true);
        StartCoroutine(NextHint());
    }

    IEnumerator NextHint() {
        yield return new WaitForSeconds(1f);
        contacePoint.Stop(true);
        pauseArrowHint.transform.position = pauseArrowHintPrePos;
        tweener = pauseArrowHint.DOMove(shoot6.GetHandlePos(), 1.0f).OnComplete(Hint);
    }

    protected override GuideType GetGuideType() {
        return GuideType.ShootGuide;
    }

    /// <summary>
    /// Hints to slide the power bar.
    /// </summary>
    void HintSliderToKick() {
        // Gives the shooter control and leaves only touchAreaMask unblocked; Round3 falls into the
        // to-bottom branch, as the first round does.
        Player.GetShooter().haveOperateChance = true;
        BlockAll = false;
        touchHint.gameObject.SetActive(true);
        touchHintAnimator.enabled = true;
        if (!isRound2) {
            touchHintAnimator.Play("ShootSliderToBottom");
        } else {
            touchHintAnimator.Play("ShootSliderToMax");
        }
        noBlcokRecttransform = touchAreaMask;
    }

    public override void ReciveMessage(IMessage message) {
        base.ReciveMessage(message);
        OPCODE_GAME opCode = message.OpCode();
        switch (opCode) {
            case OPCODE_GAME.MsgShooterOverSpeed:
                break;
            case OPCODE_GAME.MsgShootBeginAjustPower:
                // Power adjustment has begun, so the slider hint and contact effect are hidden.
                touchHint.gameObject.SetActive(false);
                contacePoint.Stop(true);
                contacePoint.gameObject.SetActive(false);
                break;
            case OPCODE_GAME.MsgArrowPaused:
                break;
        }
    }

    /// <summary>
    /// Re-runs HintSliderToKick, which shows the touch hint again and restarts its animation.
    /// </summary>
    void OnPauseArrowSucess() {
        HintSliderToKick();
    }


}
