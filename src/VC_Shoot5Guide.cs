/*
 * Runs a two-step shooting tutorial over a VC_Shooting5 view. In the first step the player swipes
 * to turn the ball's direction arrow until it lines up with a preset hint arrow. In the second, a
 * tweened marker slides to the power handle over and over until power adjustment ends. The
 * argument to Intial picks which steps show prompts, and prompt callbacks move the flow on: OnExit
 * starts the swipe demonstration, and the alignment check in OnRenderUpdate opens the second
 * prompt, whose callback HintToKick starts the Hint/NextHint loop. ReciveMessage stops that loop,
 * and OnLeave undoes the hint arrow's reparenting and the animation event registration.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using Google.Protobuf;
using Pk2Proto;

using DG.Tweening;

public class VC_Shoot5Guide : ViewComponetGuideBase {
    private GameObject ballHintArrow;


    private Animator ajustArrowAnimator;

    /// <summary>
    /// Screen positions sampled each frame while a touch is held, used to detect a swipe; cleared
    /// when the touch ends.
    /// </summary>
    private List<Vector3> gestrues = new List<Vector3>();

    private Player shooter;

    private bool endAjustArrow = false;

    private Camera uiCamera;
    private Camera shootCamera;

    /// <summary>
    /// Trail width at a 60 degree field of view; ShowFingerTrail scales it by the camera's actual
    /// field of view.
    /// </summary>
    private float trailRenderScaleFactor = 0.09f;

    private bool slide = false;

    private bool startStep2;

    private GameObject ballOrignArrow;
    private RectTransform pauseArrowHint;
    private Vector3 pauseArrowHintPrePos;
    private RectTransform pauseArrow;
    private VC_Shooting5 shoot5;
    private ParticleSystem contacePoint;

    private bool showStep1;
    private bool showStep2;

    private AnimationEventInfo start;
    private AnimationEventInfo end;
    private Tweener tweener;
    public VC_Shoot5Guide() {
    }

    public override bool RenderUpdateToggle {
        get {
            return renderUpdateToggle;
        }

        set {
            renderUpdateToggle = value;
        }
    }

    public override void Intial(params object[] paras) {
        base.Intial(paras);

        // With no argument both steps show. A first argument of 1 shows only step 1, and any other
        // int shows only step 2. The first argument must be a boxed int, or the cast throws.
        if (paras.Length == 0) {
            showStep1 = true;
            showStep2 = true;
        }

        if (paras.Length > 0) {
            int flag = (int)paras[0];
            if (flag == 1) {
                showStep1 = true;
            } else {
                showStep2 = true;
            }
        }

        ballHintArrow = ball.transform.Find("HintArrow").gameObject;
        ballOrignArrow = ball.transform.Find("Arrows").gameObject;
        // Parenting to the ball and zeroing the local position puts the hint arrow at the ball's
        // centre. Detaching keeps that world position but frees the arrow from the ball's later
        // motion. It is then turned 8 degrees about the vertical axis to mark the target
        // direction.
        ballHintArrow.transform.SetParent(ball.transform);
        ballHintArrow.transform.localPosition = Vector3.zero;
        ballHintArrow.transform.SetParent(null);
        ballHintArrow.transform.rotation = Quaternion.Euler(0f, -8f, 0f);
        ballHintArrow.gameObject.SetActive(true);
        ajustArrowAnimator = transform.Find("AjustArrow").GetComponent<Animator>();
        shooter = Player.GetShooter();

        pauseArrowHint = transform.Find("PauseArrowHint").GetComponent<RectTransform>();
        pauseArrowHint.gameObject.SetActive(false);
        pauseArrowHintPrePos = pauseArrowHint.transform.position;

        uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);

        shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);

        pauseArrow = transform.Find("PauseArrow").GetComponent<RectTransform>();

        // The power control stays disabled until HintToKick, so during step 1 the player can only
        // adjust the arrow.
        shoot5 =this.GetComponetInView<VC_Shooting5>();
        shoot5.NeedCountDown = false;
        shoot5.SetPowerEnable(false);

        contacePoint = pauseArrowHint.Find("ContactPoint").GetComponent<ParticleSystem>();
        contacePoint.gameObject.SetActive(false);

        endAjustArrow = false;
        // Without step 1 the swipe animation is hidden and OnExit never runs, so no animation
        // events are registered.
        if (showStep1) {
            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00445"], OnExit);
        } else {
            ajustArrowAnimator.gameObject.SetActive(false);
        }
    }

    void OnExit() {
        // Events at normalized times 0 and 1 of the HintAjustArrow clip turn the shared finger
        // trail on at the start of each pass and off at its end. The trail is cleared both times,
        // so no stale segment joins two passes.
        start = new AnimationEventInfo(ajustArrowAnimator, 0f, "HintAjustArrow", SlideStartHint);
        end = new AnimationEventInfo(ajustArrowAnimator, 1f, "HintAjustArrow", SlideEndHint);
        AnimationManager.Instance.AddAnimationEvent(start);
        AnimationManager.Instance.AddAnimationEvent(end);

        ajustArrowAnimator.Play("HintAjustArrow");

    }

    void SlideEndHint(AnimationEventInfo obj) {
        Player.TrailRenderer.Clear();
        Player.TrailRenderer.enabled = false;
    }

    void SlideStartHint(AnimationEventInfo obj) {
        Player.TrailRenderer.Clear();
        Player.TrailRenderer.enabled = true;
    }

    protected override GuideType GetGuideType() {
        return GuideType.ShootGuide;
    }

    public override void OnRenderUpdate() {
        base.OnRenderUpdate();

        // Nothing is tracked while the shooter has no operate chance.
        if (!shooter.haveOperateChance) {
            return;
        }

        base.OnRenderUpdate();

        if (!endAjustArrow) {
            // The adjust arrow's UI position is taken to screen space and given depth 1, so
            // ShowFingerTrail places the trail one unit in front of the shoot camera, under the
            // animated finger.
            Vector3 guid = RectTransformUtility.WorldToScreenPoint(uiCamera, ajustArrowAnimator.transform.position);
            guid = new Vector3(guid.x, guid.y, 1);

            ShowFingerTrail(Player.TrailRenderer, shootCamera, guid);

            if (Input.touchCount > 0) {
                if (Input.GetTouch(0).phase == TouchPhase.Began) {
                    slide = true;
                }
            }

            if (Input.touchCount > 0) {
                if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                    gestrues.Clear();
                    slide = false;
                }
            }

            // A swipe ends the demonstration once more than 10 samples exist and the newest lies
            // over 10 pixels from the first. For example, 11 frames moving from x=100 to x=115
            // give a distance of 15, which is over 10.
            if (slide) {
                gestrues.Add(Input.mousePosition);
                if (gestrues.Count > 10) {
                    if (Vector3.Distance(gestrues.Last(), gestrues.First()) > 10f) {
                        Player.TrailRenderer.Clear();
                        endAjustArrow = true;
                    }
                }
            }

        }

        // Step 2 starts once, when the ball's own arrow points within 1 degree of the hint arrow's
        // direction. Camera dragging is locked from then on.
        if (!startStep2 && Vector3.Angle(ballHintArrow.transform.forward, ballOrignArrow.transform.forward) < 1f) {
            startStep2 = true;
            ajustArrowAnimator.gameObject.SetActive(false);
            ajustArrowAnimator.enabled = false;
            ballHintArrow.SetActive(false);

            shoot5.CanDragCamera = false;

            if (showStep2) {
                PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00446"], HintToKick);
            }
        }
    }

    void HintToKick() {
        ajustArrowAnimator.gameObject.SetActive(false);
        ajustArrowAnimator.enabled = false;

        shoot5.SetPowerEnable(true);

        // Stops any earlier loop; the string form can stop it only because Hint starts NextHint by
        // name.
        StopCoroutine("NextHint");

        Player.GetShooter().haveOperateChance = true;

        pauseArrowHint.gameObject.SetActive(true);
        pauseArrowHint.transform.position = pauseArrowHintPrePos;

        // Clears the full-screen block and sets pauseArrow as the one rect left unblocked.
        BlockAll = false;
        noBlcokRecttransform = pauseArrow;
        // Starts the loop: slide the marker from its saved position to the handle in 1 second,
        // play the contact effect, wait 1 second in NextHint, reset and repeat. It runs until
        // MsgAjustPowerEnd kills the tween.
        tweener = pauseArrowHint.DOMove(shoot5.GetHandlePos(), 1.0f).OnComplete(Hint);
    }

    void Hint() {
        contacePoint.gameObject.SetActive(true);
        contacePoint.Stop(true);
        contacePoint.Play(true);
        StartCoroutine("NextHint");
    }

    IEnumerator NextHint() {
        yield return new WaitForSeconds(1f);
        contacePoint.Stop(true);
        pauseArrowHint.transform.position = pauseArrowHintPrePos;
        tweener = pauseArrowHint.DOMove(shoot5.GetHandlePos(), 1.0f).OnComplete(Hint);
    }

    protected void ShowFingerTrail(TrailRenderer trailRenderer, Camera camera, Vector3 screenPos) {
        Vector3 position = Vector3.zero;

        // Width grows with field of view: at 60 degrees it is 0.09, and at 30 degrees it is 0.045.
        trailRenderer.startWidth = trailRenderer.endWidth = camera.fieldOfView / 60.0f * trailRenderScaleFactor;
        position = camera.ScreenToWorldPoint(screenPos);
        trailRenderer.transform.position = position;
    }

    public override void ReciveMessage(IMessage message) {
        base.ReciveMessage(message);

        OPCODE_GAME opCode = message.OpCode();
        switch (opCode) {
            // Power adjustment finished, so the looping handle hint is stopped and its marker and
            // effect are hidden.
            case OPCODE_GAME.MsgAjustPowerEnd:
                contacePoint.Stop(true);
                tweener.Kill();
                pauseArrowHint.gameObject.SetActive(false);
                contacePoint.gameObject.SetActive(false);
                break;
        }
    }

    public override void OnLeave() {
        base.OnLeave();
        ballHintArrow.gameObject.SetActive(false);
        // Re-parents the detached hint arrow to the ball so it does not stay at the scene root
        // after this guide leaves.
        ballHintArrow.transform.SetParent(ball.transform);

        // The events exist only if OnExit ran, hence the null checks.
        if (start != null) {
            AnimationManager.Instance.RemoveAnimationEvent(start);
        }

        if (end != null) {
            AnimationManager.Instance.RemoveAnimationEvent(end);
        }
    }
}
