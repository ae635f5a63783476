/*
 * Guides a shooting round on VC_Shooting7: it prompts for a slide gesture, loops an animated hand
 * hint that draws a fading line, and judges the player's gesture by round. Intial reads the round
 * from paras (none gives 1, "Round2" gives 2, anything else gives 3), hooks PreProcessGesture into
 * the shooting component, and subscribes to ball and keeper events whose handlers overwrite the
 * shot and keeper parameters with fixed values for that round. HintToSlide shows the round's
 * prompt after 0.6 s. Its callback HintSlide plays an animation whose events at 0, 0.8 and 1
 * enable operation, fade the line and turn off the trail. OnRenderUpdate extends the line behind
 * the hint while the player isn't touching, and hides the hint and clears the line once they are.
 * VC_Shoot7GuideRound2 and VC_Shoot7GuideRound3 pass "Round2" and "Round3" and report their own
 * guide type and start condition.
 */
using UnityEngine.EventSystems ;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pk2Proto;
using DG.Tweening;
public class VC_Shoot7Guide : ViewComponetGuideBase
{
    /// <summary>
    /// Start and end colours of the hint line; the width is fixed at 0.4 for both ends.
    /// </summary>
    [SerializeField]
    private Color beginColor = Color.cyan;
    [SerializeField]
    private Color endColor = Color.magenta;
    [System.NonSerialized]
    private float lineWidth = 0.4f;

    private VC_Shooting7 shoot;
    private Player shooter;
    private Animator sliderHintAnimator;
    private bool userHaveOperate;
    /// <summary>
    /// World points traced behind the hint; the list is cleared at each animation start and
    /// whenever the player starts touching.
    /// </summary>
    private List<Vector3> getstures = new List<Vector3> ();
    private Camera uiCamera;
    private Camera shootCamera;
    private Camera lineCamera;
    /// <summary>
    /// Round 1, 2 or 3; it selects the fixed parameters, the gesture check, the prompt text and the
    /// animation.
    /// </summary>
    private int round;
    private LineRenderer lr;

    public override void Intial ( params object [] paras )
    {
        base.Intial ( paras );
        shoot = GetComponetInView<VC_Shooting7> ();
        BlockAll = true;
        shoot.NeedCountDown = false;
        uiCamera = CameraManager.Instance.GetCamera ( CameraManager.CameraType.UICamera );
        shootCamera = CameraManager.Instance.GetCamera ( CameraManager.CameraType.ShootCamera );
        sliderHintAnimator = transform.Find ( "SlideHint" ).GetComponent<Animator> ();
        sliderHintAnimator.gameObject.SetActive ( false );
        shooter = Player.GetShooter ();
        // The shooter cannot act until SlideStartHint fires at the start of the hint animation.
        shooter.haveOperateChance = false;
        if ( paras.Length == 0 )
        {
            round = 1;
        } else
        {
            // "Round2" maps to 2; "Round3", or any other value, maps to 3.
            round = paras[0].ToString ().Equals ( "Round2" ) ? 2 : 3;
        }
        // The shooting component is given this guide's per-round check, which answers with a bool
        // for the touch list.
        shoot.PreProcessGesture = PreProcessGesture;
        StartCoroutine ( HintToSlide () );
        ball.shooted += OnShooted;
        Player.GetKeeper ().OnKeeping += OnGkeeping;
        lr = GetComponent<LineRenderer> ();
        // The line starts empty, sorts on "ForeGround" at order 2000, and uses world space because
        // the points come from world positions.
        lr.SetColors ( beginColor, endColor );
        lr.SetWidth ( lineWidth , lineWidth );
        lr.SetVertexCount ( 0 );
        lr.sortingLayerName = "ForeGround";
        lr.sortingOrder = 2000;
        lr.useWorldSpace = true;
        lineCamera = CameraManager.Instance.GetCamera ( CameraManager.CameraType.LineCamera );

        // Sets the material alpha to 0.5; SlideStartHint restores the same value after each
        // DOFade.
        var alpha = lr.material.color;
        lr.material.color = new Color ( alpha.r , alpha.g , alpha.b , 0.5f );
    }

