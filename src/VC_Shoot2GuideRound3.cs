/*
 * Drives a scripted third-round shooting tutorial on top of VC_Shooting2. It subscribes to the
 * ball's shot event and the keeper's save event and overwrites their parameters with fixed values,
 * so the outcome is the same each time. The arrow is placed, paused once near a set angle, and the
 * player is led to touch the ball. MsgHideSkill messages then switch between a looping slide hint
 * on an overlay canvas and a check of where the slide ended. A short enough slide hands over to
 * VC_Shoot2Guide in its Round3 mode, and OnLeave removes both event handlers.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pk2Proto;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class VC_Shoot2GuideRound3 : ViewComponetGuideBase
{
    VC_Shooting2 shoot2;
    float middleArrowAngle;

    RectTransform hintClickBall;
    RectTransform touchHint;
    RectTransform touchAreaMask;
    RectTransform centerArea;
    Animator touchHintAnimator;

    bool stopArrow;
    bool ajustAcc;

    GameObject overlayCanvas;
    RectTransform ajustAccHint;
    RectTransform endAjustAccHint;
    /// <summary>
    /// While true, OnRenderUpdate feeds a simulated touch at the moving hint on every frame.
    /// </summary>
    bool isHintAjustAcc;
    Camera uiCamera;
    Camera shootCamera;
    DG.Tweening.Tweener currenTweener;

    RectTransform overlayCanvasRec;

    public override void Intial(params object[] paras)
    {
        base.Intial();
        uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);
        shoot2 = GetComponetInView<VC_Shooting2>();
        hintClickBall = transform.FindChildRecursive("HintClickBall").GetComponent<RectTransform>();
        touchHint = transform.FindChildRecursive("TouchHint").GetComponent<RectTransform>();
        touchHint.gameObject.SetActive(false);
        touchHintAnimator = touchHint.GetComponent<Animator>();
        centerArea = transform.FindChildRecursive("CenterArea").GetComponent<RectTransform>();

        hintClickBall.gameObject.SetActive(false);
        touchAreaMask = transform.FindChildRecursive("TouchAreaMask").GetComponent<RectTransform>();

        ball.shooted += OnBallShooted;
        Player.GetKeeper().OnKeeping += OnGkeeping;

        middleArrowAngle = (shoot2.LeftAngle + shoot2.RightAngle) / 2f;
        shoot2.NeedCountDown = false;
        shoot2.CanOverSpeed = false;
        StartCoroutine(HintShootMethod());
    }

    /// <summary>
    /// True only when exactly two of the local player's round results exist and the local player is
    /// the shooter.
    /// </summary>
    public override bool NeedInitial
    {
        get
        {
            base.Intial();
            return Game.Instance.GetMyRoundResult().Count == 2 && myPlayer.IsShooter;
        }
    }

    /// <summary>
    /// Overwrites every keeper save field with constants, so the save attempt is identical on each
    /// run regardless of input.
    /// </summary>
    void OnGkeeping(SGKeepingParams keepPara)
    {
        keepPara.Velocity[0] = 0;
        keepPara.Velocity[1] = 0.3123576f;
        keepPara.Velocity[2] = 0.3123576f;
        keepPara.Direction[0] = 0;
        keepPara.Direction[1] = 144.80045f;
        keepPara.Direction[2] = 61.09722f;
        keepPara.Touch[0] = 220;
        keepPara.Touch[1] = -92.82698f;
        keepPara.Delay = 0;
        keepPara.IsShortJump = false;
        
    }

    /// <summary>
    /// Does the same for the shot: speed, direction and spin are replaced by constants.
    /// </summary>
    void OnBallShooted(SShootingParams sp)
    {
        sp.Speed = 0.9136627f;
        sp.Direction[0] = 0.9099352f;
        sp.Direction[1] = 0.16155247f;
        sp.Direction[2] = 0.38199317f;
        sp.RotSpeed = 200.66515f;
    }

    protected override GuideType GetGuideType()
    {
        return GuideType.ShootGuideRound3;
    }

    /// <summary>
    /// Waits one frame, places the arrow and then sets stopArrow, which arms the one-time pause
    /// check in OnRenderUpdate.
    /// </summary>
    IEnumerator HintShootMethod()
    {
        yield return null;
        shoot2.SetCurrentArrowAngle(10f, MoveDirection.Left);
        stopArrow = true;
    }

    public override void OnRenderUpdate()
    {
        // The angle is measured from the midpoint of the arrow's range. The pause fires once, when
        // the offset lies strictly between -5 and -3 degrees, because stopArrow is cleared inside
        // the branch. For example, a LeftAngle of -30 and a RightAngle of 30 give a middle of 0,
        // so a rotation of -4 triggers it.
        float angle = shoot2.GetArrowRotation().y - middleArrowAngle;
        if (shoot2 && stopArrow && angle > -5f && angle < -3f)
        {
            stopArrow = false;
            shoot2.PauseRotateArrow();
            PromptBox.Show(TextManager.Instance["TXT_00007"][0], (string[])TextManager.Instance["TXT_00008"], HintTouchBall);
        }

        if (isHintAjustAcc && ajustAccHint != null)
        {
            // Passing null as the camera treats the hint as sitting on a screen-space overlay
            // canvas. The resulting screen point is sent as a touch, so the ball's contact effect
            // follows the hint.
            var data = new PointerEventData(EventSystem.current);
            data.position = RectTransformUtility.WorldToScreenPoint(null, ajustAccHint.transform.position);
            shoot2.TouchHolyBall(data, EffectID.ContactPoint2);
        }
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgShootBeginAjustPower:
                touchHint.gameObject.SetActive(false);
                break;
            case OPCODE_GAME.MsgHideSkill:
                Pk2Proto.ClientInnerMsg msg = message as Pk2Proto.ClientInnerMsg;
                bool ishide = msg.Get<bool>("hide");
                // A "hide" value of true starts the slide phase. Setting ajustAcc also ends the
                // HintTouBallAni repeat loop.
                if (ishide)
                {
                    ajustAcc = true;

                    hintClickBall.gameObject.SetActive(false);
                    // Later entries reuse the overlay and, when a tween exists, restart it from
                    // the screen point given in the message.
                    if (overlayCanvas != null)
                    {
                        overlayCanvas.gameObject.SetActive(true);
                        isHintAjustAcc = true;
                        if (currenTweener != null)
                        {
                            var points = msg.Get<List<float>>("uIClickHintPos");
                            Vector3 world;
                            RectTransformUtility.ScreenPointToWorldPointInRectangle(ajustAccHint, new Vector2(points[0], points[1]), null, out world);

                            ajustAccHint.transform.position = world;
                            currenTweener.Kill();
                            currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1f).OnComplete(BlingBling);
                        }
                    }
                    else
                    {
                        // On the first entry, the overlay prefab is instantiated and its
                        // AjustAccHint and End markers are found. The first tween starts one frame
                        // later in ToHintSlide.
                        var ajustHit = ResourceManager.Instance.Load<GameObject>("GamePlay/OverLayHint");
                        overlayCanvas = GameObject.Instantiate<GameObject>(ajustHit);
                        overlayCanvas.transform.position = Vector3.zero;
                        overlayCanvas.transform.localScale = Vector3.one;
                        overlayCanvasRec = overlayCanvas.GetComponent<RectTransform>();
                        ajustAccHint = overlayCanvas.transform.Find("AjustAccHint").GetComponent<RectTransform>();
                        endAjustAccHint = overlayCanvas.transform.Find("End").GetComponent<RectTransform>();
                        var points = msg.Get<List<float>>("uIClickHintPos");
                        StartCoroutine(ToHintSlide(points));
                        isHintAjustAcc = true;
                    }
                }
                else
                {
                    var contacePoint = Effects.Instance.GetParticleSystem(EffectID.ContactPoint);
                    var hignPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
                    // Both points are compared in screen pixels: the contact point is projected
                    // through the high-poly camera, and the End marker is taken as an overlay
                    // point.
                    Vector2 ballPosOriginalCanvansPos = hignPolyCamera.WorldToScreenPoint(contacePoint.transform.position);
                    Vector2 endSlidePos = RectTransformUtility.WorldToScreenPoint(null, endAjustAccHint.transform.position);
                    Vector2 currenSliderPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                    float distance = Vector2.Distance(endSlidePos, ballPosOriginalCanvansPos);

                    if (overlayCanvas != null)
                    {
                        overlayCanvas.gameObject.SetActive(false);
                        isHintAjustAcc = false;
                        if (currenTweener != null)
                        {
                            currenTweener.Pause();
                        }
                    }
                    // A gap of more than 100 pixels between the contact point and the End marker
                    // counts as a failed slide: a warning is shown and the touch-ball hint starts
                    // again. Otherwise the next guide step begins.
                    if (Vector2.Distance(endSlidePos, ballPosOriginalCanvansPos) > 100)
                    {
                        PromptBox.Show("warn", (string[])TextManager.Instance["TXT_00017"], null);
                        ajustAcc = false;
                        HintTouchBall();
                    }
                    else
                    {
                        HintSlideToShoot();
                    }
                }
                break;
            case OPCODE_GAME.MsgShooterOverSpeed:
                break;
            default:
                break;
        }
    }

    void OnHintOverSpeed()
    {
        GetShooter().haveOperateChance = true;

        HintSlideToShoot();
    }

    /// <summary>
    /// Takes the message's screen point (x at index 0, y at index 1), converts it to a world
    /// position on the hint's plane and tweens the hint to the End marker over 1 s.
    /// </summary>
    IEnumerator ToHintSlide(List<float> points)
    {
        yield return null;
        Vector3 world;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(ajustAccHint, new Vector2(points[0], points[1]), null, out world);

        ajustAccHint.transform.position = world;
        currenTweener.Kill();
        currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1f).OnComplete(BlingBling);
    }

    /// <summary>
    /// Adds VC_Shoot2Guide with "Round3" to the current view, so it skips its delayed prompt, and
    /// leaves only touchAreaMask open to input.
    /// </summary>
    void HintSlideToShoot()
    {
        Player.GetShooter().haveOperateChance = true;
        BlockAll = false;
        Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_Shoot2Guide>(null, "Round3");
        noBlcokRecttransform = touchAreaMask;
    }

    /// <summary>
    /// Each completed slide plays ContactPoint2 and pauses the simulated touches; BingOver then
    /// restarts the cycle.
    /// </summary>
    void BlingBling()
    {
        var contacePoint2 = Effects.Instance.GetParticleSystem(EffectID.ContactPoint2);
        contacePoint2.Play();
        isHintAjustAcc = false;
        StartCoroutine(BingOver());
    }

    IEnumerator BingOver()
    {
        yield return new WaitForSeconds(1);
        // Ends the loop once the overlay has been hidden by a release.
        if (!overlayCanvas.activeSelf)
        {
            yield break;
        }
        var contacePoint = Effects.Instance.GetParticleSystem(EffectID.ContactPoint);
        var hignPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
        Vector2 screenPoint = hignPolyCamera.WorldToScreenPoint(contacePoint.transform.position);

        Vector2 localAjustHintPos;
        // Moves the hint back to the ball's contact point, converted into the overlay canvas's
        // local space, before the tween repeats.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(overlayCanvas.GetComponent<RectTransform>(), screenPoint, null, out localAjustHintPos);
        ajustAccHint.transform.localPosition = (Vector3)localAjustHintPos;
        currenTweener.Kill();
        currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1f).OnComplete(BlingBling);
        isHintAjustAcc = true;
    }

    void HintTouchBall()
    {
        hintClickBall.gameObject.SetActive(true);
        // The ball is projected through the shoot camera to the screen, then into the hint
        // parent's local space through the UI camera, so the pulse sits over the ball.
        var screenPoint = shootCamera.WorldToScreenPoint(ball.transform.position);
        var normalizedScreen = new Vector2(screenPoint.x / Screen.width, screenPoint.y / Screen.height);

        var clickHintLocalPos = new Vector2();
        RectTransformUtility.ScreenPointToLocalPointInRectangle(hintClickBall.transform.parent.GetComponent<RectTransform>(),
            screenPoint, uiCamera, out clickHintLocalPos);

        hintClickBall.anchoredPosition = clickHintLocalPos;

        ParticleSystem hint = Effects.Instance.AttachParticle(EffectID.UIClickHint, hintClickBall.transform);
        BlockAll = false;
        noBlcokRecttransform = centerArea;

        StartCoroutine(HintTouBallAni(hint));
    }

    /// <summary>
    /// Removing both handlers stops the fixed shot and save values from applying to shots after
    /// this guide leaves.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        if (currenTweener != null)
        {
            currenTweener.Kill();
        }
        Effects.Instance.Stop(EffectID.ContactPoint);
        Effects.Instance.Stop(EffectID.ContactPoint2);
        ball.shooted -= OnBallShooted;
        Player.GetKeeper().OnKeeping -= OnGkeeping;
    }

    /// <summary>
    /// Replays the click hint once per second until a touch on the ball sets ajustAcc.
    /// </summary>
    IEnumerator HintTouBallAni(ParticleSystem hint)
    {
        while (!ajustAcc)
        {
            hint.Play();
            yield return new WaitForSeconds(1);
        }
    }
}
