/*
 * Poses a player model so its collider shapes can be read for a given animation frame. A caller
 * passes an animation id, a normalized time, a position and a rotation. The model is moved and
 * turned, and every "col_" child collider is scaled from a KeeperColliderSize config value. The
 * animator is then sampled at that time, and the shapes are read either as 2D polygons through the
 * inherited CollideCollider or as oriented boxes. Awake must run before either getter, because it
 * fetches the Animator they play. The box path also relies on keeperColliders holding one entry
 * per BoxColliders item, which the BoxColliders getter builds.
 */
using System.Collections.Generic;
using UnityEngine;



public class PlayerColliderHelper : QuadColliderEntity
{

    public List<Collider> _colliders;
    public List<BoxCollider> _boxcolliders = new List<BoxCollider>();

    /// <summary>
    /// Fills the list on demand when it is null or empty, from children whose lowercased name
    /// starts with "col_". Each child adds its BoxCollider, and a child without one adds null.
    /// </summary>
    public List<Collider> Colliders
    {
        get
        {
            if(_colliders == null || _colliders.Count == 0)
            {
                _colliders = new List<Collider>(8);
                List<Transform> childs = this.transform.GetChilds(child => child.name.ToLower().StartsWith("col_"));
                childs.ForEach(c=>{
                    var box = c.gameObject.GetComponent<BoxCollider>();
                    _colliders.Add(box);
                });
            }
            return _colliders;
        }
    }

    /// <summary>
    /// On first use it fills _boxcolliders and rebuilds keeperColliders with one zeroed Box per
    /// collider, so index i in both lists refers to the same child.
    /// </summary>
    public List<BoxCollider> BoxColliders
    {
        get
        {
            if (_boxcolliders== null || _boxcolliders.Count == 0)
            {
                List<Transform> childs = this.transform.GetChilds(child => child.name.ToLower().StartsWith("col_"));
                childs.ForEach(c => {
                    var box = c.gameObject.GetComponent<BoxCollider>();
                    _boxcolliders.Add(box);
                });
                this.keeperColliders.Clear();
                foreach(BoxCollider c in _boxcolliders){
                    Box back = new Box();
                    back.Extends = Vector3.zero;
                    back.Center = Vector3.zero;
                    back.Rotation = Quaternion.identity;
                    keeperColliders.Add(back);
                }
            }
            return _boxcolliders;
        }
    }
    
    /// <summary>
    /// Entry i holds the world-space box of BoxColliders[i]. The entries are overwritten in place
    /// on every GetBoxPlayerColliders call.
    /// </summary>
    public List<Box> keeperColliders = new List<Box>();
    
    private Box temp1;

    private Animator playerAnimator;

    /// <summary>
    /// Points at the most recently awakened instance.
    /// </summary>
    public static PlayerColliderHelper Instacne;


    public override void Awake()
    {
        base.Awake();
        playerAnimator = this.GetComponentInChildren<Animator>();
        // Turning off animation events lets Play and Update(0) sample poses without running event
        // handlers.
        playerAnimator.fireEvents = false;   
        Instacne = this;
    }


    public override Pk2Proto.Etype GetEntityType()
    {
        return Pk2Proto.Etype.ColliderModel;
    }

    public List<Polygon2D> GetPlayerColliders(AnimationId animationId,float norTime, Vector3 playerPos, Quaternion playerRotation)
    {
        var aniName = AnimationIdToName(animationId);

        //position
        this.SetPosition(playerPos);

        var temp = playerRotation.eulerAngles;
        // Pitch and yaw are kept and roll is forced to 90 degrees. For example, Euler (10, 45, 0)
        // becomes (10, 45, 90).
        playerRotation = Quaternion.Euler(temp.x,temp.y,90);

        //rotation
        this.SetRotation(playerRotation);

        //服务端主射玩家碰撞体和被射玩家碰撞体单独计算。
        bool myKeeper = Player.GetMyPlayer().IsKeeper;
        // If the local player is the keeper, its own KeeperColliderSize is used, otherwise the
        // opponent's. Every collider gets that uniform scale; a value of 1.2 gives (1.2, 1.2,
        // 1.2).
        if(myKeeper)
        {
            float bodySize = Player.GetMyPlayer().GetConfig<float>("KeeperColliderSize");
            for (int i = 0; i < this.Colliders.Count; i++)
            {
                this.Colliders[i].transform.localScale = Vector3.one * bodySize;
            }
        }
        else
        {
            float bodySize = Player.GetOppPlayer().GetConfig<float>("KeeperColliderSize");
            for (int i = 0; i < this.Colliders.Count; i++)
            {
                this.Colliders[i].transform.localScale = Vector3.one * bodySize;
            }
        }
        

        this.CurrentAniName = aniName;
        playerAnimator.Play(aniName, 0, norTime);
        // Update(0) applies the sampled pose at once, so the child transforms reflect this frame
        // before the colliders are read.
        playerAnimator.Update(0);

        CollideCollider();

        // Returns the shared polygon list, which the next call refills.
        return polygon2dColliders;
    }

    /// <summary>
    /// Uses the same posing and scaling steps as GetPlayerColliders, but returns each box collider
    /// as a center, half extents and a rotation in world space.
    /// </summary>
    public List<Box> GetBoxPlayerColliders(AnimationId animationId, float norTime, Vector3 playerPos, Quaternion playerRotation)
    {
        var aniName = AnimationIdToName(animationId);

        //position
        this.SetPosition(playerPos);

        var temp = playerRotation.eulerAngles;
        playerRotation = Quaternion.Euler(temp.x, temp.y, 90);

        //rotation
        this.SetRotation(playerRotation);

        //服务端主射玩家碰撞体和被射玩家碰撞体单独计算。
        bool myKeeper = Player.GetMyPlayer().IsKeeper;
        if (myKeeper)
        {
            float bodySize = Player.GetMyPlayer().GetConfig<float>("KeeperColliderSize");
            for (int i = 0; i < this.Colliders.Count; i++)
            {
                this.Colliders[i].transform.localScale = Vector3.one * bodySize;
            }
        }
        else
        {
            float bodySize = Player.GetOppPlayer().GetConfig<float>("KeeperColliderSize");
            for (int i = 0; i < this.Colliders.Count; i++)
            {
                this.Colliders[i].transform.localScale = Vector3.one * bodySize;
            }
        }


        this.CurrentAniName = aniName;
        playerAnimator.Play(aniName, 0, norTime);
        playerAnimator.Update(0);

        //updeate box collider
        for (int i = 0; i < this.BoxColliders.Count; i++)
        {
            // BoxCollider.size is the full size, so halving it gives half extents. The world scale,
            // including the scale set above, is applied here.
            keeperColliders[i].Extends = Vector3.Scale(this.BoxColliders[i].size * 0.5f, this.BoxColliders[i].transform.lossyScale);
            // Center and Rotation are the child transform's world position and rotation, taken
            // after the animator update.
            keeperColliders[i].Center = this.BoxColliders[i].transform.position;
            keeperColliders[i].Rotation = this.BoxColliders[i].transform.rotation;
            keeperColliders[i].Name = this.BoxColliders[i].transform.name;
        }

        // The list itself is new, so a caller adding or removing entries does not change
        // keeperColliders.
        List<Box> back = new  List<Box>();
        back.AddRange(keeperColliders);
        return back;
    }

    

    /// <summary>
    /// Moves the model back to the origin and clears the current animation name.
    /// </summary>
    public void Reset()
    {
        this.SetPosition(Vector3.zero);
        this.SetRotateSpeed(Quaternion.identity);
        this.CurrentAniName = string.Empty;
    }
}
