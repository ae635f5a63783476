/*
 * Scripts a third-round shooting tutorial on top of VC_Shooting6. One frame after Intial it sets
 * the aim arrow moving, and when the arrow's offset from the middle of its range falls between -5
 * and -3, a prompt appears whose callback highlights the ball and leaves only the centre area
 * touchable. Touch feedback then arrives in ReciveMessage as MsgHideSkill messages. A "hide"
 * message builds or reshows an overlay canvas and marks a target point on the ball; the matching
 * release measures how far the chosen contact point lies from that target. A close point unblocks
 * the touch area and adds VC_Shoot6Guide with "Round3", while a distant one shows a prompt and
 * repeats the ball hint. The flags stopArrow, ajustAcc and beginHintSlideToShoot gate these
 * stages, and OnLeave kills the tween, stops both contact effects and unhooks the ball and keeper
 * handlers.
 */
using UnityEngine.EventSystems ;
using UnityEngine;
using System.Collections;
using Pk2Proto;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using Firebase.RemoteConfig;
using UnityEngine.Events;
using Google.Protobuf;
/// <summary>
/// 第六关的指引
/// </summary>
public  class VC_Shoot6GuideRound3 : ViewComponetGuideBase {
    /// <summary>
    /// Shooting component of the same view; it supplies the arrow angles and the ball touch helpers
    /// used by every stage.
    /// </summary>
    private VC_Shooting6 shoot6;
    /// <summary>
    /// Midpoint of the arrow's range; OnRenderUpdate measures the arrow as an offset from it. For
    /// example, LeftAngle 20 and RightAngle 80 give 50.
    /// </summary>
    private float middleArrowAngle;
    private  Camera uiCamera;
    private RectTransform hintClickBall;
    private RectTransform touchHint;
    private RectTransform touchAreaMask;
    private Camera shootCamera;
    private RectTransform centerArea;
    private Animator touchHintAnimator;
    /// <summary>
    /// Armed by HintShootMethod and cleared the first time the arrow enters its window, so the
    /// first prompt is shown once.
    /// </summary>
    private bool stopArrow;
    /// <summary>
    /// Once true, ReciveMessage ignores every later MsgHideSkill message, so the slide stage cannot
    /// be restarted.
    /// </summary>
    private bool beginHintSlideToShoot;
    /// <summary>
    /// Tweens created by BingOver; they are killed and the list is cleared together whenever the
    /// target hint is restarted or finished.
    /// </summary>
    private List<Tweener> allTweens = new List<Tweener>();
    /// <summary>
    /// Becomes true on a "hide" message, which ends the HintTouBallAni loop; a failed release sets
    /// it back to false before HintTouchBall starts a new loop.
    /// </summary>
    private bool ajustAcc;
    private GameObject overlayCanvas;
    private RectTransform ajustAccHint;
    private RectTransform endAjustAccHint;
    private bool isHintAjustAcc;
    private Tweener currenTweener;
    private RectTransform overlayCanvasRec;
    /// <summary>
    /// Set by MsgAjustPowerEnd and cleared by OnRenderUpdate when the arrow is back inside the -5
    /// to -3 window.
    /// </summary>
    private bool waitArrow;

    public VC_Shoot6GuideRound3 ()
    {
    }

    public override  void Intial(params object[] paras)
    {
        base.Intial();
        uiCamera = CameraManager.Instance.GetCamera ( CameraManager.CameraType.UICamera );
        shootCamera = CameraManager.Instance.GetCamera ( CameraManager.CameraType.ShootCamera );
        shoot6 = GetComponetInView<VC_Shooting6> ();
        hintClickBall = CoordinateSysExt.FindChildRecursive ( transform , "HintClickBall" ).GetComponent<RectTransform> ();
        touchHint = CoordinateSysExt.FindChildRecursive ( transform , "TouchHint" ).GetComponent<RectTransform> ();
        touchHint.gameObject.SetActive ( false );
        touchHintAnimator = touchHint.GetComponent<Animator> ();
        centerArea = CoordinateSysExt.FindChildRecursive ( transform , "CenterArea" ).GetComponent<RectTransform> ();
        hintClickBall.gameObject.SetActive ( false );
        touchAreaMask = CoordinateSysExt.FindChildRecursive ( transform , "TouchAreaMask" ).GetComponent<RectTransform> ();
        // These handlers are empty here but must be removed in OnLeave, so the subscribe and
        // unsubscribe pairs have to stay matched.
        ball.shooted += OnBallShooted;
        Player.GetKeeper ().OnKeeping += OnGkeeping;
        middleArrowAngle = ( shoot6.LeftAngle + shoot6.RightAngle ) / 2f;
        shoot6.NeedCountDown = false;
        shoot6.CanOverSpeed = false;
        // BlockAll stays true until HintTouchBall or HintSlideToShoot clears it and names the one
        // RectTransform left open through noBlcokRecttransform.
        BlockAll = true;
        // Caps powerSlideMaxValue for this round at 0.58.
        shoot6.powerSlideMaxValue = 0.58f;
        StartCoroutine ( HintShootMethod () );
    }

