/*
 * Base for fight views. On init it registers one looping 30 s timer named Chant. The name check
 * keeps repeated inits from stacking timers. Each tick plays one of two chant sounds, unless
 * either is already playing. Subclasses get helpers that place a trail renderer under a screen
 * point.
 */
using UnityEngine;
using PK2;
using Pk2Proto;

public class VC_Fight : ViewComponetBase
{
    private float trailRenderScaleFactor = 0.09f;
    public override void Intial(params object[] paras)
    {
        base.Intial();
        if (!Timer.Contains("Chant"))
        {
            Timer.Register(30, OnChant, name: "Chant", isLooped: true);
        }
    }

    void OnChant()
    {
        if (Singleton<SoundsManger>.Instance.IsSoundPlaying(SoundID.Bg_Chant1)
               || Singleton<SoundsManger>.Instance.IsSoundPlaying(SoundID.Bg_Chant2))
        {
            return;
        }
        // The integer max is exclusive, so this picks 1 or 2.
        int i = UnityEngine.Random.Range(1, 3);
        SoundID soundID = (SoundID)System.Enum.Parse(typeof(SoundID), "Bg_Chant" + i);
        Singleton<SoundsManger>.Instance.Play(soundID, false, false);
    }

    protected void ShowFingerTrail(TrailRenderer trailRenderer, Camera camera)
    {
        Vector3 showPos = Vector3.zero;
        // Width scales with field of view: 60 gives 0.52, and 30 gives 0.26.
        trailRenderer.startWidth = trailRenderer.endWidth = camera.fieldOfView / 60 * 0.52f;
        // Uses the first touch, so a touch must be active. The point is placed 5 units in front of
        // the camera.
        showPos = camera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 5));
        trailRenderer.transform.position = showPos;
    }

    protected void ShowFingerTrail(TrailRenderer trailRenderer, Camera camera, Vector2 pos)
    {
        Vector3 showPos = Vector3.zero;
        trailRenderer.startWidth = trailRenderer.endWidth = camera.fieldOfView / 60 * 0.52f;
        showPos = camera.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 5));
        trailRenderer.transform.position = showPos;
    }
}
