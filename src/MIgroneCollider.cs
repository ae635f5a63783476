/*
 * Makes a configured entity kinematic while the mechanism is active and restores its previous
 * kinematic flag on revert. The entity is found by parsing triggerEnityType as an Etype, ignoring
 * case.
 */
using System;
using Pk2Proto;
using UnityEngine;
using Google.Protobuf;

/// <summary>
/// 忽略与实体的碰撞
/// </Summary>
public class MIgroneCollider : MechanismBase
{
    bool preIsKinemic;
    Entity entity;

    public MIgroneCollider() : base()
    {

    }

    public override MechanismBase DeepCopy()
    {
        var mechanism = base.DeepCopy();
        var ret = mechanism as MIgroneCollider;
        ret.preIsKinemic = false;
        ret.entity = null;
        return mechanism;
    }

    protected override void Apply()
    {
        base.Apply();
        string triggerEnity = GetConig<string>("triggerEnityType");
        // An unknown type name throws here.
        Etype enity = (Etype)Enum.Parse(typeof(Etype), triggerEnity, true);
        entity = EntityManager.Instance.GetEntity(enity);
        // The previous flag is saved before it is forced on, so Revert writes back the value that
        // was in effect before Apply.
        preIsKinemic = entity.IsKinematic;
        entity.IsKinematic = true;
    }

    public override void Revert()
    {
        if (!IsOver)
            return;

        base.Revert();
        if (entity != null)
        {
            entity.IsKinematic = preIsKinemic;
        }
    }
}
