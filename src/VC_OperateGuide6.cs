/*
 * Runs the sixth match-tutorial round, which teaches a keeper dive against a scripted shot. A
 * start-guide message sets it up only when the tutorial is not skipped, the archive is at the
 * match-guide level and Round is 6; otherwise the object destroys itself. Setup freezes time
 * behind a prompt, forces both the shot and the keeper's parameters to fixed values, and projects
 * the predicted hit point to screen space. Soon after the shot, OnFixedUpdate pauses the game and
 * prompts. Update then records the swipe, and if it ends near the predicted point, the game
 * resumes and the dive is played.
 */
using Google.Protobuf;
using Pk2Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class VC_OperateGuide6 : ViewOperateGuidBase {
    private Animator handAnimator;
    private RectTransform fingerTop;

    private Camera keeperCamera;
    private Camera uiCamera;
    private VC_Keeping keeping;

    protected List<Vector2> gestrue = new List<Vector2>();
    float trailRenderScaleFactor = 0.09f;
    bool thisRound;
    private Vector2 ballWillHitPos;

    private bool needSkipBeignerTutorial;

    private bool guideKeep = false;
    private bool slide = false;
    private bool userOperate = false;
    bool alertWarn = false;
    bool haveOver = false;

    public override void Intial(params object[] paras) {
        base.Intial();
        gameObject.SetActive(false);
    }

    public override void ReciveMessage(IMessage message) {
        base.ReciveMessage(message);
        var code = message.OpCode();

        switch (code) {
        case OPCODE_GAME.MsgStartOperateGuide:
            needSkipBeignerTutorial = GameConfigurations.Instance.GetMyConfig<bool>("SkipBeginerTutorial");
            // The blocking window is closed in every round, before the round check decides whether
            // this guide runs.
            Singleton<ViewManager>.Instance.CloseWindow(nameof(EmptyBlockWindow));
            if (!needSkipBeignerTutorial && Archive.GetGuidLevel() == GuidLevel.MatchGuide && Round == 6) {
                gameObject.SetActive(true);

                keeperCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.KeeperCamera);
                uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);

                keeping = GetComponetInView<VC_Keeping>();

                thisRound = true;

                // Time stays frozen until the prompt closes and OnKeepHintOver sets the scale back
                // to 1.
                PK2.Time.TimeScale = 0f;
                PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00006"], OnKeepHintOver);

                // Both handlers overwrite the outgoing parameters in place, so the shot and the
                // dive play out with the same fixed values each time.
                myPlayer.OnKeeping += OnGkeeping;
                ball.shooted += OnShooted;

                handAnimator = transform.FindChildRecursive("Hand").GetComponent<Animator>();
                fingerTop = handAnimator.transform.Find("FingerTop").GetComponent<RectTransform>();

                handAnimator.gameObject.SetActive(false);
                // Turns off VC_Keeping's per-frame render update while this guide handles input;
                // OnLeave turns it back on.
                keeping.RenderUpdateToggle = false;

                // The command uses the same speed and direction that OnShooted forces, so the hit
                // point predicted from it matches the shot actually played.
                var sp = new SShootingParams();
                var cp = new SyncShootingCmdMsg();
                sp.Speed = 1.2385057f;
                sp.Direction.Add(0.9439862f);
                sp.Direction.Add(0.12170888f);
                sp.Direction.Add(0.30671975f);
                cp.BallParams = sp;

                var wtf = AITool.GetBallHitPos(cp).ToUnityVector3();
                handAnimator.transform.localRotation = Quaternion.identity;
                // Stored in screen pixels, the same space as the recorded swipe points, so
                // CheckGestrue can compare them directly.
                ballWillHitPos = (Vector2)CameraManager.Instance.KeeperCamera.WorldToScreenPoint(wtf);

                // In FAQ replays nothing is recorded. Otherwise the round event is recorded every
                // time, while the round-over event and the archive update happen only when the
                // saved guide round is below 6.
                if (Win_FAQ.isFAQ == false) {
                    Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuidRound6);
                    var round = Archive.GetGuideRound();
                    if (round < 6) {
                        Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.GuideRound6Over);
                        Archive.SetGuideRound(6);
                    }
                }
                startGuide = true;

            }
            else {
                UnityEngine.Object.Destroy(gameObject);
                return;
            }
            break;

        default:
            break;
        }
    }

    /// <summary>
    /// True only when this guide applies to the current round. Reading the property also runs
    /// base.Intial().
    /// </summary>
    public override bool NeedInitial {
        get {
            base.Intial();
            if (needSkipBeignerTutorial || Archive.GetGuidLevel() != GuidLevel.MatchGuide || Round != 6) {

                return false;
            }

            return true;
        }
    }

    #region protocol
    void OnGkeeping(SGKeepingParams keepPara) {
        // Replaces the dive parameters with fixed values. The lists must already hold three
        // Velocity, three Direction and two Touch entries.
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

    void OnShooted(SShootingParams sp) {
        sp.Speed = 1.2385057f;
        sp.Direction[0] = 0.9439862f;
        sp.Direction[1] = 0.12170888f;
        sp.Direction[2] = 0.30671975f;
        KeeperClickControl.FadeDarkToLight(ballWillHitPos, 2f);
    }

    void OnKeepHintOver() {
        PK2.Time.TimeScale = 1f;
    }
    #endregion

    public override void OnLeave() {
        base.OnLeave();
        if (!thisRound) {
            return;
        }

        keeping.RenderUpdateToggle = true;

        ball.shooted -= OnShooted;
        Player.GetKeeper().OnKeeping -= OnGkeeping;
    }

    public override void OnFixedUpdate() {
        if (needSkipBeignerTutorial || Archive.GetGuidLevel() != GuidLevel.MatchGuide || Round != 6) {
            return;
        }

        // LastShootTime has no value until a shot is taken, so nothing happens before then.
        if (!ball.LastShootTime.HasValue) {
            return;
        }
        // Once more than 800 frame-time units have passed since the shot and keeping input is not
        // yet enabled, the game is paused and the stop prompt is shown.
        if (Tool.GetFrameTime() - ball.LastShootTime.Value > 800 && !guideKeep) {
            PK2.Application.Instance.ApplicationState = PK2.ApplicationState.Pause;
            BallStopGuid();
        }
    }

    void BallStopGuid() {
        PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00992"], () => {
            // Input handling in Update starts only on the frame after the prompt closes.
            StartCoroutine(EnableKeepInputNextFrame());
        });
    }

    private IEnumerator EnableKeepInputNextFrame() {
        yield return null;
        guideKeep = true;
    }

    void Update() {
        if(startGuide == false) {
            return;
        }

        // Swipes are read only while keeping is enabled, no error prompt is open and the dive has
        // not happened. After a success, haveOver blocks all further input.
        if (guideKeep && !alertWarn && !haveOver) {//正式操作
            if (Input.touchCount > 0) {
                if (Input.GetTouch(0).phase == TouchPhase.Began) {
                    handAnimator.gameObject.SetActive(false);
                    userOperate = true;
                    slide = true;
                }
            }
            
            if (Input.touchCount > 0) {
                if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                    // slide is cleared before the recording step below, so the release frame's
                    // position is never stored. The last point in the list comes from the frame
                    // before.
                    slide = false;
                    if (!CheckGestrue(gestrue)) {
                        PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00016"], OnErrorHintOver);
                        alertWarn = true;
                        userOperate = false;
                    }
                    else {
                        // The dive is played only when the local player is the keeper. Otherwise a
                        // correct swipe does nothing and the application state stays paused.
                        if (Player.GetKeeper().IsMyPlayer()) {
                            PK2.Application.Instance.ApplicationState = PK2.ApplicationState.Running;
                            SGKeepingParams keepPara = new SGKeepingParams();
                            keepPara.Direction.Add(3.487793f);
                            keepPara.Direction.Add(147.64615f);
                            keepPara.Direction.Add(74.351204f);
                            keepPara.Velocity.Add(0.009173734f);
                            keepPara.Velocity.Add(0.38835594f);
                            keepPara.Velocity.Add(0.39113426f);
                            keepPara.Touch.Add(303.51334f);
                            keepPara.Touch.Add(152.84221f);
                            keepPara.Delay = 829;
                            OnGkeeping(keepPara);
                            GetKeeper().DiveByParas(keepPara);
                            // From here on, haveOver keeps Update from reading any more input for
                            // this round.
                            haveOver = true;
                            KeeperClickControl.FadeDarkStateAlpha(.5f, .3f, KeeperClickControl.Hide);
                        }
                    }

                }
            }
            if (slide) {
                // The z of 1 is dropped when the point is stored, because the list holds Vector2
                // values.
                var screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1);
                gestrue.Add(screenPos);
            }
        }
    }

    void OnErrorHintOver() {
        // ReSlide waits two frames, then clears the error flag and the recorded points so that a
        // fresh swipe can start.
        StartCoroutine(ReSlide());
    }

    private IEnumerator ReSlide() {
        yield return null;
        yield return null;
        alertWarn = false;
        gestrue.Clear();
    }

    /// <summary>
    /// Only the final point counts. A swipe passes when it ends within 80 screen pixels of
    /// ballWillHitPos, whatever path it took, and an empty list fails.
    /// </summary>
    bool CheckGestrue(List<Vector2> vector2s) {
        if (vector2s.Count <= 0) return false;
        var endPos = vector2s.Last();
        if (Vector2.Distance(ballWillHitPos, endPos) < 80)
            return true;
        return false;
    }

    protected void ShowFingerTrail(TrailRenderer trailRenderer, Camera camera, Vector3 screenPos) {
        Vector3 worldPos = Vector3.zero;
        // The width scales with the field of view: 0.09 at 60 degrees and 0.045 at 30 degrees.
        trailRenderer.startWidth = trailRenderer.endWidth = camera.fieldOfView / 60 * trailRenderScaleFactor;
        // screenPos.z gives the distance in front of the camera at which the trail is placed.
        worldPos = camera.ScreenToWorldPoint(screenPos);
        trailRenderer.transform.position = worldPos;
    }
}
