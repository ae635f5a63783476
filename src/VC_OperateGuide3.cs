/*
 * Runs the third guide round, and starts only when Round is 3. Once active, it allows touches of
 * up to 2000 in touchTotalTime, and every shot fired in this round gets fixed speed, direction and
 * spin. Its gesture filter accepts a stroke only if it ends higher in posY than it started and is
 * steeper than 60 degrees. As in the other rounds, a delayed prompt starts the "DropShot" hint
 * clip, and clip events let the shooter act and fade the trail. The trail follows the hint object
 * until the player touches. OnLeave unhooks the shot handler and sets touchTotalTime back to 900.
 */
using DG.Tweening;
using Pk2Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Google.Protobuf;


public class VC_OperateGuide3 : ViewOperateGuidBase
{
    VC_Shooting7 shoot;
    private Player shooter;
    private Animator sliderHintAnimator;
    bool userHaveOperate = false;
    Camera uiCamera;
    Camera shootCamera;
    Camera lineCamera;
    LineRenderer lr;
    [SerializeField]
    Color beginColor = Color.cyan;
    [SerializeField]
    Color endColor = Color.magenta;
    [NonSerialized]
    float lineWidth = 0.4f;
    /// <summary>
    /// Trail points sampled from the hint object; reset on each hint start and on every frame a
    /// touch is down.
    /// </summary>
    List<Vector3> getstures = new List<Vector3>();
    bool needSkipBeignerTutorial;
    bool thisRound;
    /// <summary>
    /// Hint clip events, registered once and then kept for later replays.
    /// </summary>
    AnimationEventInfo start;
    AnimationEventInfo end;
    AnimationEventInfo fade;
    string aniName;
    /// <summary>
    /// Current alpha fade on the line material; SlideStartHint kills it before restoring the alpha.
    /// </summary>
    Tweener t;

    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        gameObject.SetActive(false);
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgStartOperateGuide:
                needSkipBeignerTutorial = GameConfigurations.Instance.GetMyConfig<bool>("SkipBeginerTutorial");
                // Skipping, a guide level other than MatchGuide, or a Round other than 3 destroys
                // this view, and nothing below runs.
                if (needSkipBeignerTutorial
                    || Archive.GetGuidLevel() != GuidLevel.MatchGuide
                    || VC_OperateGuide2.Round != 3)
                {
                    UnityEngine.GameObject.Destroy(gameObject);
                    return;
                }

                gameObject.SetActive(true);
                // Allows touches of up to 2000 in touchTotalTime during this round; OnLeave sets
                // it back to 900.
                this.GetComponetInView<VC_Shooting7>().touchTotalTime = 2000;
                // Advances the shared round counter; HintToSlide picks its text by checking
                // whether it now equals 1.
                VC_OperateGuide2.guidRound++;
                thisRound = true;
                shoot = this.GetComponetInView<VC_Shooting7>();

                BlockAll = true;
                shoot.NeedCountDown = false;

                uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
                shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);

                sliderHintAnimator = transform.Find("SlideHint").GetComponent<Animator>();

                sliderHintAnimator.gameObject.SetActive(false);
                shooter = Player.GetShooter();

                // The shooter can't act until the hint clip's start event calls SlideStartHint.
                shooter.haveOperateChance = false;

                // The shooting view asks this filter about each gesture; only strokes that
                // CheckRoundThree accepts pass.
                shoot.PreProcessGesture = PreProcessGesture;

                StartCoroutine(HintToSlide());

                lr = GetComponent<LineRenderer>();

                // Line settings match the other rounds: cyan-to-magenta, 0.4 wide, world-space
                // points, drawn at order 2000 in "ForeGround".
                lr.SetColors(beginColor, endColor);
                lr.SetWidth(lineWidth, lineWidth);
                lr.SetVertexCount(0);
                lr.sortingLayerName = "ForeGround";
                lr.sortingOrder = 2000;
                lr.useWorldSpace = true;
                lineCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.LineCamera);
                // Sets only the alpha to half; SlideStartHint restores the same value after a
                // fade.
                Color x = lr.material.color;
                lr.material.color = new Color(x.r, x.g, x.b, 0.5f);
                // Outside FAQ mode, records the round, and stores guide round 3 only if the saved
                // value is below 3.
                if (!Win_FAQ.isFAQ)
                {
                    Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuidRound3);
                    int round = Archive.GetGuideRound();
                    if (round < 3)
                    {
                        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuideRound3Over);
                        Archive.SetGuideRound(3);
                    }
                }

                // Hooked last, just before startGuide turns on render updates; removed in OnLeave.
                ball.shooted += OnShooted;
                startGuide = true;
                break;
        }
    }

    /// <summary>
    /// Overwrites the speed, the three direction components and the spin of each shot's parameters
    /// with fixed values.
    /// </summary>
    void OnShooted(SShootingParams shootPara)
    {
        shootPara.Speed = 1.0f;
        shootPara.Direction[0] = 0.6184623f;
        shootPara.Direction[1] = -0.110412166f;
        shootPara.Direction[2] = 0.651413f;
        shootPara.RotSpeed = 0.625f;
    }


    bool PreProcessGesture(List<TouchRecord> touches)
    {
        return CheckRoundThree(touches);
    }

    /// <summary>
    /// Samples the touches through the ball, which fills the begin, last and first-change points
    /// passed in. The stroke's angle above the horizontal is atan(|dy|/|dx|) in degrees. The stroke
    /// is accepted only if the begin point has the lowest posY of the three and the angle exceeds
    /// 60. Example: begin (0,0), last (10,40) gives atan(4) ≈ 76°, accepted if the change point's
    /// posY is above 0. Last (30,40) gives about 53°, rejected.
    /// </summary>
    bool CheckRoundThree(List<TouchRecord> touches)
    {
        bool isInterruptByTimeOut = false;
        bool isInterruptByStationaryOut = false;
        bool isChangeDirectionHappen = false;
        TouchRecord lastPoint = new TouchRecord();
        TouchRecord beginPoint = new TouchRecord();
        TouchRecord firstChangePoint = new TouchRecord();
        bool success = Ball.GetBall().GetSampledTouchPoints(touches, out isInterruptByTimeOut, out isInterruptByStationaryOut, lastPoint, beginPoint, firstChangePoint);
        // With dx of 0 and dy not 0, the float division gives infinity and the angle is 90. With
        // both 0 it gives NaN, which fails the > 60 test.
        float angle = Mathf.Atan((float)Mathf.Abs(lastPoint.posY - beginPoint.posY) / Mathf.Abs(lastPoint.posX - beginPoint.posX)) * Mathf.Rad2Deg;
        if (beginPoint.posY < lastPoint.posY && beginPoint.posY < firstChangePoint.posY && angle > 60.0f)
        {
            isChangeDirectionHappen = true;
        }
        return isChangeDirectionHappen;
    }


    /// <summary>
    /// After 0.6 s, shows a prompt with its text in a one-item array and HintSlide as the callback;
    /// the text key depends on the round counter.
    /// </summary>
    IEnumerator HintToSlide()
    {
        yield return new WaitForSeconds(0.6f);
        if (VC_OperateGuide2.guidRound == 1)
        {
            PromptBox.Show(string.Empty, new string[] { Singleton<TextManager>.Instance["TXT_00760"] }, HintSlide);
        }
        else
        {
            PromptBox.Show(string.Empty, new string[] { Singleton<TextManager>.Instance["TXT_00989"] }, HintSlide);
        }
    }

    /// <summary>
    /// Makes the hint visible, registers the start, 0.8 and 1.0 events for "DropShot" on the first
    /// call only, and plays the clip.
    /// </summary>
    void HintSlide()
    {
        sliderHintAnimator.gameObject.SetActive(true);
        aniName = "DropShot";
        if (start == null)
        {
            start = new AnimationEventInfo(sliderHintAnimator, 0.0f, aniName, SlideStartHint);
            AnimationManager.Instance.AddAnimationEvent(start);
        }
        if (end == null)
        {
            end = new AnimationEventInfo(sliderHintAnimator, 1.0f, aniName, SlideEndHint);
            AnimationManager.Instance.AddAnimationEvent(end);
        }
        if (fade == null)
        {
            fade = new AnimationEventInfo(sliderHintAnimator, 0.8f, aniName, StartFade);
            AnimationManager.Instance.AddAnimationEvent(fade);
        }
        sliderHintAnimator.Play(aniName);
    }

    /// <summary>
    /// Fades the trail's "_Color" alpha to 0 over 0.2 of the clip's length.
    /// </summary>
    void StartFade(AnimationEventInfo obj)
    {
        var ac = AnimationManager.Instance.GetClip(sliderHintAnimator, aniName);
        t = lr.material.DOFade(0.0f, "_Color", ac.length * 0.2f);
    }

    /// <summary>
    /// Only turns off the player's trail; the hint object stays active, so OnRenderUpdate won't
    /// restart it until a touch has hidden it.
    /// </summary>
    void SlideEndHint(AnimationEventInfo obj)
    {
        Player.TrailRenderer.enabled = false;
    }

    /// <summary>
    /// Restarts a pass: the shooter may act, the alpha goes back to 0.5, the old trail is cleared,
    /// and any running fade is killed.
    /// </summary>
    void SlideStartHint(AnimationEventInfo obj)
    {
        shooter.haveOperateChance = true;
        Color x = lr.material.color;
        lr.material.color = new Color(x.r, x.g, x.b, 0.5f);
        ClearGesture();

        if (t != null)
        {
            t.Kill();
        }
    }

    void ClearGesture()
    {
        // An empty list gives a vertex count of 0 and an empty positions array, which erases the
        // line.
        getstures.Clear();
        lr.SetVertexCount(getstures.Count);
        lr.SetPositions(getstures.ToArray());
    }

    public override void OnRenderUpdate()
    {
        // Runs only after setup finished, for round 3 in MatchGuide without skipping, and once the
        // shooter has an operating chance.
        if (!startGuide)
        {
            return;
        }

        if (needSkipBeignerTutorial)
        {
            return;
        }
        if (Archive.GetGuidLevel() != GuidLevel.MatchGuide)
        {
            return;
        }
        if (VC_OperateGuide2.Round != 3)
        {
            return;
        }
        if (!shooter.haveOperateChance)
        {
            return;
        }
        base.OnRenderUpdate();
        if (!shoot.IsStartTouch())
        {
            // One world unit along z is added to the hint object's position before the point is
            // stored.
            Vector3 temp = sliderHintAnimator.transform.position + Vector3.forward;
            getstures.Add(temp);
            // Redraws only from two points on, the least a line segment needs.
            if (getstures.Count > 1)
            {
                lr.SetVertexCount(getstures.Count);
                lr.SetPositions(getstures.ToArray());
            }
            // Replays the hint when a touch has hidden it and the finger has since lifted.
            if (!sliderHintAnimator.gameObject.activeSelf)
            {
                HintSlide();
            }
        }
        else
        {
            // While a touch is down, the hint is hidden and the trail is cleared again on every
            // frame.
            if (sliderHintAnimator.gameObject.activeSelf)
            {
                sliderHintAnimator.gameObject.SetActive(false);
            }
            ClearGesture();
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Nothing was hooked or changed unless the start message activated this round.
        if (!thisRound)
        {
            return;
        }
        ball.shooted -= OnShooted;
        // Restores the touch limit raised to 2000 during activation.
        this.GetComponetInView<VC_Shooting7>().touchTotalTime = 900;
    }
}