    public override bool NeedInitial
    {
        get
        {
            base.Intial();
            // True only on the third round, that is, when two round results are already recorded
            // and the local player is the shooter.
            return Singleton<Game>.Instance.GetMyRoundResult ().Count == 2 && myPlayer.IsShooter;
        }
    }

    void OnGkeeping ( SGKeepingParams keepPara )
    {

    }

    void OnBallShooted ( SShootingParams sp )
    {
    }

    protected override  GuideType GetGuideType ()
    {
        return GuideType.ShootGuideRound3;
    }

    IEnumerator HintShootMethod ()
    {
        // Delays the arrow setup by one frame after Intial.
        yield return null;
        // Starts the arrow at 10 moving left, and only then arms stopArrow so OnRenderUpdate can
        // catch it inside its window.
        shoot6.SetCurrentArrowAngle ( 10f , MoveDirection.Left );
        stopArrow = true;
    }

    public override  void OnRenderUpdate ()
    {
        // Offset from the midpoint: with middleArrowAngle 50 and an arrow y of 46 the offset is
        // -4, which lies in (-5, -3) and triggers the prompt.
        float currentAngle = shoot6.GetArrowRotation ().y - middleArrowAngle;
        if ( shoot6 && stopArrow && currentAngle > -5f && currentAngle < -3f )
        {
            stopArrow = false;
            // HintTouchBall is handed to the prompt as its follow-up, so the ball hint starts from
            // the prompt rather than from this frame.
            PromptBox.Show ( Singleton<TextManager>.Instance["TXT_00007"] [0] , Singleton<TextManager>.Instance["TXT_00008"] , HintTouchBall );
        }
        if ( waitArrow && currentAngle > -5f && currentAngle < -3f )
        {
            waitArrow = false;
        }
    }

