/*
 * Runs a goalkeeping tutorial for the case where the local player is the keeper. Intial works out,
 * from a preset shot, the screen point where the ball will arrive. It then hooks OnGkeeping and
 * OnShooted into the keeper's and ball's events, so the outgoing dive and shot parameters are
 * overwritten with fixed values; OnLeave unhooks them. OnFixedUpdate pauses the application once
 * the shot is more than 800 Tool.GetFrameTime units old. Update then records the user's swipe and
 * checks its end point with CheckGestrue. On success it resumes play and dives; on failure it
 * shows a warning and clears the swipe two frames after the warning closes. isRound3 negates the
 * lateral components for the subclass.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using PK2;
using Pk2Proto;
using Google.Protobuf;
using DG.Tweening;
using System.Linq;

public class VC_KeepGuide : ViewComponetGuideBase
{
    Animator handAnimator;
    RectTransform fingerTop;
    Camera keeperCamera;
    Camera uiCamera;
    VC_Keeping keeping;
    /// <summary>
    /// Screen positions of the current swipe in the order they were sampled; only the last entry is
    /// checked.
    /// </summary>
    List<Vector2> gestrue = new List<Vector2>();
    /// <summary>
    /// Set by VC_KeepGuideRound3 before base Intial runs; it negates the second shot component, the
    /// dive's lateral values and the hand rotation.
    /// </summary>
    protected bool isRound3 = false;
    /// <summary>
    /// The ball's arrival point in keeper-camera screen coordinates, so it can be compared directly
    /// with touch positions.
    /// </summary>
    Vector2 ballWillHitPos;
    /// <summary>
    /// guideKeep becomes true once the post-shot pause starts, alertWarn is true while the
    /// wrong-swipe prompt is open, and haveOver is set after the successful dive; together they
    /// gate Update.
    /// </summary>
    bool guideKeep = false;
    bool slide = false;
    bool userOperate = false;
    bool alertWarn = false;
    bool haveOver = false;
    float trailRenderScaleFactor = 0.09f;

    public override void Intial(params object[] paras)
    {
        // The parameters are not passed on to the base.
        base.Intial();
        if (myPlayer.IsKeeper)
        {
            keeperCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.KeeperCamera);
            uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);

            keeping = GetComponetInView<VC_Keeping>();
            // Outside round 3, game time is frozen until the hint prompt closes and OnKeepHintOver
            // sets the time scale back to 1.
            if (!isRound3)
            {
                PK2.Time.TimeScale = 0;
                PromptBox.Show(Singleton<TextManager>.Instance["TXT_00005"][0], Singleton<TextManager>.Instance["TXT_00006"] ,OnKeepHintOver );
            }
            myPlayer.OnKeeping += OnGkeeping;
            ball.shooted += OnShooted;
            handAnimator = transform.FindChildRecursive("Hand", false).GetComponent<Animator>();
            fingerTop = handAnimator.transform.Find("FingerTop").GetComponent<RectTransform>();
            handAnimator.gameObject.SetActive(false);

            // Turned off for the whole guide; OnLeave turns it back on.
            keeping.RenderUpdateToggle = false;
            SShootingParams sp = new SShootingParams();
            SyncShootingCmdMsg syncCmd = new SyncShootingCmdMsg();
            // Both branches build the same shot except for the sign of the second direction
            // component. The hit point comes from AITool.GetBallHitPos and is projected through
            // the keeper camera into screen space.
            if (isRound3)
            {
                handAnimator.transform.localRotation = Quaternion.Euler(0, 0, -90);
                sp.Speed = 1.2385057f;
                sp.Direction.Add(0.9439862f);
                sp.Direction.Add(-0.12170888f);
                sp.Direction.Add(0.30671975f);
                syncCmd.BallParams = sp;
                Vector3 ballHitPosition = AITool.GetBallHitPos(syncCmd).ToUnityVector3();
                ballWillHitPos = CameraManager.Instance.KeeperCamera.WorldToScreenPoint(ballHitPosition);
            }
            else
            {
                sp.Speed = 1.2385057f;
                sp.Direction.Add(0.9439862f);
                sp.Direction.Add(0.12170888f);
                sp.Direction.Add(0.30671975f);
                syncCmd.BallParams = sp;
                Vector3 ballHitPosition = AITool.GetBallHitPos(syncCmd).ToUnityVector3();
                handAnimator.transform.localRotation = Quaternion.identity;
                ballWillHitPos = CameraManager.Instance.KeeperCamera.WorldToScreenPoint(ballHitPosition);
            }

        }
    }
    /// <summary>
    /// Calls base.Intial() as a side effect before the check, then reports that the guide is not
    /// needed while the local player is shooting.
    /// </summary>
    public override bool NeedInitial
    {
        get
        {
            base.Intial();
            if (myPlayer.IsShooting)
            {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Overwrites the keep parameters in place rather than returning new ones. Round 3 negates
    /// Velocity[1], Direction[1] and Touch[0]. Each list must already hold at least three, three
    /// and two entries, or the indexers throw.
    /// </summary>
    void OnGkeeping(SGKeepingParams keepPara)
    {
        if (!isRound3)
        {
            keepPara.Velocity[0] = 0.009173734f;
            keepPara.Velocity[1] = 0.38835594f;
            keepPara.Velocity[2] = 0.39113426f;
            keepPara.Direction[0] = 3.487793f;
            keepPara.Direction[1] = 147.64615f;
            keepPara.Direction[2] = 74.351204f;
            keepPara.Touch[0] = 303.51334f;
            keepPara.Touch[1] = 152.84221f;
            keepPara.Delay = 829;
        }
        else
        {
            keepPara.Velocity[0] = 0.009173734f;
            keepPara.Velocity[1] = -0.38835594f;
            keepPara.Velocity[2] = 0.39113426f;
            keepPara.Direction[0] = 3.487793f;
            keepPara.Direction[1] = -147.64615f;
            keepPara.Direction[2] = 74.351204f;
            keepPara.Touch[0] = -303.51334f;
            keepPara.Touch[1] = 152.84221f;
            keepPara.Delay = 829;
        }
    }

    /// <summary>
    /// Forces the same fixed shot that Intial used to compute ballWillHitPos, so the faded
    /// highlight and the swipe target match where the ball really goes.
    /// </summary>
    void OnShooted(SShootingParams sp)
    {
        if (!isRound3)
        {
            sp.Speed = 1.2385057f;
            sp.Direction[0] = 0.9439862f;
            sp.Direction[1] = 0.12170888f;
            sp.Direction[2] = 0.30671975f;
        }
        else
        {
            sp.Speed = 1.2385057f;
            sp.Direction[0] = 0.9439862f;
            sp.Direction[1] = -0.12170888f;
            sp.Direction[2] = 0.30671975f;
        }

        KeeperClickControl.FadeDarkToLight(ballWillHitPos, 2f);
    }

    void OnKeepHintOver()
    {
        PK2.Time.TimeScale = 1;
    }

    protected override GuideType GetGuideType()
    {
        return GuideType.KeepingGuide;
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
    }

    /// <summary>
    /// Unsubscribes the keeping handler through Player.GetKeeper(), while Intial subscribed it
    /// through myPlayer.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        keeping.RenderUpdateToggle = true;
        ball.shooted -= OnShooted;
        Player.GetKeeper().OnKeeping -= OnGkeeping;
    }
    public override void OnFixedUpdate()
    {
        if (!ball.LastShootTime.HasValue)
        {
            return;
        }
        // Does nothing before any shot, because LastShootTime has no value. The guideKeep flag
        // makes the pause happen only once per shot.
        if (Tool.GetFrameTime() - ball.LastShootTime.Value > 800 && (!guideKeep))
        {
            PK2.Application.Instance.ApplicationState = ApplicationState.Pause;
            guideKeep = true;
        }
    }

    private void Update()
    {
        // Input is only handled while paused for the guide, while no warning is open, and before
        // the dive has been made.
        if (guideKeep && (!alertWarn) && (!haveOver))
        {
            if (Input.touchCount > 0)
            {
                // Only the first touch is read. Its start hides the hint hand and begins recording
                // the swipe.
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    handAnimator.gameObject.SetActive(false);
                    userOperate = true;
                    slide = true;
                }
            }
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    slide = false;
                    // The swipe is judged only by its last sampled point; see CheckGestrue.
                    if (!CheckGestrue(gestrue))
                    {
                        PromptBox.Show("", Singleton<TextManager>.Instance["TXT_00016"], OnErrorHintOver);
                        alertWarn = true;
                        userOperate = false;
                    }
                    else
                    {
                        if (Player.GetKeeper().IsMyPlayer())
                        {
                            //新手引导可以解除暂停
                            PK2.Application.Instance.ApplicationState = ApplicationState.Running;
                            // Starts from the round-one values and passes them through OnGkeeping
                            // so that round 3 gets its mirrored values before DiveByParas. In
                            // round one OnGkeeping writes back the same numbers.
                            SGKeepingParams xparam = new SGKeepingParams();
                            xparam.Direction.Add(3.487793f);
                            xparam.Direction.Add(147.64615f);
                            xparam.Direction.Add(74.351204f);
                            xparam.Velocity.Add(0.009173734f);
                            xparam.Velocity.Add(0.38835594f);
                            xparam.Velocity.Add(0.39113426f);
                            xparam.Touch.Add(303.51334f);
                            xparam.Touch.Add(152.84221f);
                            xparam.Delay = 829;
                            OnGkeeping(xparam);
                            GetKeeper().DiveByParas(xparam);
                            haveOver = true;
                            // The dark overlay fades partway first, then the Hide callback removes
                            // it.
                            KeeperClickControl.FadeDarkStateAlpha(0.5f, 0.3f, KeeperClickControl.Hide);
                        }
                    }
                }
            }
            if (slide)
            {
                // Samples Input.mousePosition each frame while sliding. The z of 1 is dropped when
                // the point is stored in the Vector2 list.
                Vector3 postion = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1);
                gestrue.Add(postion);
            }
        }
    }
    private void OnErrorHintOver()
    {
        // ReSlide waits two frames, then re-enables input and empties the recorded swipe.
        StartCoroutine(ReSlide());
    }
    IEnumerator ReSlide()
    {
        yield return null;
        yield return null;
        alertWarn = false;
        gestrue.Clear();
    }

    /// <summary>
    /// For example, with the target at (960,540) a swipe ending at (1000,560) is about 44.7 away
    /// and passes, while one ending at (1040,540) is exactly 80 away and fails. An empty list
    /// fails.
    /// </summary>
    bool CheckGestrue(List<Vector2> vector2s)
    {
        if (vector2s.Count <= 0)
        {
            return false;
        }
        Vector2 vector2End = vector2s.Last();
        if (Vector2.Distance(ballWillHitPos, vector2End) < 80)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Animation event handlers that hide the keeper's trail at the end of the hint slide and clear
    /// and show it at the start.
    /// </summary>
    void SlideEndHint(AnimationEventInfo obj)
    {
        Player.TrailRenderer.enabled = false;
    }
    void SlideStartHint(AnimationEventInfo obj)
    {
        Player.TrailRenderer.Clear();
        Player.TrailRenderer.enabled = true;
    }

    /// <summary>
    /// The trail width scales with the camera's field of view; for example FOV 60 gives 0.09 and
    /// FOV 30 gives 0.045. The z of screenPos sets the depth that ScreenToWorldPoint projects to.
    /// </summary>
    protected void ShowFingerTrail(TrailRenderer trailRenderer, Camera camera, Vector3 screenPos)
    {
        Vector3 worldPos = Vector3.zero;
        trailRenderer.startWidth = trailRenderer.endWidth = camera.fieldOfView / 60f * trailRenderScaleFactor;
        worldPos = camera.ScreenToWorldPoint(screenPos);
        trailRenderer.transform.position = worldPos;
    }
}
