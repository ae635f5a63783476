/*
 * Runs the second round of the in-match operate guide, and stays hidden until a
 * MsgStartOperateGuide message arrives. If skipping is configured, the guide level isn't
 * MatchGuide, or Round isn't 2, the message destroys the GameObject. Otherwise it sets up the
 * shooting view, the shooter, a LineRenderer and a slide-hint Animator, then starts a delayed
 * prompt whose callback plays the hint clip. Events on that clip let the shooter act, fade the
 * line and hide the hint. While the player may act and no touch is down, each render update adds
 * the hint's position to the line, so the animated hint leaves a trail. A real touch hides the
 * hint and clears the trail.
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


public class VC_OperateGuide2 : ViewOperateGuidBase
{
    /// <summary>
    /// Shooting view found on activation; its IsStartTouch decides each render update whether the
    /// trail grows or is cleared, and it receives this round's gesture filter.
    /// </summary>
    VC_Shooting7 shoot;
    private Player shooter;
    public static int maxSpeed = 75;
    private Animator sliderHintAnimator;
    bool userHaveOperate = false;
    [SerializeField]
    Color beginColor = Color.cyan;
    [SerializeField]
    Color endColor = Color.magenta;
    [NonSerialized]
    float lineWidth = 0.4f;
#pragma warning disable 414
    Camera uiCamera;
    Camera shootCamera;
    Camera lineCamera;
#pragma warning restore 414
    LineRenderer lr;
    /// <summary>
    /// World positions taken from the hint object, one per render update while no touch is down;
    /// always handed to the LineRenderer as a whole array and emptied by ClearGesture.
    /// </summary>
    List<Vector3> getstures = new List<Vector3>();
    bool needSkipBeignerTutorial;
    bool thisRound;
    /// <summary>
    /// Animation events for the hint clip, built and registered only while null, so HintSlide can
    /// be called again without registering duplicates.
    /// </summary>
    AnimationEventInfo start;
    AnimationEventInfo end;
    AnimationEventInfo fade;
    string aniName;
    /// <summary>
    /// Fade tween made by StartFade, kept so SlideStartHint can kill it before it restores the
    /// line's alpha.
    /// </summary>
    Tweener t;

    public override void Intial(params object[] paras)
    {
        // The view stays inactive after setup; only ReciveMessage turns it on.
        base.Intial(paras);
        gameObject.SetActive(false);
    }

    void OnShooted(SShootingParams shootPara)
    {
    }

    bool PreProcessGesture(List<TouchRecord> touches)
    {
        return CheckRoundOne(touches);
    }

    /// <summary>
    /// Accepts every gesture, so this round does not filter the swipe shape.
    /// </summary>
    bool CheckRoundOne(List<TouchRecord> touches)
    {
        return true;
    }

    /// <summary>
    /// Waits 0.6 s, then shows a prompt with HintSlide as its callback; the text key depends on
    /// whether the shared guidRound counter equals 1.
    /// </summary>
    IEnumerator HintToSlide()
    {
        yield return new WaitForSeconds(0.6f);
        if (VC_OperateGuide2.guidRound == 1)
        {
            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00986"], HintSlide);
        }
        else
        {
            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00987"], HintSlide);
        }
    }

    /// <summary>
    /// Shows the hint object, registers its three clip events on the first call, then plays
    /// "Shoot4Slideanim1" from the Animator.
    /// </summary>
    void HintSlide()
    {
        sliderHintAnimator.gameObject.SetActive(true);
        aniName = "Shoot4Slideanim1";
        if(start==null)
        {
            start = new AnimationEventInfo(sliderHintAnimator, 0.0f, aniName, SlideStartHint);
            AnimationManager.Instance.AddAnimationEvent(start);
        }
        if(end==null)
        {
            end = new AnimationEventInfo(sliderHintAnimator, 1.0f, aniName, SlideEndHint);
            AnimationManager.Instance.AddAnimationEvent(end);
        }
        if(fade==null)
        {
            fade = new AnimationEventInfo(sliderHintAnimator, 0.8f, aniName, StartFade);
            AnimationManager.Instance.AddAnimationEvent(fade);
        }
        sliderHintAnimator.Play(aniName);
    }

    /// <summary>
    /// Tweens the line material's "_Color" alpha to 0 over a fifth of the clip length, e.g. 0.4 s
    /// for a 2 s clip.
    /// </summary>
    void StartFade(AnimationEventInfo obj)
    {
        var ac = AnimationManager.Instance.GetClip(sliderHintAnimator, aniName);
         t= lr.material.DOFade(0.0f, "_Color", ac.length * 0.2f);
    }

    /// <summary>
    /// Hides the hint object; OnRenderUpdate then sees it inactive and calls HintSlide again, so
    /// the hint repeats until a touch begins.
    /// </summary>
    void SlideEndHint(AnimationEventInfo obj)
    {
        Player.TrailRenderer.enabled = false;
        sliderHintAnimator.gameObject.SetActive(false);
    }

    /// <summary>
    /// Lets the shooter act, sets the alpha back to 0.5 after any earlier fade, and empties the
    /// trail; the tween is killed so an unfinished fade can't drive the restored alpha back down.
    /// </summary>
    void SlideStartHint(AnimationEventInfo obj)
    {
        shooter.haveOperateChance = true;
        Color x = lr.material.color;
        lr.material.color = new Color(x.r, x.g, x.b, 0.5f);
        ClearGesture();
        if(t!=null)
        {
            t.Kill();
        }
    }

    void ClearGesture()
    {
        // Sets the vertex count to zero and passes an empty array, so no segment from the last
        // pass is left drawn.
        getstures.Clear();
        lr.SetVertexCount(getstures.Count);

        lr.SetPositions(getstures.ToArray());
    }

    public override void OnRenderUpdate()
    {
        // Every guard must pass before the base update runs; startGuide is only set once
        // ReciveMessage has set all the fields used below.
        if (!startGuide)
        {
            return ;
        }
        if (needSkipBeignerTutorial)
        {
            return ;
        }

        if (Archive.GetGuidLevel() != GuidLevel.MatchGuide)
        {
            return ;
        }
        if (VC_OperateGuide2.Round != 2)
        {
            return ;
        }
        if (!shooter.haveOperateChance)
        {
            return;
        }
        base.OnRenderUpdate();
        if(!shoot.IsStartTouch())
        {
            // Offsets the sampled point by one world unit along z.
            Vector3 temp = sliderHintAnimator.transform.position + Vector3.forward ;
            getstures.Add(temp);
            // Two points are needed to form a segment, so a lone first point is stored but not
            // drawn.
            if (getstures.Count > 1)
            {
                lr.SetVertexCount(getstures.Count);
                lr.SetPositions(getstures.ToArray());
            }
            if(!sliderHintAnimator.gameObject.activeSelf)
            {
                HintSlide();
            }
        }
        else
        {
            // A real touch stops the demonstration: the hint is hidden and the trail wiped while
            // the finger is down.
            if(sliderHintAnimator.gameObject.activeSelf)
            {
                sliderHintAnimator.gameObject.SetActive(false);
            }
            ClearGesture();
        }
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgStartOperateGuide:
                needSkipBeignerTutorial = GameConfigurations.Instance.GetMyConfig<bool>("SkipBeginerTutorial");
                // Any failed condition removes this round's view outright instead of leaving it
                // idle.
                if (needSkipBeignerTutorial
                    || Archive.GetGuidLevel() != GuidLevel.MatchGuide
                    || VC_OperateGuide2.Round != 2)
                {
                    UnityEngine.GameObject.Destroy(gameObject);
                    return;
                }

                gameObject.SetActive(true);
                thisRound = true;

                // Shared counter of started guide rounds; HintToSlide reads it right after this
                // increment.
                VC_OperateGuide2.guidRound++;

                shoot = this.GetComponetInView<VC_Shooting7>();

                BlockAll = true;
                // Other input is blocked and the shot countdown turned off while the guide runs.
                shoot.NeedCountDown = false;

                uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
                shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);

                sliderHintAnimator = transform.Find("SlideHint").GetComponent<Animator>();

                sliderHintAnimator.gameObject.SetActive(false);
                shooter = Player.GetShooter();
                // No operating chance until the hint clip's start event fires in SlideStartHint.
                shooter.haveOperateChance = false;

                shoot.PreProcessGesture = PreProcessGesture;

                StartCoroutine(HintToSlide());
                // Subscribed only on this path; OnLeave removes it only when thisRound is set.
                ball.shooted += OnShooted;

                lr = GetComponent<LineRenderer>();
                lr.SetColors(beginColor, endColor);
                lr.SetWidth(lineWidth, lineWidth);
                lr.SetVertexCount(0);
                // Width 0.4 at both ends, sorting order 2000 in "ForeGround"; world space because
                // the points are world positions of the hint object.
                lr.sortingLayerName = "ForeGround";
                lr.sortingOrder = 2000;
                lr.useWorldSpace = true;
                lineCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.LineCamera);
                // Keeps the material's colour and sets only its alpha, to half.
                Color x = lr.material.color;
                lr.material.color = new Color(x.r, x.g, x.b, 0.5f);
                // Outside FAQ mode, records the round and raises the stored guide round to 2 only
                // if it is lower, so stored progress never goes down.
                if (!Win_FAQ.isFAQ)
                {
                    Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuidRound2);
                    int round = Archive.GetGuideRound();
                    if (round < 2)
                    {
                        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuideRound2Over);
                        Archive.SetGuideRound(2);
                    }
                }
                startGuide = true;
                break;
        }

    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Views that were destroyed or never activated never subscribed, so there is nothing to
        // remove.
        if (!thisRound)
        {
            return;
        }
        ball.shooted -= OnShooted;
    }
}
