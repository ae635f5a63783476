/*
 * Points a hand at the match button in a repeating loop. OnExit leaves only the match button
 * unblocked, places the hand 20 screen pixels above it and tweens the hand onto it over 1 s.
 * PlayEffect attaches a click hint while the guide level is MatchGuide and starts Ani, which waits
 * 0.5 s, resets the hand and tweens again. OnLeave kills the current tween.
 */
using Pk2Proto;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class VC_MainMenuGuide : ViewComponetGuideBase
{
    RectTransform hand;
    Transform contactPoint;
    RectTransform matchButton;
    private UnityEngine.EventSystems.EventTrigger matchButtonTrigger;
    VC_MainMenu mainMenu;

    RectTransform matchButtonRect;

    Tweener t;

    Vector3 handOldPos;

    protected override GuideType GetGuideType()
    {
        return GuideType.MainMenuGuide;
    }

    public override void Intial(params object[] paras)
    {
        base.Intial(new object[] { });
    }

    void OnExit()
    {
        BlockAll = false;
        noBlcokRecttransform = matchButtonRect;
        contactPoint.transform.position = matchButtonRect.transform.position;

		Camera cam = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
		// The offset is added in screen space, so the hand starts 20 pixels above the button on
		// screen; z is 0 when converting back.
		Vector2 finalPos = cam.WorldToScreenPoint(contactPoint.transform.position); //world2Screen 
		finalPos = finalPos + Vector2.up * 20;

		Vector3 finalWorldPos = cam.ScreenToWorldPoint(new Vector3(finalPos.x, finalPos.y, 0));
		hand.transform.position = finalWorldPos;
		hand.gameObject.SetActive(true);
		handOldPos = hand.transform.position;
		t = hand.DOMove(contactPoint.position, 1f).OnComplete(PlayEffect);
    }

	void PlayEffect()
	{
		if (Archive.GetGuidLevel() == GuidLevel.MatchGuide)
		{
			Effects.Instance.AttachParticle(EffectID.UIClickHint, contactPoint.transform, false, 1.5f);
		}
		StartCoroutine(Ani());
	}

	IEnumerator Ani()
	{
		yield return new WaitForSeconds(.5f);
		hand.transform.position = handOldPos;
		t = hand.DOMove(contactPoint.position, 1f).OnComplete(PlayEffect);
	}

	public override void OnLeave ()
	{
		base.OnLeave();
		if (t != null)
		{
			t.Kill();
		}
	}
}
