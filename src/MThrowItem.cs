/*
 * Spawns one or more pooled throw items when triggered, places them at a launch dummy and sends
 * them toward a target dummy over a configured flight time, then steers them each fixed tick.
 * Config names are lowercased and, for an opponent's skill, mirrored between myplayer and
 * oppplayer before they drive the dummy lookups, the Etype of each item and the prefab path. Items
 * are registered with EntityManager and kept in throwItems so Revert can unregister them, pool
 * them and reset them. While flying, some item types re-aim at the target dummy's current position
 * depending on whether myPlayer shoots or keeps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pk2Proto;
using UnityEngine;


/// <summary>
/// M发射道具
/// </summary>
public class MThrowItem : MechanismBase
{
    /// <summary>
    /// 道具所在目录
    /// </summary>
    private string throwItemBaseDir = "SkillPrefabs/ThrowItems/";

    /// <summary>
    /// Items spawned by Apply and later emptied by Revert.
    /// </summary>
    private List<ThrowItem> throwItems = new List<ThrowItem>();
    /// <summary>
    /// Pool key used by Pop in Apply and by Push in Revert, so both sides use the same path.
    /// </summary>
    private string prefabPath;
    /// <summary>
    /// 从哪个节点发射物体
    /// </summary>
    private Transform _targetTrans;

    public MThrowItem()
    {
    }
    public override MechanismBase DeepCopy()
    {
        var m = base.DeepCopy();
        var m1 = m as MThrowItem;
        // MemberwiseClone would leave the copy sharing this list, so both mechanisms would add to
        // and clear the same items.
        m1.throwItems = new List<ThrowItem>();
        return m;
    }
    protected override void Apply()
    {
        base.Apply();

        //发射物 
        string name = GetConig<string>("throwItemName");
        //目标
        string target = GetConig<string>("throwTarget");
        //发射点
        string initalPos = GetConig<string>("throwInitalPos");
        //半径
        string itemRadius = GetConig<string>("ItemRadius");
        //数量

        string numStr = GetConig<string>("ThrowItemNum");

        int num;
        // A missing or non-numeric count falls back to a single item.
        if (!int.TryParse(numStr, out num))
            num = 1;


        // Mirroring happens before any name is used, e.g. for an opponent's skill 'MyPlayer.X'
        // becomes 'oppplayer.x'.
        name = FixSkillPrefix(name);
        target = FixSkillPrefix(target);
        initalPos = FixSkillPrefix(initalPos);

        Vector3 startVec = Vector3.zero;
        // For 'goalrandom' no target dummy is looked up and startVec stays Vector3.zero.
        if (!target.ToLower().Equals("goalrandom"))
        {
            _targetTrans = Singleton<Dummys>.Instance.GetDummyByStr(target);
            startVec = _targetTrans.GetPosition();

        }


        Vector3 initalVec = Singleton<Dummys>.Instance.GetDummyByStr(initalPos).GetPosition();

        float time = GetConig<float>("throwItemFlyTime");

        prefabPath = Path.Combine(throwItemBaseDir, name);



        for (int i = 0; i < num; i++)
        {
            var go = Singleton<ObjectPool>.Instance.Pop(prefabPath);
            go.gameObject.SetActive(true);
            go.name = name;
            ThrowItem item = go.GetComponent<ThrowItem>();
            // One item uses the name itself as its Etype, while several use numbered names, e.g.
            // name 'item' with num 3 parses item1, item2 and item3, ignoring case.
            if (num == 1)
            item.EntityType = (Etype)Enum.Parse(typeof(Etype), name, true);
            else
            item.EntityType = (Etype)Enum.Parse(typeof(Etype), name + (i + 1), true);


            // float.Parse throws if ItemRadius is missing or not a number.
            item.Radius = float.Parse(itemRadius);
            item.SetPosition(initalVec);

            EntityManager.Instance.RegisterEntity(item);

            //发射给自己还是对方，发射给自己则反射物为MyplayerTomato 否则 OppplayerTomato,target
            string[] targetArr = target.Split('.');
            Etype owner = Etype.None;
            // The owner comes from the text before the first dot of the mirrored target, e.g.
            // 'oppplayer.x' gives OppPlayer, and any other prefix leaves Etype.None.
            if (targetArr.Length > 0)
            {
                string ownerStr = targetArr[0];
                switch (ownerStr.ToLower())
                {
                    case "myplayer":
                        {
                            owner = Etype.MyPlayer;
                        }
                        break;

                    case "oppplayer":
                        {
                            owner = Etype.OppPlayer;
                        }
                        break;
                }
            }


            item.Setup(startVec, time, owner, belongedSkill);
            throwItems.Add(item);
        }

    }

    /// <summary>
    /// Each item is unregistered, returned to the pool under prefabPath and reset, then the list is
    /// emptied.
    /// </summary>
    public override void Revert()
    {
        if (!this.IsOver) return;
        base.Revert();

        if (throwItems == null) return;

        for (int i = 0; i < throwItems.Count; i++)
        {
            ThrowItem item = throwItems[i];
            EntityManager.Instance.RemoveEntity(item);
            Singleton<ObjectPool>.Instance.Push(prefabPath, item.gameObject);
            item.Reset();
        }
        throwItems.Clear();
    }

    /// <summary>
    /// 每帧运行
    /// </summary>
    public override void OnFixedUpdate()
    {
        // Each item is re-aimed before its own OnFixedUpdate, so it moves along the refreshed
        // curve in the same tick.
        foreach (var item in throwItems)
        {
            if (item != null)
            {
                //如果抛给自己则道具不停的更新飞行曲线为射门者位置
                RecalcFlyingCurve(item);
                item.OnFixedUpdate();
            }
        }
    }

    //如果抛给自己则道具不停的更新飞行曲线为射门者位置
    private void RecalcFlyingCurve(ThrowItem throwItem)
    {
        // Without a target dummy there is no position to follow.
        if (_targetTrans == null) return;
        var shoot = Player.GetShooter();
        var keeper = Player.GetKeeper();


        // Re-aims only when myPlayer is the shooter and the item is MyplayerTomato, Hammer or
        // Chain, or myPlayer is the keeper and the item is OppplayerTomato, Hammer or Chain.
        if ((shoot == myPlayer && (throwItem.EntityType == Etype.MyplayerTomato || throwItem.EntityType == Etype.Hammer || throwItem.EntityType == Etype.Chain))
            || (keeper == myPlayer && (throwItem.EntityType == Etype.OppplayerTomato || throwItem.EntityType == Etype.Hammer || throwItem.EntityType == Etype.Chain)))
        {
            var target = _targetTrans.GetPosition();
            // Compares squared distance with Radius/10, e.g. radius 0.5 keeps the old curve until
            // the target has moved about 0.22 units from the item's current target.
            if ((target - (throwItem.target)).sqrMagnitude < throwItem.Radius / 10)
                return;
            throwItem.RefreshCurve(target);
        }
    }
}
