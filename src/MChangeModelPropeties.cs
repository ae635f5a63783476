/*
 * Finds a named model transform, temporarily changes its parent, local position, scale, rotation,
 * visibility and facing from config, and restores them on revert. To find the target, Apply tries
 * a dummy, then a path under the skill root, then a recursive search under my player and then the
 * opponent. If none match, it loads and pools a dynamic prefab. The original transform and active
 * state are saved before the changes, and scale changes in either direction are announced with a
 * MsgHaveModelPropetyChanged message.
 */
using System;
using UnityEngine;
using Pk2Proto;
using System.IO;

/// <summary>
/// 修改模型属性
/// </Summary>
public class MChangeModelPropeties : MechanismBase
{
    Transform target;

    Transform originParent;

    Vector3 originLocalPos;

    Quaternion originRotatin;

    Vector3 originScale;

    const string DymanicPrefabBaseDir = "SkillPrefabs/DynamicPrefabs/";

    /// <summary>
    /// This is the pool key of a target that was created from a dynamic prefab; Revert pushes the
    /// object back under it only when isCreated is set.
    /// </summary>
    string dynamicPrefabPath;

    bool originVisible;

    bool isCreated;

    string changeModelTarget;

    public MChangeModelPropeties() : base()
    {

    }

    public override MechanismBase DeepCopy()
    {
        var mechanism = base.DeepCopy();
        var ret = mechanism as MChangeModelPropeties;

        // Only the target, parent, local position and rotation are reset on the copy.
        ret.target = null;
        ret.originParent = null;
        ret.originLocalPos = Vector3.zero;
        ret.originRotatin = Quaternion.identity;
        return mechanism;
    }

