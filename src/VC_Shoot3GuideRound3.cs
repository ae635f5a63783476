/*
 * Scripts a fixed tutorial shot on the VC_Shooting3 game. Intial subscribes OnBallShooted and
 * OnGkeeping, which overwrite the shot and keeper parameters with fixed values, and starts
 * HintShootMethod. OnRenderUpdate pauses the arrow at a set angle, and a prompt then leads to
 * HintTouchBall. MsgHideSkill with "hide" true shows an overlay hand sliding to an end marker
 * while each frame feeds a simulated touch to the game. With "hide" false it checks where the
 * contact point ended, then either repeats the ball hint or hands over to VC_Shoot3Guide. The
 * flags ajustAcc and isHintAjustAcc and the shared currenTweener link these stages; OnLeave undoes
 * the subscriptions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Google.Protobuf;
using Pk2Proto;

public class VC_Shoot3GuideRound3 : ViewComponetGuideBase
{
    private VC_Shooting3 shoot3;
    private float middleArrowAngle;
    private Camera uiCamera;

    //提示用户点击排球的手势
    private RectTransform hintClickBall;

    // 点球时长按屏幕出现的提示手势按钮
    private RectTransform touchHint;
    //touc区域的遮罩，防止能够touch到其余的区域
    private RectTransform touchAreaMask;
    private Camera shootCamera;
    private RectTransform centerArea;
    private bool stopArrow;
    private bool ajustAcc;
    private GameObject overlayCanvas;
    //手去滑动调节加速度的按钮
    private RectTransform ajustAccHint;
    //指到tou处的按钮
    private RectTransform endAjustAccHint;
    private bool isHintAjustAcc;
    //调节加速度的手势闪动
    private Tweener currenTweener;
    private Coroutine bingOverRoutine;
    private RectTransform overlayCanvasRec;
    public override void Intial(params object[] paras)
    {
        base.Intial();
        uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);
        shoot3 = GetComponetInView<VC_Shooting3>();
        hintClickBall = transform.FindChildRecursive("HintClickBall").GetComponent<RectTransform>();
        touchHint = transform.FindChildRecursive("TouchHint").GetComponent<RectTransform>();
        touchHint.gameObject.SetActive(false);
        centerArea = transform.FindChildRecursive("CenterArea").GetComponent<RectTransform>();
        hintClickBall.gameObject.SetActive(false);
        //为了防止点击绿色箭头及下方划屏区域
        touchAreaMask = transform.FindChildRecursive("TouchAreaMask").GetComponent<RectTransform>();
        ball.shooted += OnBallShooted;
        Player.GetKeeper().OnKeeping += OnGkeeping;
        middleArrowAngle = (shoot3.LeftAngle + shoot3.RightAngle) / 2;
        shoot3.NeedCountDown = false; //不能够点球
        shoot3.CanOverSpeed = false; //不能过PK计时器
        
        StartCoroutine(HintShootMethod());
    }

    public override bool NeedInitial
    {
        get
        {
            base.Intial();
            // True only when exactly two round results are recorded for the local player and that
            // player is the shooter; with one or three results the guide is not set up.
            return Singleton<Game>.Instance.GetMyRoundResult().Count == 2 && myPlayer.IsShooter;
        }
    }

    private void OnGkeeping(SGKeepingParams keepPara)
    {
        // Overwrites the keeper's parameters in place, so whatever values the event carried are
        // replaced by the same fixed set each time.
        keepPara.Velocity[0] = 0.000000f;
        keepPara.Velocity[1] = 0.3123576f;
        keepPara.Velocity[2] = 0.3123576f;
        keepPara.Direction[0] = 0.000000f;
        keepPara.Direction[1] = 144.80045f;
        keepPara.Direction[2] = 61.09722f;
        keepPara.Touch[0] = 220.0000f;
        keepPara.Touch[1] = -92.82698f;
        keepPara.Delay = 0;
        keepPara.IsShortJump = false;
    }

    private void OnBallShooted(SShootingParams sp)
    {
        // Likewise replaces the shot's speed, direction and spin with fixed values, whatever the
        // event carried.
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
    //提示用户去点（移动）停止箭头以及提示TouchBall
    IEnumerator HintShootMethod()
    {
        // Waits one frame, then sets the arrow to 10 to the left and arms stopArrow so
        // OnRenderUpdate starts watching for the pause window.
        yield return null;
        shoot3.SetCurrentArrowAngle(10f, MoveDirection.Left);
        stopArrow = true;
    }

    public override void OnRenderUpdate()
    {
        // The angle is measured from the middle of the arrow's range. Example: LeftAngle 30 and
        // RightAngle 90 give a middle of 60, so a y rotation of 56 yields -4, inside the open
        // window (-5, -3), and the arrow is paused; 57 yields -3 and is not.
        float curtentAngle = shoot3.GetArrowRotation().y - middleArrowAngle;
        //当指针打到点位置的时候PauseArrow
        if (shoot3 && stopArrow)
        {
            if (curtentAngle > -5f && curtentAngle < -3f)
            {
                // Clearing stopArrow makes the pause and its prompt happen only once.
                stopArrow = false;
                shoot3.PauseRotateArrow();
                PromptBox.Show(TextManager.Instance["TXT_00007"][0], TextManager.Instance["TXT_00008"], HintTouchBall);
            }
        }
        //提示用户调节加速度
        if (isHintAjustAcc)
        {
            if (ajustAccHint != null)
            {
                // Each frame builds a pointer at the hand hint's screen position and passes it to
                // TouchHolyBall, so the simulated touch follows the tweened hand.
                PointerEventData pointer = new PointerEventData(EventSystem.current);
                pointer.position = RectTransformUtility.WorldToScreenPoint(null, ajustAccHint.transform.position);
                shoot3.TouchHolyBall(pointer, EffectID.ContactPoint2);
            }
        }
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgShootBeginAjustPower:
                touchHint.gameObject.SetActive(false);
                break;
            case OPCODE_GAME.MsgHideSkill:
                var msg = message as ClientInnerMsg;
                // The "hide" flag selects the stage: true starts the slide hint, false checks the
                // result of the slide.
                bool isHide = msg.Get<bool>("hide");
                if (isHide)
                {
                    // Setting ajustAcc ends the HintTouBallAni loop.
                    ajustAcc = true;
                    hintClickBall.gameObject.SetActive(false);
                    if (overlayCanvas != null)
                    {
                        overlayCanvas.gameObject.SetActive(true);
                        if(currenTweener != null)
                        {

                            // On a retry the existing overlay is reused: the hand is moved to the
                            // screen point sent as "uIClickHintPos" and its tween restarted
                            // towards End.
                            var localPos = msg.Get<List<float>>("uIClickHintPos");
                            Vector3 worldPos;
                            RectTransformUtility.ScreenPointToWorldPointInRectangle(ajustAccHint, new Vector2(localPos[0], localPos[1]), null, out worldPos);
                            ajustAccHint.transform.position = worldPos;
                            currenTweener.Kill(false);
                            currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1f).OnComplete(BlingBling);

                        }
                    }
                    else
                    {
                        // First time only: the overlay prefab is loaded and created at the origin
                        // with unit scale, and its AjustAccHint and End children are looked up
                        // before ToHintSlide positions the hand.
                        var viewPrefab = ResourceManager.Instance.Load<GameObject>("GamePlay/OverLayHint");
                        overlayCanvas = GameObject.Instantiate(viewPrefab);
                        overlayCanvas.transform.position = Vector3.zero;
                        overlayCanvas.transform.localScale = Vector3.one;
                        overlayCanvasRec = overlayCanvas.GetComponent<RectTransform>();
                        ajustAccHint = overlayCanvas.transform.Find("AjustAccHint").GetComponent<RectTransform>();
                        endAjustAccHint = overlayCanvas.transform.Find("End").GetComponent<RectTransform>();
                        var localPos = msg.Get<List<float>>("uIClickHintPos");
                        StartCoroutine(ToHintSlide(localPos));
                        isHintAjustAcc = true;
                    }
                }
                else
                {
                    // The ContactPoint effect's world position is projected through the high-poly
                    // camera to screen coordinates so it can be compared with End's screen
                    // position.
                    var contactPoint = Effects.Instance.GetParticleSystem(EffectID.ContactPoint);
                    var criticalZone = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
                    var heightPos = criticalZone.WorldToScreenPoint(contactPoint.transform.position);
                    var heightPos2D = (Vector2)heightPos;

                    var endPos2D = RectTransformUtility.WorldToScreenPoint(null, endAjustAccHint.transform.position);
                    if (overlayCanvas != null)
                    {
                        overlayCanvas.gameObject.SetActive(false);
                        if(currenTweener != null)
                        {   
                            currenTweener.Pause();
                        }
                    }
                    // Success needs the contact point within 100 pixels of End. Example: End at
                    // (500, 300) and contact at (560, 380) are exactly 100 apart, which is not
                    // greater, so HintSlideToShoot runs; (620, 300) is 120 away and triggers the
                    // warning and a retry.
                    if (Vector2.Distance(endPos2D, heightPos2D) > 100f)
                    {
                        PromptBox.Show("warn", TextManager.Instance["TXT_00017"], null);
                        // Clearing ajustAcc lets the HintTouBallAni loop started by HintTouchBall
                        // run again.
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
        }
    }

    IEnumerator ToHintSlide(List<float> points)
    {
        yield return null;
        Vector3 worldPos;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(ajustAccHint, new Vector2(points[0], points[1]), null, out worldPos);
        ajustAccHint.transform.position = worldPos;
        currenTweener.Kill(false);
        currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1f).OnComplete(BlingBling);
    }
    //提示滑动
    private void HintSlideToShoot()
    {
        // Ends the slide stage: grants the shooter an operate chance, stops the
        // BlingBling/BingOver loop and the simulated touch, then adds VC_Shoot3Guide with "Round3"
        // so that guide skips its prompt boxes.
        Player.GetShooter().haveOperateChance = true;
        BlockAll = false;
        if (bingOverRoutine != null)
        {
            StopCoroutine(bingOverRoutine);
            bingOverRoutine = null;
        }
        isHintAjustAcc = false;
        currenTweener.Kill(false);
        ajustAccHint.gameObject.SetActive(false);
        Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_Shoot3Guide>(null, "Round3");
        noBlcokRecttransform = touchAreaMask;
    }

    //调节加速度的手势的动画
    private void BlingBling()
    {
        // Plays ContactPoint2 and halts the simulated touch while BingOver waits; one cycle is a 1
        // s tween plus a 1 s wait.
        var ajustHint = Effects.Instance.GetParticleSystem(EffectID.ContactPoint2);
        ajustHint.Play();
        isHintAjustAcc = false;
        bingOverRoutine = StartCoroutine(BingOver());
    }
    //闪烁结束之后使其显示出来
    private IEnumerator BingOver()
    {
        yield return new WaitForSeconds(1f);
        // The hand restarts from where the ContactPoint effect currently is on screen, converted
        // into the overlay's local space, then tweens to End again and the simulated touch
        // resumes.
        var contactPoint = Effects.Instance.GetParticleSystem(EffectID.ContactPoint);
        var hignPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
        var screenPoint = hignPolyCamera.WorldToScreenPoint(contactPoint.transform.position);
        Vector2 localAjustHintPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(overlayCanvas.GetComponent<RectTransform>(), screenPoint, null, out localAjustHintPos);
        ajustAccHint.transform.localPosition = localAjustHintPos;
        currenTweener.Kill(false);
        currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1f).OnComplete(BlingBling);
        isHintAjustAcc = true;
    }


    private void HintTouchBall()
    {
        hintClickBall.gameObject.SetActive(true);
        // The ball's screen position from the shoot camera is converted into local coordinates of
        // the hint's parent through the UI camera, so the click hint sits over the ball.
        var ballUiPos = shootCamera.WorldToScreenPoint(ball.transform.position);
        var holeUIPos = new Vector2(ballUiPos.x / Screen.width, ballUiPos.y / Screen.height);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(hintClickBall.transform.parent.GetComponent<RectTransform>(), ballUiPos, uiCamera, out holeUIPos);
        hintClickBall.anchoredPosition = holeUIPos;
        var uiClickHint = Effects.Instance.AttachParticle(EffectID.UIClickHint, hintClickBall.transform);
        // Input is unblocked only for centerArea, and HintTouBallAni replays the attached click
        // effect each second until ajustAcc becomes true.
        BlockAll = false;
        noBlcokRecttransform = centerArea;
        StartCoroutine(HintTouBallAni(uiClickHint));
    }

    public override void OnLeave()
    {
        // Kills the slide tween, stops both contact effects and removes the two handlers, so the
        // fixed shot and keep values stop applying once the guide leaves.
        base.OnLeave();
        if(currenTweener != null)
        {   
            currenTweener.Kill(false);
        }
        Effects.Instance.Stop(EffectID.ContactPoint);
        Effects.Instance.Stop(EffectID.ContactPoint2);
        ball.shooted -= OnBallShooted;
        Player.GetKeeper().OnKeeping -= OnGkeeping;
    }

    //点击排球的提示的动画
    private IEnumerator HintTouBallAni(ParticleSystem hint)
    {
        while (!ajustAcc)
        {
            hint.Play();
            yield return new WaitForSeconds(1);
        }
    }
}
