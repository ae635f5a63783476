/*
 * Runs the first-round slide tutorial inside a match. When MsgStartOperateGuide arrives and the
 * guide applies (skip config off, guide level MatchGuide, round 1), it activates, hooks the
 * shooting view's gesture preprocessor, sets up the line renderer, records guide events, and after
 * a delay shows a prompt whose callback starts the slide hint animation. While the guide runs and
 * the shooter may act, each render update appends the hint's position to a line so it traces the
 * hint path; a touch hides the hint and clears the line. Animation events at the start, near the
 * end and at the end of the hint clip reset the line, fade it out and turn off the trail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using DG.Tweening;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class VC_OperateGuide1 : ViewOperateGuidBase
{
    [SerializeField] private Color beginColor = Color.cyan;
    [SerializeField] private Color endColor = Color.magenta;
    /// <summary>
    /// Not serialized, so the width stays 0.4 whatever the inspector holds; it is used for both
    /// ends of the line.
    /// </summary>
    [NonSerialized] private float lineWidth = 0.4f;

    private VC_Shooting7 shoot;
    private Player shooter;
    private Animator sliderHintAnimator;
    private bool userHaveOperate;
    private Camera uiCamera;
    private Camera shootCamera;
    private Camera lineCamera;
    private LineRenderer lr;
    /// <summary>
    /// World points sampled from the hint animator each update and copied into the line renderer's
    /// vertices; ClearGesture empties it.
    /// </summary>
    private readonly List<Vector3> getstures = new List<Vector3>();
    private bool needSkipBeignerTutorial = false;
    /// <summary>
    /// Set true only when this guide actually starts in ReciveMessage; OnLeave checks it.
    /// </summary>
    private bool thisRound = false;
    private AnimationEventInfo start;
    private AnimationEventInfo end;
    private AnimationEventInfo fade;
    private string aniName;
    /// <summary>
    /// Kept hidden until the start message turns it on.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial(paras);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 滑动手势判定
    /// </summary>
    bool PreProcessGesture(List<TouchRecord> touches)
    {
        // Assigned to shoot.PreProcessGesture during setup; CheckRoundOne returns true for every
        // touch list.
        return CheckRoundOne(touches);
    }

    /// <summary>
    /// 判断是否是第一轮
    /// </summary>
    /// <param name="touches">手势数据</param>
    /// <returns></returns>
    bool CheckRoundOne(List<TouchRecord> touches)
    {
        return true;
    }

    IEnumerator HintToSlide()
    {
        // After 0.6 s the first prompt (flag ground1IsFarst still false) shows TXT_00756 and sets
        // the flag, while later ones show TXT_00985; both pass HintSlide as the callback.
        yield return new WaitForSeconds(0.6f);
        if (!Singleton<GuidSever>.Instance.ground1IsFarst)
        {
            Singleton<GuidSever>.Instance.ground1IsFarst = true;
            PromptBox.Show(string.Empty, TextManager.Instance["TXT_00756"].Text, HintSlide);
        }
        else
        {
            PromptBox.Show(string.Empty, TextManager.Instance["TXT_00985"].Text, HintSlide);
        }
    }

    void HintSlide()
    {
        sliderHintAnimator.gameObject.SetActive(true);
        aniName = "Shoot4Slideanim";
        // HintSlide can run again from OnRenderUpdate whenever the hint is hidden, so each of the
        // three events is created and registered only once per instance.
        if (start == null)
        {
            start = new AnimationEventInfo(sliderHintAnimator, 0f, aniName, SlideStartHint);
            AnimationManager.Instance.AddAnimationEvent(start);
        }
        if (end == null)
        {
            end = new AnimationEventInfo(sliderHintAnimator, 1f, aniName, SlideEndHint);
            AnimationManager.Instance.AddAnimationEvent(end);
        }
        if (fade == null)
        {
            // The fade fires at 0.8 and StartFade tweens over clip.length × 0.2, so with a 2 s
            // clip the line starts fading at 1.6 s and reaches zero alpha at 2 s.
            fade = new AnimationEventInfo(sliderHintAnimator, 0.8f, aniName, StartFade);
            AnimationManager.Instance.AddAnimationEvent(fade);
        }
        sliderHintAnimator.Play(aniName);
    }

    private void StartFade(AnimationEventInfo obj)
    {
        var clip = AnimationManager.Instance.GetClip(sliderHintAnimator, aniName);
        // Kept in t so SlideStartHint can kill a fade still running when the hint loops.
        t = lr.material.DOFade(0, "_Color", clip.length * 0.2f);
    }

    private void SlideEndHint(AnimationEventInfo obj)
    {
        // Turns off the shared player trail when the hint clip ends.
        Player.TrailRenderer.enabled = false;
    }

    void SlideStartHint(AnimationEventInfo obj)
    {
        // At each hint start the shooter may act, the line alpha returns to 0.5 after the previous
        // fade, the old points are dropped and any running fade is killed so it cannot override
        // the restored alpha.
        shooter.haveOperateChance = true;
        var c = lr.material.color;
        lr.material.color = new Color(c.r, c.g, c.b, 0.5f);
        ClearGesture();
        if (t != null)
            t.Kill();
    }
    /// <summary>
    /// 清空引导的线
    /// </summary>
    private void ClearGesture()
    {
        getstures.Clear();
        // The vertex count is reset to the list length before SetPositions, so both stay at zero.
        lr.SetVertexCount(getstures.Count);
        lr.SetPositions(getstures.ToArray());
    }
    DG.Tweening.Tweener t;
    public override void OnRenderUpdate()
    {
        // Nothing runs until startGuide is set at the end of the start message, the same guide
        // conditions still hold, and the first hint start has given the shooter an operate chance.
        if (!startGuide)
            return;
        if (needSkipBeignerTutorial || Archive.GetGuidLevel() != GuidLevel.MatchGuide || Round != 1)
            return;
        if (!shooter.haveOperateChance)
            return;
        base.OnRenderUpdate();
        if (!shoot.IsStartTouch())
        {

            // The point sits one unit forward of the hint animator; the line is drawn only once
            // there are at least two points.
            var p = sliderHintAnimator.transform.position + Vector3.forward;
            getstures.Add(p);
            if (getstures.Count > 1)
            {
                lr.SetVertexCount(getstures.Count);
                lr.SetPositions(getstures.ToArray());
          
            }
            // Restarts the hint whenever it is hidden, for example after the player's touch ends.
            if (!sliderHintAnimator.gameObject.activeSelf)
            {
                HintSlide();
            }
        }
        else
        {
            // While the player touches, the hint is hidden and the line is cleared on every
            // update.
            if (sliderHintAnimator.gameObject.activeSelf)
            {
                sliderHintAnimator.gameObject.SetActive(false);
            }
            ClearGesture();
        }

    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        var code = message.OpCode();
        switch (code)
        {
            case OPCODE_GAME.MsgStartOperateGuide:
                {
                    needSkipBeignerTutorial = GameConfigurations.Instance.GetMyConfig<bool>("SkipBeginerTutorial");
                    // If the guide does not apply, the object is destroyed and none of the setup
                    // below runs.
                    if (needSkipBeignerTutorial || Archive.GetGuidLevel() != GuidLevel.MatchGuide || Round != 1)
                    {
                        Destroy(gameObject);
                        return;
                    }
                    gameObject.SetActive(true);
                    thisRound = true;
                    StartCoroutine(HintToSlide());
                    guidRound += 2;
                    shoot = this.GetComponetInView<VC_Shooting7>();
                    BlockAll = true;
                    shoot.NeedCountDown = false;
                    uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
                    shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);
                    sliderHintAnimator = transform.Find("SlideHint").GetComponent<Animator>();
                    sliderHintAnimator.gameObject.SetActive(false);
                    shooter = Player.GetShooter();
                    // The shooter cannot act until SlideStartHint fires at the start of the hint
                    // clip.
                    shooter.haveOperateChance = false;
                    shoot.PreProcessGesture = PreProcessGesture;
                    lr = GetComponent<LineRenderer>();
                    lr.SetColors(beginColor, endColor);
                    lr.SetWidth(lineWidth, lineWidth);
                    lr.SetVertexCount(0);
                    lr.sortingLayerName = "ForeGround";
                    // Sorting layer and a high order put the guide line in front of other sprites.
                    lr.sortingOrder = 2000;
                    lr.useWorldSpace = true;
                    lineCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.LineCamera);
                    var c = lr.material.color;
                    // Starts at half alpha, the same value SlideStartHint restores.
                    lr.material.color = new Color(c.r, c.g, c.b, 0.5f);

                    // Outside FAQ mode, GuidRound1 is recorded each time, while GuideRound1Over is
                    // recorded and the saved guide round set to 1 only while that round is below
                    // 1; in FAQ mode the quit-guide widget is shown instead.
                    if (!Win_FAQ.isFAQ)
                    {
                        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuidRound1);
                        int round = Archive.GetGuideRound();
                        if (round < 1)
                        {
                            Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuideRound1Over);
                            Archive.SetGuideRound(1);
                        }
                    }
                    else if (Win_FAQ.isFAQ)
                    {
                        Singleton<ViewManager>.Instance.ShowWidget("GW_QuitGuid");

                    }
                    // Set last, so OnRenderUpdate only ever sees the fields initialized above.
                    startGuide = true;
                }
                break;
            default:
                break;
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        if (!thisRound)
        {
            return;
        }
    }

}
