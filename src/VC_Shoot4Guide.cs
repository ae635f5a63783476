/*
 * Teaches the swipe shot. After a short delay and a prompt box, a looping hand animation shows the
 * swipe, and the shared Player.TrailRenderer follows either that hand or the player's finger.
 * Animation events at indices 0 and 1 turn the trail on and off, and the first also grants the
 * shooter an operate chance; OnRenderUpdate does nothing before that. Once a touch stroke covers
 * enough distance, userHaveOperate is set and the hand hint is hidden for good. A "Round3"
 * argument swaps in the curve-shot text and animation.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using Google.Protobuf;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;

public class VC_Shoot4Guide : ViewComponetGuideBase
{
    private VC_Shooting4 shoot;
    private Animator sliderHintAnimator; // 出现在第一次射门引导界面的划屏提示动画控制器
    private Camera uiCamera; // UI摄像机
    private Camera shootCamera; // 球员射门镜头
    private bool userHaveOperate; // 用户已经做了射门（滑屏）操作
    private Player shooter; // 射手
    private bool isRound3;
    private bool slide;
    //滑动的手势
    private List<Vector3> gestrues = new List<Vector3>();
    private float trailRenderScaleFactor = 0.09f; // 轨迹渲染缩放因子，0.09是把角度转换成相对的弧度，具体是实验的到，摄像机的FOV是60度
    public override bool RenderUpdateToggle
    {
        get
        {
            return renderUpdateToggle;
        }
        set
        {
            renderUpdateToggle = value;
        }
    }
	public override void Intial( params object[] paras)
	{
        // Any first argument whose string form is "Round3" selects the curve variant.
        if (paras.Length > 0 && paras[0].ToString() == "Round3")
        {
            isRound3 = true;
        }
		base.Intial (paras);
        var shoot4 = GetComponetInView<VC_Shooting4>();
        // Either shooting component found in the view gets its countdown turned on; a missing one
        // is skipped.
        if (shoot4 != null)
        {
            shoot4.NeedCountDown = true;
        }
        var shoot7 = GetComponetInView<VC_Shooting7>();
        if (shoot7 != null)
        {
            shoot7.NeedCountDown = true;
        }
        uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        shootCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);

		sliderHintAnimator = transform.Find("SlideHint").GetComponent<Animator>();
		sliderHintAnimator.gameObject.SetActive(false);
        // Input stays blocked and the shooter cannot act until SlideStartHint runs.
        BlockAll = true;

        shooter = Player.GetShooter();
        shooter.haveOperateChance = false;

		StartCoroutine(HintToSlide());
	}

	private IEnumerator HintToSlide()
	{
		yield return new WaitForSeconds(0.6f);
		// Closing the prompt calls OnExit, which starts the hand animation.
		PromptBox.Show(string.Empty, new string[] { (string)((isRound3) ? TextManager.Instance["TXT_00443"] : TextManager.Instance["TXT_00442"]) }, OnExit);
	}

	private void OnExit()
	{
		sliderHintAnimator.gameObject.SetActive(true);
        string aniName = "Shoot4Slideanim";
        if (isRound3)
        {

            aniName = "ShootCurveSlide";
        }
		// Event index 0 enables a cleared trail and grants the operate chance; index 1 hides the
		// trail again.
		var slideStartHint = new AnimationEventInfo(sliderHintAnimator, 0, aniName, SlideStartHint);
		var slideEndHint = new AnimationEventInfo(sliderHintAnimator, 1, aniName, SlideEndHint);
		AnimationManager.Instance.AddAnimationEvent(slideStartHint);
		AnimationManager.Instance.AddAnimationEvent(slideEndHint);
		sliderHintAnimator.Play((isRound3) ? "CurveSlide" : "Shoot4Slideanim");
	}
	private void SlideEndHint(AnimationEventInfo obj)
	{
		Player.TrailRenderer.enabled = false;
	}

	private void SlideStartHint(AnimationEventInfo obj)
	{
		Player.TrailRenderer.Clear();
		Player.TrailRenderer.enabled = true;
        shooter.haveOperateChance = true;
	}

	protected override GuideType GetGuideType() 
	{
		return GuideType.ShootGuide;
	}

	public override void OnRenderUpdate()
	{
		if (!shooter.haveOperateChance)
			return;
		base.OnRenderUpdate();
        if (!userHaveOperate)
        {
            // Until the user swipes, the trail follows the animated hand: its screen position is
            // taken with the UI camera and given depth 1 for the shoot camera.
            Vector3 uiPosition = RectTransformUtility.WorldToScreenPoint(uiCamera, sliderHintAnimator.transform.position); // 滑屏提示动画在UI上的位置
            uiPosition = new Vector3(uiPosition.x, uiPosition.y, 1);
            ShowFingerTrail(Player.TrailRenderer, shootCamera, uiPosition);
        }
        else
        {
            if (sliderHintAnimator.gameObject.activeSelf)
                sliderHintAnimator.gameObject.SetActive(false);
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
                    slide = true;
        }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            // The gesture list is cleared when a touch ends, so the distance test applies to one
            // stroke at a time.
            gestrues.Clear();
                    slide = false;
        }
        }
        if (slide)
        {
                    gestrues.Add(Input.mousePosition);
                    ShowFingerTrail(Player.TrailRenderer, shootCamera, new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
                    // Example: four samples at x 100, 102, 104 and 110 with equal y give a count
                    // above 3 and a first-to-last distance of 10, more than 6, so the swipe
                    // counts.
                    if (gestrues.Count > 3 && Vector3.Distance(gestrues.Last(), gestrues.First()) > 6f)
                    {
                        userHaveOperate = true;
                        sliderHintAnimator.gameObject.SetActive(false);
                        userHaveOperate = true;
            }
        }
       
    }

	/// <summary>
	/// 显示（手指）滑动轨迹的渲染
	/// </summary>
	protected void ShowFingerTrail(TrailRenderer trailRenderer, Camera camera, Vector3 screenPos)
	{
		var screenWorldPos = Vector3.zero;
		// Width scales with field of view: 60 gives 60 / 60 × 0.09 = 0.09, and 30 gives 0.045. The
		// z of screenPos places the trail that far in front of the camera.
		trailRenderer.startWidth = trailRenderer.endWidth = camera.fieldOfView / 60 * trailRenderScaleFactor;
		screenWorldPos = camera.ScreenToWorldPoint(screenPos);
		trailRenderer.transform.position = screenWorldPos;
	}
}