    void OnGkeeping ( SGKeepingParams keepPara )
    {
        // Fixed keeper values for round 1; rounds 2 and 3 share an identical set.
        if ( round == 1 )
        {
            keepPara.Velocity[0] = 0f;
            keepPara.Velocity[1] = 0.081443086f;
            keepPara.Velocity[2] = 0.081443086f;
            keepPara.Direction[0] = 0.0f;
            keepPara.Direction[1] = 138.909531f;
            keepPara.Direction[2] = 58.26977f;
            keepPara.Touch[0] = 143.79915f;
            keepPara.Touch[1] = 60.32087f;
            keepPara.IsShortJump = false;
        } else if ( round == 2 )
        {
            keepPara.Velocity[0] = 0f;
            keepPara.Velocity[1] = 0.244046777f;
            keepPara.Velocity[2] = 0.244046777f;
            keepPara.Direction[0] = 0.0f;
            keepPara.Direction[1] = 152.080444f;
            keepPara.Direction[2] = 38.87446f;
            keepPara.Touch[0] = 208.378265f;
            keepPara.Touch[1] = 53.2651825f;
            keepPara.IsShortJump = false;
        } else
        {
            keepPara.Velocity[0] = 0f;
            keepPara.Velocity[1] = 0.244046777f;
            keepPara.Velocity[2] = 0.244046777f;
            keepPara.Direction[0] = 0.0f;
            keepPara.Direction[1] = 152.080444f;
            keepPara.Direction[2] = 38.87446f;
            keepPara.Touch[0] = 208.378265f;
            keepPara.Touch[1] = 53.2651825f;
            keepPara.IsShortJump = false;
        }
    }

    void OnShooted ( SShootingParams shootPara )
    {
        // Fixed shot values for each round; only round 2 gives a nonzero RotSpeed.
        if ( round == 1 )
        {
            shootPara.Speed = 1.0f;
            shootPara.Direction[0] = 0.89189714f;
            shootPara.Direction[1] = -0.12460411f;
            shootPara.Direction[2] = 0.41482085f;
            shootPara.RotSpeed = 0f;
        } else if ( round == 2 )
        {
            shootPara.Speed = 1.0f;
            shootPara.Direction[0] = 0.75807f;
            shootPara.Direction[1] = 0.338540226f;
            shootPara.Direction[2] = 0.390426278f;
            shootPara.RotSpeed = 537.647461f;
        } else
        {
            shootPara.Speed = 1.0f;
            shootPara.Direction[0] = 0.64468414f;
            shootPara.Direction[1] = -0.121684656f;
            shootPara.Direction[2] = 0.6058569f;
            shootPara.RotSpeed = 0.0f;
        }
    }
    bool PreProcessGesture ( List<TouchRecord> touches )
    {
        if ( round == 1 )
        {
            return CheckRoundOne ( touches );
        }
        if ( round == 2 )
        {
            return CheckRoundTwo ( touches );
        }
        return CheckRoundThree ( touches );
    }
    /// <summary>
    /// Accepts only when the middle sample lies below both others in posY and the min-to-mid slope
    /// is steeper than 60 degrees. For example, min (0,100) and mid (20,10) give atan(90/20) ≈
    /// 77.5°. Equal posX yields 90°, and two identical points yield NaN, which fails.
    /// </summary>
    private bool CheckRoundThree ( List<TouchRecord> touches )
    {
        bool singlePoint = false;
        bool multiPoint = false;
        bool everyPointAccept = false;
        TouchRecord minPosYRec = new TouchRecord ();
        TouchRecord midPosYRec = new TouchRecord ();
        TouchRecord maxPosYRec = new TouchRecord ();
        bool singlePointTemp = Ball.GetBall ().GetSampledTouchPoints ( touches , ref singlePoint , ref multiPoint , minPosYRec , midPosYRec , maxPosYRec );
        float kTemp = Mathf.Atan ( ( float )Mathf.Abs ( midPosYRec.posY - minPosYRec.posY ) / ( float )Mathf.Abs ( midPosYRec.posX - minPosYRec.posX ) ) * Mathf.Rad2Deg;
        if ( midPosYRec.posY < minPosYRec.posY && midPosYRec.posY < maxPosYRec.posY && kTemp > 60 )
        {
            everyPointAccept = true;
        }
        return everyPointAccept;
    }

