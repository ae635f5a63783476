/*
 * Spawns a pooled obstacle generator when applied, runs it on each fixed update and forwards
 * messages to it, then clears it and returns it to the pool on revert. Apply builds the pool path
 * from the configured prefab name, gets the IObstacle component and generates it from the owning
 * skill's growth data at the current level. The haveApply flag gates Revert, so a revert before
 * Apply does nothing.
 */
using System;
using UnityEngine;
using Google.Protobuf;
using Pk2Proto;

/// <summary>
/// 建立障碍物
/// </Summary>
public class MAddObstacle : MechanismBase
{
    IObstacle obstacle;

    GameObject obstacleGeneraterObj;

    private string generaterPrefabPath;

    private bool haveApply;
    
    public MAddObstacle() : base()
    {
    }

    public override MechanismBase DeepCopy()
    {
        var obj = base.DeepCopy();
        var instance = obj as MAddObstacle;
        instance.obstacle = null;
        return obj;
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);

        if (obstacle != null)
        {
            obstacle.ReciveMessage(message);
        }
    }

    protected override void Apply()
    {
        base.Apply();

        var BarriePrefabName = GetConig<string>("BarriePrefabName");

        // Any exception during setup is caught and ignored, and haveApply is still set afterward.
        // Revert then cleans up whichever of obstacle and obstacleGeneraterObj was assigned.
        try
        {
            generaterPrefabPath = "SkillPrefabs/Obstacles/" + BarriePrefabName;
            obstacleGeneraterObj = Singleton<ObjectPool>.Instance.Pop(generaterPrefabPath);
            obstacleGeneraterObj.gameObject.SetActive(true);
            obstacleGeneraterObj.name = "ObstacleGenerator";
            obstacle = obstacleGeneraterObj.GetComponent<IObstacle>();
            var growthData = Singleton<SkillManager>.Instance.GetGrowthData(belongedSkill.SkillID, belongedSkill.SkillLevel);
            obstacle.Generate(growthData);
        }
        catch (Exception)
        {
        }
        // Revert here checks haveApply rather than IsOver, so cleanup runs even though the
        // mechanism is left not over.
        IsOver = false;
        haveApply = true;
    }

    public override void Revert()
    {
        if (!haveApply)
            return;

        base.Revert();
        if (obstacle != null)
        {
            obstacle.Clear();
        }
        if (obstacleGeneraterObj != null)
        {
            // The path string used for Pop also serves as the pool key for Push.
            Singleton<ObjectPool>.Instance.Push(generaterPrefabPath, obstacleGeneraterObj);
        }
        obstacle = null;
    }

    public override void OnFixedUpdate()
    {
        base.OnFixedUpdate();
        if (obstacle != null)
        {
            obstacle.OnFixedUpdate();
        }
    }

}
