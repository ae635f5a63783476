/*
 * A scripted third shooting round. It runs when the local player is the shooter with two recorded
 * round results. It places the aiming arrow, pauses it near the centre and prompts the player to
 * touch the ball. While the skill UI is hidden, an overlay hint repeatedly slides toward a target
 * marker and feeds synthetic touches to the shooting component. When the skill UI returns, the
 * effect's position is checked against that marker to either retry the touch step or move on to
 * the slide-to-shoot hint. Ball and keeper parameters are overwritten with fixed values through
 * event handlers that are subscribed in Intial and removed in OnLeave.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using DG.Tweening;
using Google.Protobuf;
using Pk2Proto;
using System.Collections.Generic;
public class VC_ShootGuideRound3 : ViewComponetGuideBase
{
    private VC_Shooting shoot4 = null;
    /// <summary>
    /// Midpoint of the arrow's swing range; for example, LeftAngle -30 and RightAngle 30 give 0,
    /// and OnRenderUpdate measures the arrow's offset from this value.
    /// </summary>
    private float middleArrowAngle;
    private Camera uiCamera;
    private RectTransform hintClickBall;
    private RectTransform touchHint;
    private RectTransform touchAreaMask;
    private Camera shootCamera;
    private RectTransform centerArea;
    private Animator touchHintAnimator;
    /// <summary>
    /// One-shot latch: set once the arrow has been positioned, and cleared when the pause prompt
    /// fires, so the prompt appears only once.
    /// </summary>
    private bool stopArrow = false;
    /// <summary>
    /// True while the skill UI is hidden; HintTouBallAni keeps replaying the click hint until this
    /// becomes true.
    /// </summary>
    private bool ajustAcc = false;
    private GameObject overlayCanvas;
    private RectTransform ajustAccHint;
    private RectTransform endAjustAccHint;
    /// <summary>
    /// While true, OnRenderUpdate sends a synthetic touch at ajustAccHint's position every frame.
    /// </summary>
    private bool isHintAjustAcc;
    private Tweener currenTweener;
    private RectTransform overlayCanvasRec;
    public override void Intial(params object[] paras)
    {
        base.Intial();
        uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);
        shoot4 = this.GetComponetInView<VC_Shooting>();
        hintClickBall = CoordinateSysExt.FindChildRecursive(transform, "HintClickBall", false).GetComponent<RectTransform>();
        touchHint = CoordinateSysExt.FindChildRecursive(transform, "TouchHint", false).GetComponent<RectTransform>();
        touchHint.gameObject.SetActive(false);
        touchHintAnimator = touchHint.GetComponent<Animator>();
        centerArea = CoordinateSysExt.FindChildRecursive(transform, "CenterArea", false).GetComponent<RectTransform>();    
        hintClickBall.gameObject.SetActive(false);
        touchAreaMask = CoordinateSysExt.FindChildRecursive(transform, "TouchAreaMask", false).GetComponent<RectTransform>();
        ball.shooted += OnBallShooted;
        Player.GetKeeper().OnKeeping += OnGkeeping;
        // Must be computed before HintShootMethod runs, because OnRenderUpdate compares the arrow
        // against it.
        middleArrowAngle = (shoot4.LeftAngle + shoot4.RightAngle)/ 2f;
        shoot4.NeedCountDown =false;
        shoot4.CanOverSpeed = false;
        StartCoroutine(HintShootMethod());
    }

    public override bool NeedInitial
    {
        get
        {
            base.Intial();
            return Singleton<Game>.Instance.GetMyRoundResult().Count == 2 && myPlayer.IsShooter;
        }
    }

    /// <summary>
    /// Replaces every keeper parameter with the same fixed values on each call, so the keeper
    /// reacts identically on every run of this guide.
    /// </summary>
    void OnGkeeping(SGKeepingParams keepPara) 
    {
       keepPara.Velocity[0]= 0;
        keepPara.Velocity[1]= 0.3123576f;
        keepPara.Velocity[2]= 0.3123576f;
        keepPara.Direction[0]=0;
        keepPara.Direction[1]= 144.800446f;
        keepPara.Direction[2]= 61.0972214f;
        keepPara.Touch[0]=220;
        keepPara.Touch[1]= -92.82698f;
        keepPara.Delay=0;
        keepPara.IsShortJump = false;
    }

    /// <summary>
    /// Likewise forces the shot's speed, direction and spin to fixed values, whatever the player's
    /// input was.
    /// </summary>
    void OnBallShooted(SShootingParams sp)
    {
        sp.Speed = 0.9136627f;
        sp.Direction[0] = 0.9099352f;
        sp.Direction[1] = 0.161552474f;
        sp.Direction[2] = 0.381993175f;
        sp.RotSpeed = 200.665146f;
    }

    protected override GuideType GetGuideType()
    {
        return GuideType.ShootGuideRound3;
    }

    IEnumerator HintShootMethod()
    {
        // Waits one frame before moving the arrow to 10 degrees toward the left and arming the
        // latch.
        yield return null;
        shoot4.SetCurrentArrowAngle(10, MoveDirection.Left);
        stopArrow = true;
    }

    public override void OnRenderUpdate()
    {
        float currentAngle = shoot4.GetArrowRotation().y - middleArrowAngle;
        // Fires when the arrow sits between 3 and 5 degrees left of the midpoint; for example, a
        // midpoint of 0 and an arrow y of -4 gives -4, which pauses the arrow and shows the
        // prompt.
        if (shoot4 && stopArrow && currentAngle > -5 && currentAngle < -3 )
        {
            stopArrow = false;
            shoot4.PauseRotateArrow();
            PromptBox.Show(Singleton<TextManager>.Instance["TXT_00007"][0], (string[])Singleton<TextManager>.Instance["TXT_00008"], HintTouchBall);
        }
        if (isHintAjustAcc && ajustAccHint != null)
        {
            PointerEventData pointer = new PointerEventData(EventSystem.current);
            // A null camera converts as for a screen-space overlay canvas, so the touch follows
            // the tweened hint across the screen.
            pointer.position = RectTransformUtility.WorldToScreenPoint(null, ajustAccHint.transform.position);
            shoot4.TouchHolyBall(pointer, EffectID.ContactPoint2);        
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
                ClientInnerMsg hideMsg1 = message as ClientInnerMsg;
                bool ishide = hideMsg1.Get<bool>("hide");
                // Hiding the skill UI starts the adjust hint. The first time, the overlay is
                // created; after that, the existing overlay is reshown and its tween restarts from
                // the position sent in the message.
                if (ishide)
                {
                    ajustAcc = true;
                    hintClickBall.gameObject.SetActive(false);
                    if (overlayCanvas != null)
                    {
                        overlayCanvas.gameObject.SetActive(true);
                        isHintAjustAcc = true;
                        if (currenTweener != null)
                        {
                            List<float> pos = hideMsg1.Get<List<float>>("uIClickHintPos");
                            Vector3 worlsPoint;
                            RectTransformUtility.ScreenPointToWorldPointInRectangle(ajustAccHint, new Vector2(pos[0], pos[1]), null, out worlsPoint);
                            ajustAccHint.transform.position = worlsPoint;
                            currenTweener.Kill(false);
                            currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1).OnComplete(BlingBling);
                        }
                        return;
                    }
                    // First use: the overlay is loaded, instantiated and reset to the origin at
                    // unit scale, and its hint and end markers are looked up by name.
                    GameObject overlay = ResourceManager.Instance.Load<GameObject>("GamePlay/OverLayHint");
                    overlayCanvas = GameObject.Instantiate(overlay);
                    overlayCanvas.transform.position = Vector3.zero;
                    overlayCanvas.transform.localScale = Vector3.one;
                    overlayCanvasRec = overlayCanvas.GetComponent<RectTransform>();
                    ajustAccHint = overlayCanvas.transform.Find("AjustAccHint").GetComponent<RectTransform>();
                    endAjustAccHint = overlayCanvas.transform.Find("End").GetComponent<RectTransform>();
                    List<float> uIClickHintPos = hideMsg1.Get<List<float>>("uIClickHintPos");
                    // The coroutine waits a frame before positioning the hint from the message's
                    // screen coordinates.
                    StartCoroutine(ToHintSlide(uIClickHintPos));                
                    isHintAjustAcc = true;
                }               
                else
                {
                    // go to check the ball position
                    ParticleSystem hint = Effects.Instance.GetParticleSystem(EffectID.ContactPoint);
                    // The skill UI was shown again: the contact effect's screen position is
                    // compared with the end marker. For example, a distance of 150 pixels shows a
                    // warning and repeats the touch step, while 80 pixels moves on to the slide
                    // hint.
                    Camera highPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
                    Vector2 holyball = highPolyCamera.WorldToScreenPoint(hint.transform.position);
                    Vector2 accArea = RectTransformUtility.WorldToScreenPoint(null, endAjustAccHint.transform.position);
                    // The overlay is hidden and its tween paused, which also makes BingOver stop
                    // its loop.
                    if (overlayCanvas != null)
                    {
                        overlayCanvas.gameObject.SetActive(false);
                        isHintAjustAcc = false;
                        if (currenTweener != null)
                        {
                            currenTweener.Pause();
                        }                        
                    }
                    if (Vector2.Distance(accArea, holyball) > 100)
                    {
                        PromptBox.Show("warn", (string[])Singleton<TextManager>.Instance["TXT_00017"], null);                     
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
                // After the over-speed warning is dismissed, OnHintOverSpeed restores the
                // shooter's operate chance and shows the slide hint again.
                PromptBox.Show("warn", (string[])Singleton<TextManager>.Instance["TXT_00015"], OnHintOverSpeed);
                break;

        }
    }

    void OnHintOverSpeed()
    {
        GetShooter().haveOperateChance = true;
        HintSlideToShoot();
    }

    IEnumerator ToHintSlide(List<float> points)
    {
        yield return null;
        Vector3 worlsPoint;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(ajustAccHint, new Vector2(points[0], points[1]), null, out worlsPoint);
        ajustAccHint.transform.position = worlsPoint;
        currenTweener.Kill(false);
        currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1).OnComplete(BlingBling);  
    }

    /// <summary>
    /// Gives the shooter its operate chance back, clears BlockAll, plays the slide animation and
    /// sets noBlcokRecttransform to touchAreaMask.
    /// </summary>
    void HintSlideToShoot()
    {
        Player.GetShooter().haveOperateChance = true;
        BlockAll = false;
        touchHint.gameObject.SetActive(true);
        touchHintAnimator.enabled = true;
        touchHintAnimator.Play("ShootSlideHintVersion2");
        noBlcokRecttransform = touchAreaMask;    
    }

    void OnBeginDrag(BaseEventData arg0)
    {
        touchHint.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs when a slide tween completes: it plays the second contact effect, stops the synthetic
    /// touches, and hands over to BingOver, which forms a repeating loop with this method.
    /// </summary>
    void BlingBling()
    {
        // go to play bingbling
        ParticleSystem contactpoint2 = Effects.Instance.GetParticleSystem(EffectID.ContactPoint2);
        contactpoint2.Play();
        isHintAjustAcc = false;
        StartCoroutine(BingOver());
    }
    IEnumerator BingOver()
    {
        yield return new WaitForSeconds(1.0f);
        // Once the overlay has been deactivated, the slide-and-bling loop ends here.
        if (!overlayCanvas.activeSelf)
        {
            yield break;
        }
        ParticleSystem contactpoint = Effects.Instance.GetParticleSystem(EffectID.ContactPoint);
        Camera hignPolyCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.HighPolyCamera);
        // The hint restarts from where the contact effect currently appears on screen, converted
        // into the overlay's local space, and then tweens to the end marker again.
        Vector3 screenpoint = hignPolyCamera.WorldToScreenPoint(contactpoint.transform.position);
        Vector2 localAjustHintPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(overlayCanvas.GetComponent<RectTransform>(), screenpoint, null, out localAjustHintPos);
        ajustAccHint.transform.localPosition = localAjustHintPos;
        currenTweener.Kill(false);
        currenTweener = ajustAccHint.DOMove(endAjustAccHint.transform.position, 1).OnComplete(BlingBling);
        isHintAjustAcc = true;
    }
    void HintTouchBall()
    {
        hintClickBall.gameObject.SetActive(true);
        // The ball is projected to the screen through the shoot camera, then into the parent
        // rect's local space through the UI camera, so the click hint sits over the ball.
        Vector3 screenpos = shootCamera.WorldToScreenPoint(ball.transform.position);
        Vector2 localpos = new Vector2(screenpos.x/Screen.width, screenpos.y/Screen.height);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(hintClickBall.transform.parent.GetComponent<RectTransform>(), screenpos, uiCamera, out localpos);
        hintClickBall.anchoredPosition = localpos;
        ParticleSystem ps = Effects.Instance.AttachParticle(EffectID.UIClickHint, hintClickBall.transform, false, 1, false, true);
        BlockAll = false;
        // noBlcokRecttransform is set to centerArea for the touch step, while HintSlideToShoot
        // sets it to touchAreaMask for the slide step.
        noBlcokRecttransform = centerArea;
        StartCoroutine(HintTouBallAni(ps));
       
    }

    /// <summary>
    /// Kills the tween, stops both contact effects and removes the two handlers added in Intial.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        if (currenTweener != null)
        {
            currenTweener.Kill(false);
        }
        Effects.Instance.Stop(EffectID.ContactPoint);
        Effects.Instance.Stop(EffectID.ContactPoint2);
        ball.shooted -= OnBallShooted;
        Player.GetKeeper().OnKeeping -= OnGkeeping;
    }

    IEnumerator HintTouBallAni(ParticleSystem hint)
    {
        // Replays the hint effect once per second until the skill UI is hidden and sets ajustAcc
        // to true.
        while (ajustAcc == false)
        {
            hint.Play();
            yield return new WaitForSeconds(1.0f);
        }

    }
}
