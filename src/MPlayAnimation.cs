/*
 * Plays a configured animation clip on a chosen entity and restores the previous clip on revert.
 * Apply parses the target Etype and AnimationId from config and records the current clip. It then
 * starts the new clip with OnEndAnimation as its end callback and runs clip-specific setup in
 * OnBeginAnimation. For ChainLock, that setup moves a chain object onto the keeper's right foot
 * and stores an onRevert action that puts it back.
 */
using System;
using System.Collections.Generic;
using Pk2Proto;
using UnityEngine;
using Google.Protobuf;

public class MPlayAnimation : MechanismBase
{
    AnimationId preAnimatinId;
    Entity entity;

    bool isVisible;
    /// <summary>
    /// When this is true, the entity is deactivated as soon as the clip ends.
    /// </summary>
    bool? isHideEntity = false;
    Action onRevert;

    List<GameObject> extraNeedDestroy = new System.Collections.Generic.List<GameObject>();

    public MPlayAnimation() : base()
    {

    }

    public override MechanismBase DeepCopy()
    {
        var mechanism = base.DeepCopy();
        var ret = mechanism as MPlayAnimation;
        ret.entity = null;
        isHideEntity = false;
        return mechanism;
    }

    protected override void Apply()
    {
        base.Apply();
        string animationTarget = GetConig<string>("animationTarget");
        this.isVisible = GetConig<bool>("isVisible"); ;

        isHideEntity = GetConig<bool>("HideEntityAnimation");


        animationTarget = this.FixSkillPrefix(animationTarget);

        Etype animaionTarget = (Etype)Enum.Parse(typeof(Etype), animationTarget, true);
        entity = EntityManager.Instance.GetEntity(animaionTarget);

        string animationName = GetConig<string>("animationName");
        AnimationId anim = (AnimationId)Enum.Parse(typeof(AnimationId), animationName, true);
        bool isLoop = GetConig<bool>("isLoop");
        preAnimatinId = entity.GetAnimationCurrentClipId();

        // isLoop chooses -1 instead of 1 for this argument, and Revert also passes -1.
        entity.SetAnimationClip(anim, true, isLoop ? -1 : 1, this.OnEndAnimation);
        this.OnBeginAnimation(anim);
    }

    void OnBeginAnimation(AnimationId animationid)
    {
        switch (animationid)
        {
            case AnimationId.ChainLock:
                {
                    // ChainCopy must be a direct child of the entity; its local pose is captured
                    // here for the onRevert closure.
                    var chainCopy = this.entity.transform.Find("ChainCopy");
                    var preLocalPos = chainCopy.transform.localPosition;
                    var preRotation = chainCopy.transform.localRotation;
                    chainCopy.transform.SetParent(Player.GetKeeper().transform.FindChildRecursive("Bip01 R Foot"));
                    chainCopy.transform.localPosition = new Vector3(0.086f, 0.359f, 0.068f);
                    chainCopy.transform.localRotation = Quaternion.Euler(16.087f, 37.752f, -93.318f);
                    chainCopy.GetComponent<Animator>().Play("lock");
                    this.extraNeedDestroy.Add(chainCopy.gameObject);
                    // Revert invokes this after restoring the clip, which reparents ChainCopy to
                    // the entity with its saved local pose.
                    this.onRevert = () =>
                    {
                        chainCopy.transform.SetParent(this.entity.transform);
                        chainCopy.transform.localPosition = preLocalPos;
                        chainCopy.transform.localRotation = preRotation;
                    };
                }
                break;
        }
    }

    void OnEndAnimation(AnimationEventInfo info)
    {
        // The end of the drink clip is announced with MsgDrinkAnimationEnded, while other clip
        // names go straight to the hide check.
        switch (info.clipName)
        {
            case "player_use_drink":
                {
                    var clientInnerMsg = new ClientInnerMsg(OPCODE_GAME.MsgDrinkAnimationEnded);
                    Singleton<MessageDispatcher>.Instance.DispatchMessage(clientInnerMsg);
                }
                break;
        }

        if (isHideEntity.Value)
        {
            entity.gameObject.SetActive(false);
        }
    }

    public override void OnFixedUpdate()
    {
        if (entity != null)
        {
            // Animators of non-player entities are stepped by one fixed delta here.
            if (entity.GetEntityType() != Etype.MyPlayer && entity.GetEntityType() != Etype.OppPlayer)
            {
                entity.UpdateAnimator(PK2.Time.DeltaTimeS);
            }
        }
    }


    public override void Revert()
    {

        if (!IsOver)
            return;

        base.Revert();
        if (entity != null)
        {
            // The saved clip is replayed with -1, the same value Apply uses for a looping clip.
            entity.SetAnimationClip(preAnimatinId, true, -1);
        }
        if (this.onRevert != null)
        {
            this.onRevert.Invoke();
        }
    }
}
