/*
 * Plays a configured particle effect at a dummy transform when the mechanism applies, and stops it
 * on revert. Apply reads the particle settings from config, parses the particle name into an
 * EffectID and stores it in effectId. It then resolves the dummy and either attaches the particle
 * to the dummy or plays it at the dummy's position. Revert stops the stored effect unless a rewind
 * is in progress.
 */
using System;
using UnityEngine;
using Pk2Proto;
using Google.Protobuf;

/// <summary>
/// 特效
/// </Summary>
public class MAddEffect3d : MechanismBase
{
    private EffectID effectId;

    public MAddEffect3d() : base() { }

    public override MechanismBase DeepCopy()
    {
        var mechanism = base.DeepCopy();
        var ret = mechanism as MAddEffect3d;
        // The copy starts with EffectID.None, so its Revert has nothing to stop until its own
        // Apply stores an id.
        ret.effectId = EffectID.None;
        return mechanism;
    }

    protected override void Apply()
    {
        base.Apply();

        string particleName = GetConig<string>("particleName");
        var particleDummyPos = GetConig<string>("particleDummyPos");
        var isReplacedParticle = GetConig<bool>("isReplacedParticle");
        var particleLoop = GetConig<bool>("particleLoop");
        var zoom = GetConig<string>("particleZoom");
        var isAttachTarget = GetConig<bool>("particleAttchToTarget");
        particleDummyPos = this.FixSkillPrefix(particleDummyPos);
        EffectID effect_id = EffectID.None;
        
        
        if (string.IsNullOrEmpty(particleName))
        {
            return;
        }
        else
        {
            // Parsing ignores case, and a name that matches no EffectID throws instead of falling
            // back to None.
            effect_id = (EffectID)Enum.Parse(typeof(EffectID), particleName, true);
        }

        // The id is stored before the dummy checks, so Revert can still stop it when an early
        // return below skips playback.
        effectId = effect_id;
        if (string.IsNullOrEmpty(particleDummyPos))
        {
            return;
        }

        var dummy = Singleton<Dummys>.Instance.GetDummyByStr(particleDummyPos, true);
        if (dummy == null)
        {
            return;
        }

        float zoomscale = 1.0f;
        // The zoom is first read as a string only to test whether it is empty; an empty entry
        // keeps the default scale of 1.
        if (!string.IsNullOrEmpty(zoom))
        {
            zoomscale = GetConig<float>("particleZoom");
        }

        if (isAttachTarget)
        {
            Effects.Instance.AttachParticle(effect_id, dummy.transform, particleLoop, zoomscale, isReplacedParticle,true);
        }
        else if (!Singleton<FrameManager>.Instance.HaveFullReplay)
        {
            Effects.Instance.Play(effect_id, dummy.transform.position, zoomscale, Quaternion.identity, particleLoop);
        }
    }

    public override void Revert()
    {
        if (!IsOver)
            return;

        base.Revert();
        if (!Singleton<FrameManager>.Instance.IsRewind)
        {
            Effects.Instance.Stop(effectId);
        }
    }
}
