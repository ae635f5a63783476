/*
 * Controls the goal entity. It finds the net, net back, cloth and keeper dummies on first use and
 * caches them, and derives the net's width, height and edge points from renderer bounds. It also
 * exposes a collision box, transparency setters and random points on the frame. Scale changes go
 * through the Scale setter, which restarts the net cloths and rescales the reward area.
 * ReciveMessage drives these changes when shooting or keeping starts, when the goal net model is
 * resized, or on disconnect, and clears the cached sizes so they are recomputed.
 */
using UnityEngine;
using Pk2Proto;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using System;
using Google.Protobuf;

public class Goal : Entity {
    /// <summary>
    /// -1 marks width and height as not yet computed; the computed values come from Abs and so are
    /// never negative.
    /// </summary>
    private float width = -1;
    private float height = -1;
    private int proId = -1;
    public enum GoalAniID {
        Goal,
        Normal
    }

    private Animator goalAnimator;
    public Animator GoalAnimator {
        get {
            if (goalAnimator == null) {
                var goal = Dummys.Instance.GetDummyTransform(Dummys.DummyType.DummyGoalNet);
                goalAnimator = goal.GetComponent<Animator>();
            }
            return goalAnimator;
        }
    }

    private Transform dummyGoalNet;
    private Transform DummyGoalNet {
        get {
            if (dummyGoalNet == null)
            {
                dummyGoalNet = Dummys.Instance.GetDummyTransform(Dummys.DummyType.DummyGoalNet);
            }
            return dummyGoalNet;
        }
    }

	public void SetGoalNetParentScale(Vector3 scale){
		transform.parent.localScale = scale;
	}

    private List<Cloth> netCloths;
    private List<Cloth> NetCloths {
        get {
            if(netCloths == null) {
                netCloths = DummyGoalNet.GetComponentsInChildren<Cloth>(true).ToList();
            }
            return netCloths;
        }
    }
    /// <summary>
    /// Setting the scale also restarts the net cloths and rescales the reward area, so any write
    /// has that effect, even assigning the current value.
    /// </summary>
    public override Vector3 Scale {
        get {
            return transform.localScale;
        }
        set {
            transform.localScale = value;
            RefreshNetCloth();
        }
    }

    private Transform rewardArea;

    /// <summary>
    /// Turns every Cloth off in one pass and back on in a second, so all are off before any is
    /// re-enabled. It then copies Scale onto each direct child of DummyGoalAwardRegion, which is
    /// looked up once and cached.
    /// </summary>
    void RefreshNetCloth () {
        NetCloths.ForEach(c => {
            c.enabled = false;
        });
        NetCloths.ForEach(c => {
            c.enabled = true;
        });
        if (rewardArea == null)
        {
            rewardArea = transform.FindChildRecursive("DummyGoalAwardRegion");
        }
        foreach (Transform t in rewardArea)
        {
            t.localScale = Scale;
        }
    }

    public override Etype GetEntityType() {
        return Etype.Goal;
    }

    public static Goal GetGoal() {
        return (Goal)EntityManager.Instance.GetEntity(Etype.Goal);
    }

    public Vector3 GetTowardDir() {
        return new Vector3(-1, 0, 0 );
    }

    private Transform net;
    public Transform Net {
        get {
            if(net == null)
                net = Dummys.Instance.GetDummyTransform(Dummys.DummyType.DummyNet);
            return net;
        }
    }

    public float Width
    {
        get
        {
            if (width == -1)
            {
                // Twice the absolute y of MaxEdge: a MaxEdge y of 1.5 gives a width of 3.
                width = Mathf.Abs(MaxEdge.y) * 2;
            }
            return width;
        }
    }

    public float Height
    {
        get
        {
            if (height == -1)
            {
                height = Mathf.Abs(MaxEdge.z);
            }
            return height;
        }
    }

    private Vector3? maxEdge;
    public Vector3 MaxEdge {
        get {
            if(maxEdge == null) {
                var v3 = Net.GetComponent<Renderer>().bounds.max;
                // The x component is negated before conversion, so a bounds max x of 2 becomes -2;
                // MinEdge does the same with bounds min.
                v3 = new Vector3(-v3.x, v3.y, v3.z);
                maxEdge = v3.ToMyVector3();
            }
            return maxEdge.Value;
        }
    }

    private Transform goalBounds;
    private Box box;
    /// <summary>
    /// Extents and rotation are read only when the box is first built, so later changes to
    /// GoalBounds' size or rotation are not reflected; only Center is refreshed on every call.
    /// </summary>
    public Box GetCollideBox() {
        if(goalBounds == null) {
            goalBounds = transform.Find("GoalBounds");
        }
        if(box == null) {
            box = new Box();
            box.Extends = goalBounds.GetComponent<Renderer>().bounds.extents;
			box.Rotation = goalBounds.transform.rotation;
        }
		box.Center =  goalBounds.transform.position;

        return box;
    }

    private Vector3? minEdge;
    public Vector3 MinEdge {
        get {
            if(minEdge == null) {
                var v3 = Net.GetComponent<Renderer>().bounds.min;
                v3 = new Vector3(-v3.x, v3.y, v3.z);
                minEdge = v3.ToMyVector3();
            }
            return minEdge.Value;
        }
    }

    public Vector3 GetKeeperPos() {
		Transform dummyGk = Dummys.Instance.GetDummyTransform (Dummys.DummyType.DummyGK);
		return dummyGk.GetPosition();
    }

