/*
 * Runs the tutorial hint on the stadium screen, showing a hand that taps the first match entry
 * over and over. After two frames, StartHint unblocks the guide and places the Entry rect on
 * VC_StadiumView's first match position. It then starts a hand tween toward the contact point.
 * PlayEffect and Ani call each other, so the click effect plays, the hand jumps back and the tween
 * repeats. OnLeave kills the current tween.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Pk2Proto;
using UnityEngine;

public class VC_StadiumGuide : ViewComponetGuideBase
{
    RectTransform hand;
    Transform contactPoint;
    RectTransform entry;
    Tweener t;
    Vector3 handOldPos;
    VC_StadiumView stadiumView;

    public override void Intial(params object[] paras)
    {
        base.Intial();
        hand = transform.FindChildRecursive("hand").GetComponent<RectTransform>();
        contactPoint = transform.FindChildRecursive("ContactPoint");
        entry = transform.FindChildRecursive("Entry").GetComponent<RectTransform>();
        StartCoroutine(StartHint());
    }

    IEnumerator StartHint()
    {
        yield return null;
        yield return null;
        // The entry rect is assigned as noBlcokRecttransform, and the hand starts 2 units above it
        // and moves onto it over one second.
        BlockAll = false;

        stadiumView = GetComponetInView<VC_StadiumView>();

        entry.transform.position = stadiumView.GetFirstMatchPos();
        noBlcokRecttransform = entry;

        hand.transform.position = entry.transform.position + Vector3.up * 2;
        contactPoint.transform.position = entry.transform.position;
        handOldPos = hand.transform.position;
        t = hand.DOMove(contactPoint.transform.position, 1).OnComplete(PlayEffect);
    }

    private void PlayEffect()
    {
        Effects.Instance.AttachParticle(EffectID.UIClickHint, contactPoint.transform, false, 1.5f);
        StartCoroutine(Ani());
    }

    private IEnumerator Ani()
    {
        // Each loop pauses half a second after the click effect, then sends the hand back to its
        // starting position and tweens it again; t always holds the latest tween for OnLeave.
        yield return new WaitForSeconds(0.5f);
        hand.transform.position = handOldPos;
        t = hand.DOMove(contactPoint.position, 1).OnComplete(PlayEffect);
    }

    protected override GuideType GetGuideType()
    {
        return GuideType.StadimGuide;
    }

    public override void OnLeave()
    {
        base.OnLeave();
        if (t != null)
        {
            t.Kill();
        }
    }
}
