/*
 * Scripts the third-round shooting tutorial over VC_Shooting5 with a fixed outcome: handlers on
 * the ball's shooted event and the keeper's OnKeeping event overwrite the shot and keeper
 * parameters with constants. The flow runs through callbacks and messages. HintShootMethod adds a
 * VC_Shoot5Guide, and OnRenderUpdate pauses the arrow near a set angle and prompts HintTouchBall.
 * MsgHideSkill then shows an overlay that animates a slide from the reported point to an end
 * marker. On release, the contact point's distance to that marker decides between retrying
 * HintTouchBall and moving on to HintSlideToShoot. OnLeave kills the tween, stops the effects and
 * removes both handlers.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine.EventSystems;

public class VC_Shoot5GuideRound3 : ViewComponetGuideBase {
    private VC_Shooting5 shoot5;

    /// <summary>
    /// Midpoint of the arrow's left and right limits; OnRenderUpdate measures the arrow's yaw from
    /// it.
    /// </summary>
    private float middleArrowAngle;

    private Camera uiCamera;

    private RectTransform hintClickBall;

    private RectTransform touchHint;

    private RectTransform touchAreaMask;

    private Camera shootCamera;

    private RectTransform centerArea;

    /// <summary>
    /// Armed one frame after Intial, then cleared the first time the arrow enters the target band,
    /// so the pause and prompt happen once.
    /// </summary>
    private bool stopArrow = false;

    /// <summary>
    /// Set when MsgHideSkill arrives with hide true; it ends the repeating click hint in
    /// HintTouBallAni and is reset after a missed slide.
    /// </summary>
    private bool ajustAcc = false;

    private GameObject overlayCanvas;

    private RectTransform ajustAccHint;

    private RectTransform endAjustAccHint;

    /// <summary>
    /// While true, OnRenderUpdate feeds a synthetic touch at the slide hint's position to the
    /// shooting view each frame.
    /// </summary>
    private bool isHintAjustAcc;

    private Tweener currenTweener;

    private RectTransform overlayCanvasRec;

    public VC_Shoot5GuideRound3() {
    }

    public override void Intial(params object[] paras) {
        base.Intial();

        uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);


        shoot5 = this.GetComponetInView<VC_Shooting5>();


        hintClickBall = base.transform.FindChildRecursive("HintClickBall").GetComponent<RectTransform>();
        touchHint = base.transform.FindChildRecursive("TouchHint").GetComponent<RectTransform>();
        touchHint.gameObject.SetActive(false);

        centerArea = base.transform.FindChildRecursive("CenterArea").GetComponent<RectTransform>();
        hintClickBall.gameObject.SetActive(false);
        touchAreaMask = base.transform.FindChildRecursive("TouchAreaMask").GetComponent<RectTransform>();

        // Both handlers replace the real shot and keeper parameters with fixed values, so OnLeave
        // must remove them.
        ball.shooted += OnBallShooted;
        Player.GetKeeper().OnKeeping += OnGkeeping;

        // For example, limits of 30 and 150 give a midpoint of 90.
        middleArrowAngle = (shoot5.LeftAngle + shoot5.RightAngle) / 2.0f;

        shoot5.NeedCountDown = false;
        shoot5.CanOverSpeed = false;

        // After one frame this arms stopArrow and adds a VC_Shoot5Guide with argument 1.
        StartCoroutine(HintShootMethod());
    }


    /// <summary>
    /// Calls base.Intial as a side effect before checking. The guide runs only when exactly two
    /// round results are recorded and the local player is the shooter.
    /// </summary>
    public override bool NeedInitial {
        get {
            base.Intial();
            return Singleton<Game>.Instance.GetMyRoundResult().Count == 2 && myPlayer.IsShooter;
        }
    }

    private void OnGkeeping(SGKeepingParams keepPara) {
        // Overwrites every keeper parameter with a constant, so the keeper's move is the same on
        // each run.
        keepPara.Velocity[0] = 0f;
        keepPara.Velocity[1] = 0.3123576f;
        keepPara.Velocity[2] = 0.3123576f;
        keepPara.Direction[0] = 0f;
        keepPara.Direction[1] = 144.800446f;
        keepPara.Direction[2] = 61.09722f;
        keepPara.Touch[0] = 220f;
        keepPara.Touch[1] = -92.82698f;
        keepPara.Delay = 0U;
        keepPara.IsShortJump = false;
    }

    void OnBallShooted(SShootingParams sp) {
        // Overwrites the shot's speed, direction and spin with constants, whatever the player did.
        sp.Speed = 0.9136627f;
        sp.Direction[0] = 0.909935236f;
        sp.Direction[1] = 0.161552474f;
        sp.Direction[2] = 0.381993175f;
        sp.RotSpeed = 200.665146f;
    }

    protected override GuideType GetGuideType() {
        return GuideType.ShootGuideRound3;
    }

    IEnumerator HintShootMethod() {
        yield return null;
        stopArrow = true;
        Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_Shoot5Guide>(null, 1);
    }

    public override void OnRenderUpdate() {
        // Yaw relative to the midpoint. With a midpoint of 90, a yaw of 86 gives -4, which lies
        // inside the open band from -5 to -3 that pauses the arrow.
        float angle = shoot5.GetArrowRotation().y - middleArrowAngle;
        if (shoot5) {
            if (stopArrow && (angle) > -5.0f && (angle) < -3.0f) {
                stopArrow = false;
                shoot5.PauseRotateArrow();
                PromptBox.Show(Singleton<TextManager>.Instance["TXT_00007"][0], Singleton<TextManager>.Instance["TXT_00008"], HintTouchBall);
            }
        }

        if (isHintAjustAcc) {
            if (ajustAccHint != null) {
                PointerEventData md = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                // The overlay is screen-space UI, so a null camera gives its screen point;
                // TouchHolyBall receives it as a pointer event with ContactPoint2 as the effect.
                md.position = RectTransformUtility.WorldToScreenPoint(null, ajustAccHint.transform.position);
                shoot5.TouchHolyBall(md, EffectID.ContactPoint2);
            }
        }
    }

    public override void ReciveMessage(IMessage message) {
        base.ReciveMessage(message);
        OPCODE_GAME opCode = message.OpCode();
        switch (opCode) {
            case OPCODE_GAME.MsgShootBeginAjustPower:
                touchHint.gameObject.SetActive(false);
                break;
            case OPCODE_GAME.MsgHideSkill:
                ClientInnerMsg clientInnerMsg = message as ClientInnerMsg;
                bool isHide = clientInnerMsg.Get<bool>("hide");

                // With hide true the acceleration step begins. The overlay is built on first use,
                // and later messages reactivate it and restart the slide tween from the reported
                // screen point.
                if (isHide) {
                    ajustAcc = true;
                    hintClickBall.gameObject.SetActive(false);

                    if (overlayCanvas != null) {
                        overlayCanvas.gameObject.SetActive(true);
                        isHintAjustAcc = true;

                        if (currenTweener != null) {
                            // uIClickHintPos holds a screen x and y. It is converted to a world
                            // point on the hint's plane so the tween starts there.
                            List<float> modifyUIClickHintPos = clientInnerMsg.Get<List<float>>("uIClickHintPos");
                            Vector3 worldPos;
                            RectTransformUtility.ScreenPointToWorldPointInRectangle(ajustAccHint, new Vector2(modifyUIClickHintPos[0], modifyUIClickHintPos[1]), null, out worldPos);
                            ajustAccHint.transform.position = worldPos;
                            currenTweener.Kill();
                            currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1.0f).OnComplete(BlingBling);
                        }
                    } else {
                        // First time only: the prefab is instantiated at the origin with unit
                        // scale. Placement and the first tween happen one frame later, in
                        // ToHintSlide.
                        GameObject canvasPrefeb = ResourceManager.Instance.Load<GameObject>("GamePlay/OverLayHint");
                        overlayCanvas = GameObject.Instantiate(canvasPrefeb);
                        overlayCanvas.transform.position = Vector3.zero;
                        overlayCanvas.transform.localScale = Vector3.one;
                        overlayCanvasRec = overlayCanvas.GetComponent<RectTransform>();

                        ajustAccHint = overlayCanvas.transform.Find("AjustAccHint").GetComponent<RectTransform>();
                        endAjustAccHint = overlayCanvas.transform.Find("End").GetComponent<RectTransform>();

                        List<float> modifyUIClickHintPos = clientInnerMsg.Get<List<float>>("uIClickHintPos");
                        StartCoroutine(ToHintSlide(modifyUIClickHintPos));
                        isHintAjustAcc = true;
                    }
                } else {
                    // With hide false the slide was released. The screen position of the
                    // ContactPoint effect, seen through the high-poly camera, is compared with the
                    // end marker's screen position.
                    ParticleSystem holyParticle = Effects.Instance.GetParticleSystem(EffectID.ContactPoint);
                    Camera hignPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
                    Vector2 holyBallPos = hignPolyCamera.WorldToScreenPoint(holyParticle.transform.position);

                    Vector2 endScreenPoint = RectTransformUtility.WorldToScreenPoint(null, endAjustAccHint.transform.position);
                    Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                    float dis = Vector2.Distance(endScreenPoint, holyBallPos);

                    isHintAjustAcc = false;
                    if (overlayCanvas != null) {
                        overlayCanvas.gameObject.SetActive(false);

                        if (currenTweener != null) {
                            currenTweener.Pause();
                        }
                    }

                    // More than 100 pixels from the marker counts as a miss: a warning shows,
                    // ajustAcc is cleared and the ball-touch hint restarts. Otherwise the flow
                    // moves on to the kick step.
                    if (Vector2.Distance(endScreenPoint, holyBallPos) > 100.0f) {
                        PromptBox.Show("warn", Singleton<TextManager>.Instance["TXT_00017"], null);
                        ajustAcc = false;
                        HintTouchBall();
                    } else {
                        HintSlideToShoot();
                    }
                }

                break;
            case OPCODE_GAME.MsgShooterOverSpeed:
                break;
        }
    }

    /// <summary>
    /// Runs one frame after the overlay is instantiated, using the screen point from the first
    /// message.
    /// </summary>
    IEnumerator ToHintSlide(List<float> points) {
        yield return null;
        List<float> modifyUIClickHintPos = points;
        Vector3 worldPos;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(ajustAccHint, new Vector2(modifyUIClickHintPos[0], modifyUIClickHintPos[1]), null, out worldPos);
        ajustAccHint.transform.position = worldPos;
        currenTweener.Kill();
        currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1.0f).OnComplete(BlingBling);
    }

    void HintSlideToShoot() {
        // Gives control back, hides the slide hint and leaves only touchAreaMask unblocked. It
        // then replaces the VC_Shoot5Guide with one created with argument 2.
        Player.GetShooter().haveOperateChance = true;
        BlockAll = false;
        currenTweener.Kill();
        ajustAccHint.gameObject.SetActive(false);
        noBlcokRecttransform = touchAreaMask;
        Singleton<ViewManager>.Instance.DestroyViewComponet<VC_Shoot5Guide>();
        Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_Shoot5Guide>(null, 2);
    }

    void BlingBling() {
        // At the end of each slide tween the ContactPoint2 effect plays, and synthetic touches
        // pause until BingOver resumes them.
        ParticleSystem effectBreak = Effects.Instance.GetParticleSystem(EffectID.ContactPoint2);
        effectBreak.Play();
        isHintAjustAcc = false;
        StartCoroutine(BingOver());
    }

    IEnumerator BingOver() {
        yield return new WaitForSeconds(1.0f);
        // Ends the loop if a release has hidden the overlay during the wait.
        if (!overlayCanvas.activeSelf) {
            yield break;
        }
        ParticleSystem contactPoint = Effects.Instance.GetParticleSystem(EffectID.ContactPoint);

        Camera hignPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
        Vector3 screenPoint = hignPolyCamera.WorldToScreenPoint(contactPoint.transform.position);
        Vector2 localAjustHintPos;

        // Moves the hint back to the ContactPoint effect's screen position, converted to
        // overlay-local coordinates, and starts the next 1-second slide.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(overlayCanvas.GetComponent<RectTransform>(), screenPoint, null, out localAjustHintPos);
        ajustAccHint.transform.localPosition = localAjustHintPos;

        currenTweener.Kill();
        currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1.0f).OnComplete(BlingBling);
        isHintAjustAcc = true;
    }

    void HintTouchBall() {
        hintClickBall.gameObject.SetActive(true);
        Vector3 screenPoint = shootCamera.WorldToScreenPoint(ball.transform.position);
        Vector2 localClickHintPos = new Vector2(screenPoint.x / Screen.width, screenPoint.y / Screen.height);

        // The ball's screen point is converted into the hint parent's local space through the UI
        // camera, so the click hint sits over the ball.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(hintClickBall.transform.parent.GetComponent<RectTransform>(), screenPoint, uiCamera, out localClickHintPos);

        hintClickBall.anchoredPosition = localClickHintPos;
        ParticleSystem particle2 = Effects.Instance.AttachParticle(EffectID.UIClickHint, hintClickBall.transform, false, 1f, false, true);
        BlockAll = false;
        // Only centerArea stays unblocked.
        noBlcokRecttransform = centerArea;
        // Replays the click particle every second until ajustAcc turns true.
        StartCoroutine(HintTouBallAni(particle2));
    }

    public override void OnLeave() {
        base.OnLeave();
        if (currenTweener != null) {
            currenTweener.Kill();
        }

        Effects.Instance.Stop(EffectID.ContactPoint);
        Effects.Instance.Stop(EffectID.ContactPoint2);

        // Removes the handlers added in Intial, so later shots and saves are no longer
        // overwritten.
        ball.shooted -= OnBallShooted;
        Player.GetKeeper().OnKeeping -= OnGkeeping;
    }

    IEnumerator HintTouBallAni(ParticleSystem hint) {
        while (!ajustAcc) {
            hint.Play();
            yield return new WaitForSeconds(1f);
        }
    }
}