    public override  void ReciveMessage ( IMessage message )
    {
        base.ReciveMessage ( message );
      
        var code = message.OpCode ();
        switch ( code )
        {
            case OPCODE_GAME.MsgShootBeginAjustPower:
                {
                    touchHint.gameObject.SetActive ( false );
                }
                break;
            case OPCODE_GAME.MsgHideSkill:
			{
                    // After a successful touch the slide stage owns the input, so further
                    // hide/show messages are dropped.
                    if ( beginHintSlideToShoot )
                    {
                        return;
                    }
                    ClientInnerMsg msg = message as ClientInnerMsg;
                    // True opens the targeting stage; false ends it and checks where the player
                    // touched.
                    bool hide = msg.Get<bool> ( "hide" );
                    if ( hide )
                    {
                        ajustAcc = true;
                        hintClickBall.gameObject.SetActive ( false );
                        // The overlay exists from an earlier attempt: re-place the target, kill
                        // the old tweens, simulate the touch again, and return without rebuilding
                        // anything.
                        if ( overlayCanvas != null )
                        {
                            overlayCanvas.gameObject.SetActive ( true );
                            var endUiPos = shoot6.NPToSPInHighPolyBall ( new Vector2 ( 0f , -1f ) );
                            Vector2 localEndPos;
                            // A null camera treats the overlay rect as screen space, which matches
                            // the null camera used in BlingBling.
                            RectTransformUtility.ScreenPointToLocalPointInRectangle ( overlayCanvasRec , endUiPos , null , out localEndPos );
                            endAjustAccHint.anchoredPosition = localEndPos;

                            StopCoroutine ( "BingOver" );
                            allTweens.ForEach ( tt => {
                                tt.Kill ();
                            } );
                            allTweens.Clear ();
                            isHintAjustAcc = true;
                            ajustAccHint.transform.position = endAjustAccHint.transform.position;
                            BlingBling ();
                            return;
                        }
                        // On the first "hide", the overlay prefab is loaded and instantiated, and
                        // its AjustAccHint (hidden) and End children are looked up for later
                        // stages.
                        var objPre = ResourceManager.Instance.Load<GameObject> ( "GamePlay/OverLayHint" );
                        overlayCanvas = GameObject.Instantiate<GameObject> ( objPre );
                        overlayCanvas.transform.position = Vector3.zero;
                        overlayCanvas.transform.localScale = Vector3.one;
                        overlayCanvasRec = overlayCanvas.GetComponent<RectTransform> ();
                        ajustAccHint = overlayCanvas.transform.Find ( "AjustAccHint" ).GetComponent<RectTransform> ();
                        ajustAccHint.gameObject.SetActive ( false );
                        endAjustAccHint = overlayCanvas.transform.Find ( "End" ).GetComponent<RectTransform> ();
                        var poss = msg.Get<List<float>> ( "uIClickHintPos" );
                        // ToHintClick waits one frame before placing the target and touching it.
                        StartCoroutine ( ToHintClick ( poss ) );
                        isHintAjustAcc = true;
                    } else
                    {
                        StopCoroutine ( "BingOver" );
                        isHintAjustAcc = false;
                        ParticleSystem pa = Effects.Instance.GetParticleSystem ( EffectID.ContactPoint );
                        Camera picCam = CameraManager.Instance.GetCamera ( CameraManager.CameraType.HighPolyCamera );
                        var posB = ( Vector2 )picCam.WorldToScreenPoint ( pa.transform.position );
                        // Screen position of the target; it is mapped back onto the ball below.
                        var posB2 = RectTransformUtility.WorldToScreenPoint ( null , endAjustAccHint.transform.position );

                        if ( overlayCanvas != null )
                        {
                            overlayCanvas.gameObject.SetActive ( false );
                            allTweens.ForEach ( tt => {
                                tt.Kill ();
                            } );
                            allTweens.Clear ();
                        }
                        // World point on the ball under the target, compared with where the
                        // ContactPoint effect currently sits.
                        var touchedWorldPoint = shoot6.TouchedHolyBallPoint ( posB2 );
                        // Tolerance of 0.013 world units: a distance of 0.02 counts as a miss and
                        // reopens the ball hint, while 0.01 passes to the slide stage.
                        if ( Vector3.Distance ( pa.transform.position , touchedWorldPoint ) > 0.013f )
                        {
                            Debug.LogError ( "now dis:" + Vector3.Distance ( pa.transform.position , touchedWorldPoint ) );
                            PromptBox.Show ( string.Empty , Singleton<TextManager>.Instance["TXT_00017"] );
                            // Reset so that HintTouBallAni, restarted by HintTouchBall, keeps
                            // replaying its effect.
                            ajustAcc = false;
                            HintTouchBall ();
                        } else
                        {
                            // Set before HintSlideToShoot so any MsgHideSkill that follows is
                            // ignored.
                            beginHintSlideToShoot = true;
                            StopCoroutine ( "BingOver" );
                            allTweens.ForEach ( tt => {
                                tt.Kill ();
                            } );
                            allTweens.Clear ();
                            HintSlideToShoot ();
                        }
                    }
                }
                break;
            case OPCODE_GAME.MsgShooterOverSpeed:
            break;
            case OPCODE_GAME.MsgAjustPowerEnd:
            {
                    waitArrow = true;
            }
            break;
            default :
                break;
        }
    }
    /// <summary>
    /// Restores the shooter's operate chance and moves straight to the slide stage.
    /// </summary>
    private void OnHintOverSpeed ()
    {
        GetShooter ().haveOperateChance = true;
        HintSlideToShoot ();
    }

    /// <summary>
    /// Waits a frame, moves End to the screen point NPToSPInHighPolyBall gives for (0, -1) in
    /// overlay-local coordinates, then simulates a touch there.
    /// </summary>
    IEnumerator ToHintClick ( List<float> points )
    {
        yield return null;
        var endUiPos = shoot6.NPToSPInHighPolyBall ( new Vector2 ( 0f , -1f ) );
        Vector2 localEndPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle ( overlayCanvasRec , endUiPos , null , out localEndPos );
        endAjustAccHint.anchoredPosition = localEndPos;
        BlingBling ();
    }

