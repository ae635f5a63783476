/*
 * When triggered, reads the effect name from the skill user's config and stops that EffectID,
 * while an empty name stops nothing.
 */
using Pk2Proto;
using System;

/// <summary>
/// M关闭特效
/// </summary>
public class MStopEffect3d : MechanismBase
{
    public MStopEffect3d()
    {}

    protected override void Apply()
    {
        base.Apply();
        string effectName = GetConig<string>("stopEffectName");
        if (string.IsNullOrEmpty(effectName)) return;

        EffectID stopEffectId = (EffectID)Enum.Parse(typeof(EffectID), effectName, true);
        Effects.Instance.Stop(stopEffectId);
    }
}