    /// <summary>
    /// Keeps each renderer's colour and replaces only its alpha, skipping materials without a
    /// _Color property.
    /// </summary>
    public void SetTransparent(float transparent) {
        var renders = Net.GetComponentsInChildren<Renderer>(true).ToList();
        foreach (var r in renders)
        {
            if (r.material.HasProperty("_Color"))
            {
                var col = r.material.color;
                r.material.color = new Color(col.r, col.g, col.b, transparent);
            }
        }
    }

    private float preTrans;
    public void SetBackTransparent(float transparent) {
        // Skips values within 0.01 of the last one applied. preTrans starts at 0, so a first call
        // with 0.005 does nothing. Otherwise it writes white with the requested alpha to
        // _TintColor.
        if (Math.Abs(preTrans - transparent) < 0.01f) {
            return;
        }
        preTrans = transparent;
        var mat = NetBack.gameObject.GetComponent<Renderer>().material;
        if(proId == -1) {
            proId = Shader.PropertyToID("_TintColor");
        }
        Color col = Color.white;
        col.a = transparent;
        mat.SetColor(proId, col);
        
    }

    Transform netBack;
    public Transform NetBack {
        get {
            if(netBack == null) {
                netBack = Net.transform.parent.Find("mesh_net_back");
            }
            return netBack;
        }
    }
    public void SetAnimationClip(GoalAniID aniID) {
        //播个假的动画来触发cloth组件的重新生成
        const int LAYER_INDEX = -1;
        // Layer -1 plays the first state with this name in any layer, and normalized time 0
        // restarts it; the state names are the enum names Goal and Normal.
        GoalAnimator.Play(aniID.ToString(), LAYER_INDEX, 0);
    }
    public enum RandPosType {
        EASY_BALL,
        SHOES,
        NORMAL_BALL
    }

    public Vector3 GetRandPosOnPole()
    {
        Vector3 vMin = MinEdge;
        Vector3 vMax = new Vector3(vMin.x, MaxEdge.y, MaxEdge.z);
        var yMax = vMax.y;
        var yMin = vMin.y;
        var zMax = vMax.z;
        var zMin = vMin.z;

        // The integer Range excludes its upper bound, so each of the three edges is picked with
        // equal chance.
        var randDir = UnityEngine.Random.Range(1, 4);//[1, 3]
        if (randDir == 1) //top
        {
            // All points share MinEdge's x. With yMin -3, yMax 3 and a random 0.5, y is 0 at the
            // top z. The left and right edges pin y to the max or min and pick z instead.
            float yRand = yMin + (yMax - yMin) * UnityEngine.Random.Range(0f, 1f);
            return new Vector3(vMax.x, yRand, vMax.z);
        }
        else if(randDir == 2){//left
            float zRand = zMin + (zMax - zMin) * UnityEngine.Random.Range(0f, 1f);
            return new Vector3(vMax.x, vMax.y, zRand);
        }
        else {//right
            var z = zMin + (zMax - zMin) * UnityEngine.Random.Range(0f, 1f);
            return new Vector3(vMax.x, vMin.y, z);
        }
    }

    public void ShowNetBack() {
        NetBack.gameObject.SetActive(true);
    }

    public void HideNetBack()
    {
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            // Assigning Scale already refreshes the cloths, but the dummy net's scale is set
            // afterwards, so RefreshNetCloth runs again to restart them at the new size.
            case OPCODE_GAME.OpStartShooting:
                NetBack.gameObject.SetActive(true);
                Scale = Vector3.one;
                DummyGoalNet.localScale = this.transform.lossyScale;
                RefreshNetCloth();
                break;
            case OPCODE_GAME.OpStartGoalkeeping:
                Scale = Vector3.one;
                DummyGoalNet.localScale = this.transform.lossyScale;
                RefreshNetCloth();
                break;
            case OPCODE_GAME.MsgPlayRoundAnimation:
                NetBack.gameObject.SetActive(true);
                break;
            case OPCODE_GAME.MsgHaveModelPropetyChanged:
                var iMsg = message as ClientInnerMsg;
                var name = iMsg.Get<string>("name");
                if (name.Equals("dummygoalnet"))
                {
                    var from = iMsg.Get<Vector3>("preScale");
                    var to = iMsg.Get<Vector3>("nowScale");

                    // The goal takes the new scale at once, and the cached sizes and edges are
                    // cleared so the next read recomputes them from the renderer bounds.
                    Scale = to;
                    width = -1;
                    height = -1;
                    minEdge = null;
                    maxEdge = null;

					var towards = to;

                    // The visible net restarts from the previous scale and tweens to the new one
                    // over 0.2 seconds. On completion, reassigning Scale to itself reruns the
                    // setter so the cloths restart at the final size.
                    DummyGoalNet.localScale = from;
                    DummyGoalNet.DOScale(towards, 0.2f).onComplete = () => {
                        Scale = Scale;
						var rewardArea = this.transform.FindChildRecursive("DummyGoalAwardRegion");
						foreach (Transform t in rewardArea)
						{
							t.localScale = Scale;
						}
                    };
                }
                break;
            case OPCODE_GAME.MsgDisconnected:
                Scale = Vector3.one;
                RefreshNetCloth();
                break;
            default:
                break;
        }
    }

    public float GetPlaneX() {
        return MinEdge.x;
    }
}