    /// <summary>
    /// Returns true only when GetSampledTouchPoints reports multiPoint and the middle sample's posX
    /// is less than the max sample's posX.
    /// </summary>
    private bool CheckRoundTwo ( List<TouchRecord> touches )
    {
        bool singlePoint = false;
        bool multiPoint = false;
        bool everyPointAccept = false;
        TouchRecord minPosYRec = new TouchRecord ();
        TouchRecord midPosYRec = new TouchRecord ();
        TouchRecord maxPosYRec = new TouchRecord ();
        bool singlePointTemp = Ball.GetBall ().GetSampledTouchPoints ( touches , ref singlePoint , ref multiPoint , minPosYRec , midPosYRec , maxPosYRec );
        float kTemp = Mathf.Atan ( ( float )Mathf.Abs ( midPosYRec.posY - minPosYRec.posY ) / ( float )Mathf.Abs ( midPosYRec.posX - minPosYRec.posX ) ) * Mathf.Rad2Deg;
        if ( midPosYRec.posY < minPosYRec.posY && midPosYRec.posY < maxPosYRec.posY && kTemp > 60 )
        {
            everyPointAccept = true;
        }
        bool result = multiPoint && midPosYRec.posX < maxPosYRec.posX;

        if ( result )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Rejects a gesture that passes the round-three shape test or reports multiPoint; otherwise it
    /// accepts only when the max sample's posX exceeds the min sample's posX.
    /// </summary>
    private bool CheckRoundOne ( List<TouchRecord> touches )
    {
        bool singlePoint = false;
        bool multiPoint = false;
        bool everyPointAccept = false;
        TouchRecord minPosYRec = new TouchRecord ();
        TouchRecord midPosYRec = new TouchRecord ();
        TouchRecord maxPosYRec = new TouchRecord ();
        Ball.GetBall ().GetSampledTouchPoints ( touches , ref singlePoint , ref multiPoint , minPosYRec , midPosYRec , maxPosYRec );
        float kTemp = Mathf.Atan ( ( float )Mathf.Abs ( midPosYRec.posY - minPosYRec.posY ) / ( float )Mathf.Abs ( midPosYRec.posX - minPosYRec.posX ) ) * Mathf.Rad2Deg;
        if ( midPosYRec.posY < minPosYRec.posY && midPosYRec.posY < maxPosYRec.posY && kTemp > 60 )
        {
            everyPointAccept = true;
        }

        if ( everyPointAccept || multiPoint )
        {
            return false;
        } else
        {
            if ( maxPosYRec.posX > minPosYRec.posX )
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Waits 0.6 s, then shows the round's prompt; HintSlide runs as its callback.
    /// </summary>
    IEnumerator HintToSlide ()
    {
        yield return new WaitForSeconds ( 0.6f );
        if ( round == 1 )
        {
            PromptBox.Show ( string.Empty , new string[] { Singleton<TextManager>.Instance["TXT_00756"] } , HintSlide );
        }
        if ( round == 2 )
        {
             PromptBox.Show ( string.Empty , Singleton<TextManager>.Instance["TXT_00759"] , HintSlide );
        }
        if ( round == 3 )
        {
             PromptBox.Show ( string.Empty , new string[] { Singleton<TextManager>.Instance["TXT_00760"] } , HintSlide );
        }
    }

    /// <summary>
    /// These events are created and registered only while null, so repeated HintSlide calls from
    /// OnRenderUpdate do not add duplicates.
    /// </summary>
    AnimationEventInfo start , end , fade;
    string aniName;
    private void HintSlide ()
    {
        sliderHintAnimator.gameObject.SetActive ( true );
        // Round 1 keeps "Shoot4Slideanim1"; rounds 2 and 3 switch to their own clips.
        aniName = "Shoot4Slideanim1";
        if ( round == 2 )
        {
            aniName = "ShootCurveSlide";
        }
        if ( round == 3 )
        {
            aniName = "DropShot";
        }
        if ( start == null )
        {
            start = new AnimationEventInfo ( sliderHintAnimator , 0.0f , aniName , SlideStartHint );
            AnimationManager.Instance.AddAnimationEvent ( start );
        }
        if ( end == null )
        {
            end = new AnimationEventInfo ( sliderHintAnimator , 1f , aniName , SlideEndHint );
            AnimationManager.Instance.AddAnimationEvent ( end );
        }
        if ( fade == null )
        {
            fade = new AnimationEventInfo ( sliderHintAnimator , 0.8f , aniName , StartFade );
            AnimationManager.Instance.AddAnimationEvent ( fade );
        }
        sliderHintAnimator.Play ( aniName );
    }

    Tweener t;
    private void StartFade ( AnimationEventInfo obj )
    {
        AnimationClip ac = AnimationManager.Instance.GetClip ( sliderHintAnimator , aniName );
        // Fades over the last 20% of the clip, matching the 0.8 event: a 2.5 s clip gives a 0.5 s
        // fade that ends as the clip does.
        t = lr.material.DOFade ( 0.0f , "_Color" , ac.length * 0.2f );
    }

    private void SlideEndHint ( AnimationEventInfo obj )
    {
        Player.TrailRenderer.enabled = false;
    }

    private void SlideStartHint ( AnimationEventInfo obj )
    {
        // At each animation start, operation is allowed, alpha is reset to 0.5, the line is
        // emptied and any fade still running is killed.
        shooter.haveOperateChance = true;
        var alpha = lr.material.color;
        lr.material.color = new Color ( alpha.r , alpha.g , alpha.b , 0.5f );
        ClearGesture ();
        if ( t != null )
        {
            t.Kill ();
        }
    }
    /// <summary>
    /// Empties the point list and sets the line's vertex count to zero.
    /// </summary>
    void ClearGesture ()
    {
        getstures.Clear ();
        lr.SetVertexCount ( getstures.Count );
        lr.SetPositions ( getstures.ToArray () );
    }

    public override  void OnRenderUpdate ()
    {
        ///说明还没有开始滑铲
        if ( !shooter.haveOperateChance )
        {
            return;
        }
        // Runs only after the operate chance is granted.
        base.OnRenderUpdate ();
        if ( !shoot.IsStartTouch () )
        {
            // Adds the hint's position shifted one unit along z.
            Vector3 temp = sliderHintAnimator.transform.position + Vector3.forward;
            getstures.Add ( temp );
            // The line is drawn once at least two points exist.
            if ( getstures.Count > 1 )
            {
                lr.SetVertexCount ( getstures.Count );
                lr.SetPositions ( getstures.ToArray () );

            }
            // Restarts the hint when a touch has hidden it.
            if ( !sliderHintAnimator.gameObject.activeSelf )
            {
                HintSlide ();
            }
        } else
        {
            // While the player touches, the hint is hidden and the traced line is removed every
            // frame.
            if ( sliderHintAnimator.gameObject.activeSelf )
            {

                sliderHintAnimator.gameObject.SetActive ( false );
            }
            ClearGesture ();
        }

    }

    protected override GuideType GetGuideType ()
    {
        return GuideType.ShootGuide;
    }

    public override void OnLeave ()
    {
        base.OnLeave ();
        ball.shooted -= OnShooted;
        Player.GetKeeper ().OnKeeping -= OnGkeeping;
    }
}

/// <summary>
/// Passes "Round2" so the base class picks round 2; any paras given are ignored.
/// </summary>
public class VC_Shoot7GuideRound2 : VC_Shoot7Guide
{
    public override void Intial ( params object [] paras )
    {
        base.Intial ( "Round2" );
    }

    protected override GuideType GetGuideType ()
    {
        return GuideType.ShootGuideRound2;
    }

    public override bool NeedInitial
    {
        get
        {
            // True on the second round, with one result recorded, in EGM_SHOOTING mode.
            return Singleton<Game>.Instance.GetMyRoundResult ().Count == 1 && Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING;
        }
    }
}

public class VC_Shoot7GuideRound3 :VC_Shoot7Guide {
    public override void Intial (params object [] paras) {
        base.Intial ("Round3");
    }

    protected override GuideType GetGuideType () {
        return GuideType.ShootGuideRound3;
    }

    public override bool NeedInitial {
        get {
            // True on the third round, with two results recorded, in EGM_SHOOTING mode.
            return Singleton<Game>.Instance.GetMyRoundResult ().Count == 2 && Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING;
        }
    }
}
