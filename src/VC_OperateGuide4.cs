/*
 * Runs the fourth guide round, starting when Round is 4, and teaches a shot that follows the
 * speed-up skill. When activated, it allows touches up to 2000 in touchTotalTime and finds the
 * skill button. Every shot gets fixed speed, direction and spin. When the round counter is 1, a
 * chain of prompts and a finger pointer leads the player to the skill before the slide hint plays.
 * Otherwise the skill is used right away and the prompt goes straight to the hint. The
 * "ShootCurveSlide" clip and the touch-driven trail work as in the other rounds. OnLeave
 * dispatches MsgReleaseSkill, restores touchTotalTime to 900 and unhooks the shot handler.
 */
using Pk2Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Google.Protobuf;



public class VC_OperateGuide4 : ViewOperateGuidBase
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
    List<Vector3> getstures = new List<Vector3>();
    /// <summary>
    /// Skill button, found on activation by a recursive search of the children; FingerGuide points
    /// at its RectTransform.
    /// </summary>
    Button skillButton;
    bool needSkipBeignerTutorial;
    bool thisRound;
    /// <summary>
    /// Clip events, created and registered on the first HintSlide only.
    /// </summary>
    AnimationEventInfo start;
    AnimationEventInfo end;
    AnimationEventInfo fade;
    string aniName;
    /// <summary>
    /// Line fade tween; killed in SlideStartHint so it can't keep lowering the restored alpha.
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
                // If this isn't round 4 of MatchGuide, or skipping is configured, this view is
                // destroyed at once.
                if (needSkipBeignerTutorial
                    || Archive.GetGuidLevel() != GuidLevel.MatchGuide
                    || VC_OperateGuide2.Round != 4)
                {
                    UnityEngine.GameObject.Destroy(gameObject);
                    return;
                }

                gameObject.SetActive(true);
                // Allows touches up to 2000 in touchTotalTime for this round; OnLeave brings it
                // back to 900.
                this.GetComponetInView<VC_Shooting7>().touchTotalTime = 2000;
                // Increments the shared counter that HintToSlide compares with 1 to choose between
                // its two prompt chains.
                VC_OperateGuide2.guidRound++;
                thisRound = true;
                shoot = this.GetComponetInView<VC_Shooting7>();
                skillButton = transform.FindChildRecursive("SkillButton").GetComponent<Button>();

                BlockAll = true;
                shoot.NeedCountDown = false;

                uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
                shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);

                sliderHintAnimator = transform.Find("SlideHint").GetComponent<Animator>();

                sliderHintAnimator.gameObject.SetActive(false);
                shooter = Player.GetShooter();

                // Operating is locked until the start event of the hint clip.
                shooter.haveOperateChance = false;

                shoot.PreProcessGesture = PreProcessGesture;

                StartCoroutine(HintToSlide());

                lr = GetComponent<LineRenderer>();

                // Trail line: cyan to magenta, 0.4 wide, world-space points, sorting order 2000 in
                // "ForeGround", with alpha set to half.
                lr.SetColors(beginColor, endColor);
                lr.SetWidth(lineWidth, lineWidth);
                lr.SetVertexCount(0);
                lr.sortingLayerName = "ForeGround";
                lr.sortingOrder = 2000;
                lr.useWorldSpace = true;
                lineCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.LineCamera);
                Color x = lr.material.color;
                lr.material.color = new Color(x.r, x.g, x.b, 0.5f);
                // Outside FAQ mode, records the round, and raises the stored guide round to 4 only
                // when it is lower.
                if (!Win_FAQ.isFAQ)
                {
                    Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuidRound4);
                    int round = Archive.GetGuideRound();
                    if (round < 4)
                    {
                        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuideRound4Over);
                        Archive.SetGuideRound(4);
                    }
                }

                ball.shooted += OnShooted;
                startGuide = true;
                break;
        }
    }

    /// <summary>
    /// Sets the speed, direction and spin of each shot's parameters to fixed values; this spin
    /// value is negative.
    /// </summary>
    void OnShooted(SShootingParams shootPara)
    {
        shootPara.Speed = 1.0f;
        shootPara.Direction[0] = 0.9230557f;
        shootPara.Direction[1] = -0.5741188f;
        shootPara.Direction[2] = 0.5170658f;
        shootPara.RotSpeed = -483.8047f;
    }


    bool PreProcessGesture(List<TouchRecord> touches)
    {
        return CheckRoundTwo(touches);
    }

    /// <summary>
    /// Samples the touch list into begin, last and first-change points. The result depends only on
    /// the sampler's stationary flag and the x positions: the stroke passes only if the sampler
    /// reports isInterruptByStationaryOut and the begin point's posX is greater than the
    /// first-change point's. Example: begin posX 200 and change posX 150 with the flag set returns
    /// true; the same points without the flag return false.
    /// </summary>
    bool CheckRoundTwo(List<TouchRecord> touches)
    {
        bool isInterruptByTimeOut = false;
        bool isInterruptByStationaryOut = false;
        bool isChangeDirectionHappen = false;
        TouchRecord lastPoint = new TouchRecord();
        TouchRecord beginPoint = new TouchRecord();
        TouchRecord firstChangePoint = new TouchRecord();
        bool success = Ball.GetBall().GetSampledTouchPoints(touches, out isInterruptByTimeOut, out isInterruptByStationaryOut, lastPoint, beginPoint, firstChangePoint);
        float angle = Mathf.Atan((float)Mathf.Abs(lastPoint.posY - beginPoint.posY) / Mathf.Abs(lastPoint.posX - beginPoint.posX)) * Mathf.Rad2Deg;
        if (beginPoint.posY < lastPoint.posY && beginPoint.posY < firstChangePoint.posY && angle > 60.0f)
        {
            isChangeDirectionHappen = true;
        }
        if (isInterruptByStationaryOut
             && beginPoint.posX > firstChangePoint.posX)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// After 0.6 s, branches on the round counter. When it equals 1, the prompt leads on to
    /// CliclSkillBtn. Otherwise the speed-up skill is used at level 1 for the local player, its
    /// effect is shown, and the prompt leads directly to HintSlide.
    /// </summary>
    IEnumerator HintToSlide()
    {
        yield return new WaitForSeconds(0.6f);
        if (VC_OperateGuide2.guidRound == 1)
        {
            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00759"], CliclSkillBtn);
        }
        else
        {
            Singleton<SkillManager>.Instance.UseAbility((int)SkillFuncy.SpeedUpSkill, (int)SkillLevel.Level_1, SkillUser.MyPlayer);
            Singleton<SkillManager>.Instance.ShowUserEffect((UInt32)SkillFuncy.SpeedUpSkill);
            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00991"], HintSlide);
        }

    }

    /// <summary>
    /// Points a finger, facing up, at the skill button, with showSKillBox as the callback.
    /// </summary>
    private void CliclSkillBtn()
    {
        FingerGuid.Show(skillButton.GetComponent<RectTransform>(), showSKillBox, FingerGuid.MyDirection.up, true);
    }

    /// <summary>
    /// Next step of the first-round chain; its callback uses the skill.
    /// </summary>
    void showSKillBox()
    {
        PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00990"], UseSkill);
    }

    /// <summary>
    /// Uses the speed-up skill and shows its effect, then starts the slide hint after 0.8 s through
    /// a timer.
    /// </summary>
    private void UseSkill()
    {
        Singleton<SkillManager>.Instance.UseAbility((int)SkillFuncy.SpeedUpSkill, (int)SkillLevel.Level_1, SkillUser.MyPlayer);
        Singleton<SkillManager>.Instance.ShowUserEffect((UInt32)SkillFuncy.SpeedUpSkill);
        Timer.Register(0.8f, () =>
        {
            HintSlide();
        });
    }

    /// <summary>
    /// Shows the hint object and plays "ShootCurveSlide"; the three clip events are registered only
    /// while still null.
    /// </summary>
    void HintSlide()
    {
        sliderHintAnimator.gameObject.SetActive(true);
        aniName = "ShootCurveSlide";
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
    /// Fades the line's "_Color" alpha to 0 over a fifth of the clip's length.
    /// </summary>
    void StartFade(AnimationEventInfo obj)
    {
        var ac = AnimationManager.Instance.GetClip(sliderHintAnimator, aniName);
        t = lr.material.DOFade(0.0f, "_Color", ac.length * 0.2f);
    }

    /// <summary>
    /// Turns off the player's trail and leaves the hint active, so it is restarted only after a
    /// touch has hidden it.
    /// </summary>
    void SlideEndHint(AnimationEventInfo obj)
    {
        Player.TrailRenderer.enabled = false;
    }

    /// <summary>
    /// Lets the shooter act, puts the alpha back to 0.5, clears the old trail and stops any fade
    /// still running.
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
        // Clearing the list, then pushing a zero vertex count and an empty array, leaves nothing
        // drawn.
        getstures.Clear();
        lr.SetVertexCount(getstures.Count);
        lr.SetPositions(getstures.ToArray());
    }

    public override void OnRenderUpdate()
    {
        // Only after full setup, in round 4 of MatchGuide, without skipping and with an operating
        // chance, do the base update and the trail logic run.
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
        if (VC_OperateGuide2.Round != 4)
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
            // The stored point is the hint's world position, moved one unit along z.
            Vector3 temp = sliderHintAnimator.transform.position + Vector3.forward;
            getstures.Add(temp);
            // A segment needs two points, so drawing starts with the second sample.
            if (getstures.Count > 1)
            {
                lr.SetVertexCount(getstures.Count);
                lr.SetPositions(getstures.ToArray());
            }
            if (!sliderHintAnimator.gameObject.activeSelf)
            {
                HintSlide();
            }
        }
        else
        {
            // A touch is in progress: the hint is hidden and the trail wiped each frame until the
            // finger lifts.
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
        // Returns early when this round never activated, so no skill release is dispatched and no
        // handler is removed.
        if (!thisRound)
        {
            return;
        }
        // Sends MsgReleaseSkill through the message dispatcher, paired with the skill used during
        // the hint chain.
        Pk2Proto.ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgReleaseSkill);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
        this.GetComponetInView<VC_Shooting7>().touchTotalTime = 900;
        ball.shooted -= OnShooted;
    }
}