    protected override void Apply()
    {
        base.Apply();
        changeModelTarget = GetConig<string>("changeModelTarget");
        string modelNewPositon = GetConig<string>("modelNewPositon");
        string localPos = GetConig<string>("modelLocalPos");

        modelNewPositon = this.FixSkillPrefix(modelNewPositon);
        changeModelTarget = this.FixSkillPrefix(changeModelTarget);

        // Trim is called on these config values directly, so they must not be null.
        string modelNewScale = GetConig<string>("modelNewScale").Trim();
        string modelNewRotation = GetConig<string>("modelNewRotation").Trim();
        string modelTowards = GetConig<string>("ModelTowards");

        // With no target name, nothing is changed and target is not assigned in this call.
        if (string.IsNullOrEmpty(this.changeModelTarget))
        {
            return;
        }

        Transform modelTarget = null;
        modelTarget = Singleton<Dummys>.Instance.GetDummyByStr(this.changeModelTarget, true);

        if (modelTarget == null)
        {
            // The search order is a path under the skill root, then my player's hierarchy, then
            // the opponent's, and the first match wins.
            modelTarget = SkillManager.SkillRootGo.transform.Find(this.changeModelTarget);
            if (modelTarget == null)
            {
                modelTarget = Player.GetMyPlayer().transform.FindChildRecursive(this.changeModelTarget);
            }

            if (modelTarget == null)
            {
                modelTarget = Player.GetOppPlayer().transform.FindChildRecursive(this.changeModelTarget);
            }

            if (modelTarget == null)
            {
                this.dynamicPrefabPath = Path.Combine(DymanicPrefabBaseDir, this.changeModelTarget);
                var prefab = ResourceManager.Instance.Load<GameObject>(Path.Combine(DymanicPrefabBaseDir, this.changeModelTarget));
                // If the prefab cannot be loaded, the mechanism is left not over and no property
                // is changed.
                if (null == prefab)
                {
                    IsOver = false;
                    return;
                }

                modelTarget = Singleton<ObjectPool>.Instance.Pop(this.dynamicPrefabPath).transform;
                modelTarget.gameObject.SetActive(true);

                // A newly created model is placed far out along z; a configured parent or local
                // position below can move it.
                modelTarget.position = new Vector3(0, 0, 100000);
                modelTarget.name = changeModelTarget;
                this.isCreated = true;

                // A pooled object that has an Entity is registered here and removed again in
                // Revert.
                if (modelTarget.GetComponent<Entity>() != null)
                {
                    EntityManager.Instance.RegisterEntity(modelTarget.GetComponent<Entity>());
                }
            }
        }

        // A ThrowItem target gets NeedStop set before its transform is changed.
        if (modelTarget.GetComponent<ThrowItem>() != null)
        {
            modelTarget.GetComponent<ThrowItem>().NeedStop = true;
        }

        // The origin state is captured after the target is resolved and before any change, so
        // Revert restores the values from before Apply.
        this.target = modelTarget;
        this.originParent = modelTarget.parent;
        this.originLocalPos = modelTarget.localPosition;
        this.originRotatin = modelTarget.localRotation;
        this.originScale = modelTarget.localScale;

        if (!string.IsNullOrEmpty(modelNewPositon))
        {
            var newParentTran = Singleton<Dummys>.Instance.GetDummyByStr(modelNewPositon, true);
            // If GetDummyByStr returns null, SetParent moves the model to the scene root.
            modelTarget.transform.SetParent(newParentTran);
            modelTarget.transform.localPosition = Vector3.zero;
        }

        var newScale = Vector3.one;
        if (!string.IsNullOrEmpty(modelNewScale))
        {
            // Scale, local position and rotation are comma-separated triples such as 1.5,1.5,1.5;
            // fewer than three parts or non-numeric text throws.
            var strScale = modelNewScale.Split(new char[] { ',' });
            newScale = new Vector3(float.Parse(strScale[0]), float.Parse(strScale[1]), float.Parse(strScale[2]));
            // The message is built before the scale is assigned, so preScale holds the old value.
            var changeScalMsg = new ClientInnerMsg(OPCODE_GAME.MsgHaveModelPropetyChanged);
            changeScalMsg.Put("name", this.changeModelTarget);
            changeScalMsg.Put("preScale", modelTarget.localScale);
            changeScalMsg.Put("nowScale", newScale);

            modelTarget.localScale = newScale;
            Singleton<MessageDispatcher>.Instance.DispatchMessage(changeScalMsg);
        }

        if (!string.IsNullOrEmpty(localPos))
        {
            var strLocalPos = localPos.Split(new char[] { ',' });
            var localPosit = new Vector3(float.Parse(strLocalPos[0]), float.Parse(strLocalPos[1]), float.Parse(strLocalPos[2]));
            modelTarget.localPosition = localPosit;
        }
        var newRotation = Quaternion.identity;
        if (!string.IsNullOrEmpty(modelNewRotation))
        {
            var strRotation = modelNewRotation.Split(new char[] { ',' });
            // The three parts are Euler angles in degrees, in x, y, z order.
            newRotation = Quaternion.Euler(float.Parse(strRotation[0]), float.Parse(strRotation[1]), float.Parse(strRotation[2]));
            modelTarget.localRotation = newRotation;
        }

        // The active state is saved after the transform changes but before ModelVisible is
        // applied.
        this.originVisible = modelTarget.gameObject.activeSelf;
        string visible = GetConig<string>("ModelVisible");
        if (!string.IsNullOrEmpty(visible))
        {
            // ModelVisible must parse as true or false; other text throws.
            modelTarget.gameObject.SetActive(bool.Parse(visible));
        }

        if (!string.IsNullOrEmpty(modelTowards))
        {
            Transform towardTarget = Singleton<Dummys>.Instance.GetDummyByStr(modelTowards, true);
            if (towardTarget != null)
            {
                // LookAt runs last, so it overrides any configured rotation.
                modelTarget.transform.LookAt(towardTarget.transform.position);
            }
        }
    }

    public override void Revert()
    {
        if (!IsOver)
            return;
        base.Revert();
        if (target == null)
        {
            return;
        }
        // The parent is restored first, so the local position and rotation are applied in the
        // original parent's space.
        target.SetParent(originParent);
        target.localPosition = originLocalPos;
        target.localRotation = originRotatin;
        target.gameObject.SetActive(originVisible);

        // preScale is read before the restore, so listeners get both the changed scale and the
        // original one.
        var changeScalMsg = new ClientInnerMsg(OPCODE_GAME.MsgHaveModelPropetyChanged);
        changeScalMsg.Put("name", this.changeModelTarget);
        changeScalMsg.Put("preScale", this.target.localScale);
        changeScalMsg.Put("nowScale", this.originScale);

        target.localScale = originScale;
        Singleton<MessageDispatcher>.Instance.DispatchMessage(changeScalMsg);

        // Only targets created from a prefab are unregistered and returned to the pool; targets
        // found in the scene stay where they are.
        if (this.isCreated)
        {
            var entity = this.target.GetComponent<Entity>();
            if (entity != null)
            {
                EntityManager.Instance.RemoveEntity(entity);
            }
            Singleton<ObjectPool>.Instance.Push(this.dynamicPrefabPath, target.gameObject);
        }
    }

}