    private void HintSlideToShoot ()
    {
        // Opens the slide stage: the shooter may act, only touchAreaMask stays open, and
        // VC_Shoot6Guide is added to the view with "Round3".
        Player.GetShooter ().haveOperateChance = true;
        BlockAll = false;
        Singleton<ViewManager>.Instance.AddVCInCurrentView<VC_Shoot6Guide> ( null , "Round3" );
        noBlcokRecttransform = touchAreaMask;
    }

    void BlingBling ()
    {
        // Builds a synthetic pointer event at End's screen position and passes it to TouchHolyBall
        // with ContactPoint2 as the effect.
        PointerEventData pointerEventData = new PointerEventData ( EventSystem.current );
        pointerEventData.position = RectTransformUtility.WorldToScreenPoint ( null , endAjustAccHint.transform.position );
        shoot6.TouchHolyBall ( pointerEventData , EffectID.ContactPoint2 );
    }

    /// <summary>
    /// After one second, places AjustAccHint over the ContactPoint effect in overlay space and
    /// tweens it to End over one second, ending with BlingBling.
    /// </summary>
    IEnumerator BingOver ()
    {
        yield return new WaitForSeconds ( 1.0f );
        ParticleSystem pa = Effects.Instance.GetParticleSystem ( EffectID.ContactPoint );
        Camera picCam = CameraManager.Instance.GetCamera ( CameraManager.CameraType.HighPolyCamera );
        Vector3 screenPoint = picCam.WorldToScreenPoint ( pa.transform.position );
        Vector2 localAjustHintPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle ( overlayCanvas.GetComponent<RectTransform> () , screenPoint , null , out localAjustHintPos );
        ajustAccHint.transform.localPosition = localAjustHintPos;
        currenTweener.Kill ();
        currenTweener = ajustAccHint.DOMove ( endAjustAccHint.transform.position , 1.0f , false );
        allTweens.Add ( currenTweener );
        // OnComplete chains BlingBling to the end of the move; both references go into allTweens
        // so that killing them stops the chain.
        Tweener dd1 = currenTweener.OnComplete ( BlingBling );
        allTweens.Add ( dd1 );
        isHintAjustAcc = true;
    }
    private void HintTouchBall ()
    {
        hintClickBall.gameObject.SetActive ( true );
        // Projects the ball through the shoot camera, then into the hint's parent rect through the
        // UI camera, so the hint sits over the ball.
        Vector3 tempPos = shootCamera.WorldToScreenPoint ( ball.transform.position );
        Vector2 tempLocalPos = new Vector2 ( tempPos.x / Screen.width , tempPos.y / Screen.height );
        RectTransformUtility.ScreenPointToLocalPointInRectangle ( hintClickBall.transform.parent.GetComponent<RectTransform> () , tempPos , uiCamera , out tempLocalPos );
        hintClickBall.anchoredPosition = tempLocalPos;
        var effect = Effects.Instance.AttachParticle ( EffectID.UIClickHint , hintClickBall.transform , false , 1f , false , true );
        // Input opens only on centerArea, so the player can do nothing but touch the ball.
        BlockAll = false;
        noBlcokRecttransform = centerArea;
        // The effect replays every second until ajustAcc becomes true.
        StartCoroutine ( HintTouBallAni ( effect ) );
    }


    public override  void OnLeave ()
    {
        base.OnLeave ();
        // currenTweener is set only by BingOver, so it may still be null here.
        if ( currenTweener != null )
        {
            currenTweener.Kill ();
        }
        Effects.Instance.Stop ( EffectID.ContactPoint );
        Effects.Instance.Stop ( EffectID.ContactPoint2 );
        ball.shooted -= OnBallShooted;
        Player.GetKeeper ().OnKeeping -= OnGkeeping;
    }

    IEnumerator HintTouBallAni ( ParticleSystem hint )
    {
        // Each pass replays the click hint and waits one second; the loop exits at the first check
        // after ajustAcc turns true.
        while ( !ajustAcc )
        {
            hint.Play ();
            yield return new WaitForSeconds ( 1.0f );
        }
    }
}
