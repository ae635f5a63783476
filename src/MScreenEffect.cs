/*
 * When triggered, loads a UI effect prefab from SkillPrefabs/UIEffects, instantiates it and has
 * its IUIEffect component apply for the skill's level and user, and Revert cancels the effect and
 * destroys the object. DeepCopy clears both instance references so a copy never starts out holding
 * another mechanism's spawned effect.
 */
using Pk2Proto;
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// M屏幕效果
/// </summary>
public class MScreenEffect : MechanismBase
{
    string uiEffectBaseDir = "SkillPrefabs/UIEffects/";
    private IUIEffect uiEffect;
    private GameObject uieffectGo;

    public MScreenEffect()
    {
    }

    public override MechanismBase DeepCopy()
    {
        var m = base.DeepCopy();
        var m1 = m as MScreenEffect;
        // MemberwiseClone copies the references, so without this a Revert on the copy could cancel
        // and destroy the original's effect.
        m1.uiEffect = null;
        m1.uieffectGo = null;

        return m;
    }

    protected override void Apply()
    {
        base.Apply();

        string uiEffectName = GetConig<string>("UiEffectName");

        string path = Path.Combine(uiEffectBaseDir, uiEffectName);
        var src = ResourceManager.Instance.Load<GameObject>(path);
        this.uieffectGo = UnityEngine.GameObject.Instantiate(src);
        this.uiEffect = this.uieffectGo.GetComponent<IUIEffect>();
        uiEffect.ApplyEffect(belongedSkill.SkillLevel, belongedSkill.SkillUser);
    }

    public override void Revert()
    {
        // IsOver is set by base.Apply, so this skips undoing when nothing was applied.
        if (!this.IsOver) return;
        base.Revert();

        if (uiEffect != null)
        {
            uiEffect.CancelEffect();
            UnityEngine.Object.Destroy(uieffectGo);
        }
    }
}
