/*
 * Runs the first shooting tutorial on VC_Shooting. One frame after Intial it sets the arrow to
 * -100 moving right. When the arrow's offset from the middle of its range lies between 10 and 15,
 * OnRenderUpdate pauses it and shows a prompt. The prompt's callback, or an over-speed message,
 * calls HintSliderToKick, which lets the shooter act, plays the slide hint animation and opens
 * only the touch area. The hint hides once power adjustment begins. The shot and keeper handlers
 * overwrite their parameters with fixed values.
 */
using UnityEngine.EventSystems ;
using UnityEngine;
using System.Collections;
using Pk2Proto;
using Google.Protobuf;
using UnityEngine.UI;
using System.Collections.Generic;
public class VC_ShootGuide : ViewComponetGuideBase 
{
    private VC_Shooting shoot4;
    private float middleArrowAngle;
    private RectTransform touchHint;
    private Animator touchHintAnimator;
    private EventTrigger surfaceTrigger;
    private RectTransform touchAreaMask;
    private bool stopArrow;

    public override void Intial(params object[] paras)
    {
        base.Intial();
        shoot4 = GetComponetInView<VC_Shooting>();
        ball.shooted += OnBallShooted;
        Player.GetKeeper ().OnKeeping += OnGkeeping;
        // Midpoint of the arrow range: LeftAngle -40 and RightAngle 40 give 0.
        middleArrowAngle = (shoot4.LeftAngle + shoot4.RightAngle)/2f;
        shoot4.NeedCountDown = false;
        shoot4.CanOverSpeed = false;
        touchAreaMask = CoordinateSysExt.FindChildRecursive(transform,"TouchAreaMask").GetComponent<RectTransform>();
        touchHint = CoordinateSysExt.FindChildRecursive(transform,"TouchHint").GetComponent<RectTransform>();
        touchHintAnimator = touchHint.GetComponent<Animator>();
        touchHint.gameObject.SetActive(false);
        StartCoroutine(HintShootMethod());
    }

    public override bool NeedInitial
    {
        get
        {
            base.Intial();
            // True whenever myPlayer.IsShooting holds, with no round check.
            if ( myPlayer.IsShooting ) 
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Fixed keeper values, including a Delay of 658.
    /// </summary>
    void OnGkeeping ( SGKeepingParams keepPara )
    {
        keepPara.Velocity[0] = 0.0078017167f;
        keepPara.Velocity[1] = -0.09527453f;
        keepPara.Velocity[2] = 0.5183092f;
        keepPara.Direction[0] = 4.473877f;
        keepPara.Direction[1] = -54.632298f;
        keepPara.Direction[2] = 148.60435f;
        keepPara.Touch[0] = 87.55316f;
        keepPara.Touch[1] = 238.15248f;
        keepPara.Delay = 658;
        keepPara.IsShortJump = false;
    }

    void OnBallShooted ( SShootingParams sp )
    {
        sp.Direction[0] = 0.94196016f;
        sp.Direction[1] = -0.13797669f;
        sp.Direction[2] = 0.30606148f;
        sp.Speed = 1.475862f;
    }

    IEnumerator HintShootMethod()
    {
        yield return null;
        shoot4.SetCurrentArrowAngle(-100f , MoveDirection.Right);
        // Armed after the arrow is set, so OnRenderUpdate cannot fire before it.
        stopArrow = true;
    }

    protected override  GuideType GetGuideType()
    {
        return GuideType.ShootGuide;
    }

	/// <summary>
	/// Ends the wait: the shooter may act, input opens on touchAreaMask only, and the slide
	/// animation plays.
	/// </summary>
	private void HintSliderToKick()
    {
        Player.GetShooter ().haveOperateChance = true;
        BlockAll = false;
        touchHint.gameObject.SetActive(true);
        touchHintAnimator.Play("ShootSlideHintVersion2");
        noBlcokRecttransform = touchAreaMask;
    }


    public override  void ReciveMessage ( IMessage message )
    {
        base.ReciveMessage ( message );
        var code = message.OpCode ();
        switch ( code )
        {
            case OPCODE_GAME.MsgShooterOverSpeed:
                {
                       PromptBox.Show("warning" , Singleton<TextManager>.Instance["TXT_00015"], HintSliderToKick);
                }
                break;
            case OPCODE_GAME.MsgShootBeginAjustPower:
                {
                    touchHint.gameObject.SetActive ( false );
                }
                break;
            default :
                break;
        }

    }

    public override  void OnRenderUpdate ()
    {
        float currentAngle = shoot4.GetArrowRotation().y - middleArrowAngle;
        // With a midpoint of 0, an arrow y of 12 falls inside (10, 15); clearing stopArrow makes
        // the pause and prompt happen once.
        if ( shoot4 && stopArrow && currentAngle > 10f && currentAngle < 15f )
        {
            stopArrow = false;
            shoot4.PauseRotateArrow();
            PromptBox.Show(Singleton<TextManager>.Instance["TXT_00003"][0] , Singleton<TextManager>.Instance["TXT_00004"], HintSliderToKick);
        }
    }

    public override  void OnLeave ()
    {
        base.OnLeave ();
        // Removes the handlers added in Intial so they stop rewriting later shots.
        ball.shooted -= OnBallShooted;
        Player.GetKeeper ().OnKeeping -= OnGkeeping;
	}
}
