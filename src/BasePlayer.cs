/*
 * Drives a player entity in the match scene. Start caches the ball, creates one finger trail that
 * every player shares, hides the authored collider children and looks up the net dummy. Each fixed
 * tick advances the position through the inherited UpdateEntity. ChangeModel swaps the tagged
 * model child, then re-runs state machine setup, model placement, the idle clip and collider
 * hiding, in that order. GetBoundingVolume builds a pelvis capsule on first use and refreshes its
 * world endpoints on every call, and incoming messages reach the base entity before the state
 * machine.
 */
using Google.Protobuf;
using Pk2Proto;
using System;
using UnityEngine;
public class BasePlayer : QuadColliderEntity
{
    public Transform net;
    Ball ball;
    /// <summary>
    /// Static, so the first player whose InitialParas runs creates the trail, and every player uses
    /// that instance afterwards.
    /// </summary>
    protected static TrailRenderer trailRenderer;
    Transform pelvis;
    Capsule boundingVolume;
    CapsuleCollider capsuleCollider;
    StateMachineManager stateMachine;
    CheckVisible checkVisible;
    public BasePlayer()
    {
        
    }
    public override Etype GetEntityType()
    {
        return PlayerType;
    }
    public Vector3 GetDummyPos(Dummys.DummyType dummyType)
    {
        return Singleton<Dummys>.Instance.GetDummyTransform(dummyType, transform).position;
    }
    public Etype PlayerType { get; set; }
    protected virtual void Start()
    {
        InitialParas();
        HideAllColiders();
        net = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyNet, null);
    }
    protected void HideAllColiders()
    {
        // StartsWith is case-sensitive, so the lower-case and upper-case prefixes need two passes;
        // matching children are deactivated, not destroyed.
        CoordinateSysExt.GetChilds(transform, child => child.name.StartsWith("col_")).ForEach(c => c.gameObject.SetActive(false));
        CoordinateSysExt.GetChilds(transform, child => child.name.StartsWith("Col_")).ForEach(c => c.gameObject.SetActive(false));
    }
    protected void InitialParas()
    {
        ball = (Ball)EntityManager.Instance.GetEntity(Etype.Ball);
        if (trailRenderer == null)
        {
            GameObject trailPrefeb = ResourceManager.Instance.Load<GameObject>("GamePlay/FingerTrail");
            GameObject go = GameObject.Instantiate(trailPrefeb);
            trailRenderer = go.GetComponent<TrailRenderer>();
        }
    }
    public override void OnFixedUpdate()
    {
        UpdateEntity();
    }
    public Capsule GetBoundingVolume()
    {
        // First call only: finds the pelvis bone, adds a default capsule along the local X axis
        // (direction 0) if none is authored, and copies its fixed size into one Capsule instance
        // that later calls reuse.
        if (pelvis == null)
        {
            pelvis = CoordinateSysExt.FindChildRecursive(transform, "Bip01 Pelvis", false);
            capsuleCollider = pelvis.GetComponent<CapsuleCollider>();
            if (capsuleCollider == null)
            {
                capsuleCollider = pelvis.gameObject.AddComponent<CapsuleCollider>();
                capsuleCollider.radius = 0.8f;
                capsuleCollider.height = 2.5f;
                capsuleCollider.direction = 0;
                capsuleCollider.center = new Vector3(-0.23f, 0, 0);
            }
            boundingVolume = new Capsule();
            boundingVolume.Height = capsuleCollider.height;
            boundingVolume.Radius = capsuleCollider.radius;
            boundingVolume.IsTrigger = capsuleCollider.isTrigger;
            boundingVolume.Name = name + "_bv";
        }
        // The endpoints are recomputed on every call because the bone moves with animation; with
        // the default center (-0.23, 0, 0) and height 2.5, the local ends are (-1.48, 0, 0) and
        // (1.02, 0, 0) before TransformPoint.
        boundingVolume.Center = capsuleCollider.transform.TransformPoint( capsuleCollider.center);
        boundingVolume.Top = capsuleCollider.transform.TransformPoint(capsuleCollider.center + Vector3.left * capsuleCollider.height / 2);
        boundingVolume.Bottom = capsuleCollider.transform.TransformPoint( capsuleCollider.center + Vector3.right * capsuleCollider.height / 2);
        boundingVolume.Rotation = pelvis.transform.rotation;
        return boundingVolume;
    }
    /// <summary>
    /// Queries the manager again while the cached reference is null, so a ball registered after
    /// Start is still found.
    /// </summary>
    protected Ball Ball
    {
        get
        {
            if (ball == null)
            {
                ball = (Ball)EntityManager.Instance.GetEntity(Etype.Ball);
            }
            return ball;
        }
    }
    public Transform GetModel()
    {
        return CoordinateSysExt.GetChild(transform, c => c.tag.Equals(Tags.PlayerModel));
    }
    public void ResetModel()
    {
        Transform modelTransform = GetModel();
        modelTransform.transform.localPosition = Vector3.zero;
        // Placement depends on the active view ID; in the match view both players are repositioned
        // from their dummies, whichever player this call was made on.
        if (Singleton<ViewManager>.Instance.CurrentViewID == "Main/MainView")
        {
            Transform modelPosTransform = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.ChallengePlayer, null);
            modelTransform.transform.rotation = modelPosTransform.rotation;
        }
        else if (Singleton<ViewManager>.Instance.CurrentViewID == "GameCore/MatchView")
        {
            Transform player1Trans = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Player1Pos, null);
            Player.GetMyPlayer().SetPosition(CoordinateSysExt.GetPosition(player1Trans));
            Player.GetMyPlayer().GetModel().transform.forward = player1Trans.forward;
            Transform player2Trans = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Player2Pos, null);
            Player.GetOppPlayer().SetPosition(CoordinateSysExt.GetPosition(player2Trans));
            Player.GetOppPlayer().transform.forward = player2Trans.forward;
        }
        else
        {
            // Any other view resets the model to face 90 degrees around Y.
            modelTransform.transform.localEulerAngles = new Vector3(0, 90, 0);
        }
    }
    public StateMachineManager StateMachine
    {
        get
        {
            if (stateMachine == null)
            {
                stateMachine = GetComponent<StateMachineManager>();
            }
            return stateMachine;
        }
    }
    public void ChangeModel(GameObject newModel, bool needDestroy = false)
    {
        // Sets the inherited colliderDirty flag before the model changes.
        colliderDirty = true;
        Transform modelTransform = GetModel();
        if (needDestroy)
        {
            // DestroyImmediate removes the old model at once, so it is already gone before the new
            // model is tagged.
            GameObject.DestroyImmediate(modelTransform.gameObject);
        }
        newModel.transform.SetParent(transform);
        newModel.tag = Tags.PlayerModel;
        SkinnedMeshRenderer[] sm = newModel.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (var box in sm)
        {
            box.receiveShadows = false;
        }
        // Clearing the cached animator makes the Animator getter look it up again under the new
        // model, and the Idle clip set below relies on that.
        animator = null;
        if (StateMachine != null)
        {
            StateMachine.Initial();
        }
        ResetModel();
        SetAnimationClip(AnimationId.Idle, true, -1f, null, true);
        HideAllColiders();
    }
    public bool Visible
    {
        get
        {
            // With no CheckVisible reference, the player counts as visible.
            if (checkVisible == null)
            {
                return true;
            }
            return checkVisible.Visible;
        }
    }
    public void SetTransparent(float transparent)
    {
        EntityGenerator.Instance.Transparentize(PlayerType== Etype.MyPlayer, transparent);
    }
    public override void ReciveMessage(IMessage message)
    {
        // Base handling runs first, then the state machine if the component exists.
        base.ReciveMessage(message);
        if (StateMachine != null)
        {
            StateMachine.RecevieMessage(message);
        }
    }
}
