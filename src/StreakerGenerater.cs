/*
 * Spawns pooled streaker entities from growth data, with param1 as speed and param2 as count, each
 * running between two points near the keeper position, and ticks them each fixed update. Clear
 * unregisters them, returns them to the pool and drops the list, and stopUpdate keeps
 * OnFixedUpdate idle afterwards. Generate resets that flag, so streakers tick again after the next
 * Generate.
 */
using System;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 快斯发生器
/// </summary>
public class StreakerGenerater : MonoBase,  IObstacle, IFixedUpdate, IGameMessageReceiver
{
    List<Streaker> streakers;
    const string streakerPrefabPath = "GamePlay/Streaker";
    public void Generate(SkillGrowthData para)
    {
        stopUpdate = false;
        float speed = float.Parse(para.param1);
        // int.Parse and float.Parse throw if the params are missing or not numbers.
        int streakerNum = int.Parse(para.param2);
        streakers = new List<Streaker>();
        for (int i = 0; i < streakerNum; i++)
        {
            GameObject go = Singleton<ObjectPool>.Instance.Pop(streakerPrefabPath);
            go.gameObject.SetActive(true);
            go.name = "Streaker" + i;
            Streaker streaker = go.GetComponent<Streaker>();
            // Types are numbered from one, so streaker i gets Streaker(i+1).
            streaker.StreakerType = (Etype)System.Enum.Parse(typeof(Etype), "Streaker" + (i + 1), true);
            EntityManager.Instance.RegisterEntity(streaker);
            streaker.SetAnimationClip(AnimationId.StreakRun, true);
            streakers.Add(streaker);

            var goalPos = Goal.GetGoal().GetKeeperPos().ToUnityVector3();
            // Streaker i runs i+2 units back, from 4+i left to 4-i right, e.g. i 0 goes from 4
            // left to 4 right two units back and i 1 from 5 left to 3 right three units back.
            startPos = goalPos + Vector3.back * (i + 2) + Vector3.left * (4+i);
            endPos = goalPos + Vector3.back * (i + 2) + Vector3.right * (4 - i);
            startPos = startPos.ToMyVector3();
            endPos = endPos.ToMyVector3();
            // The last argument alternates, true for even indices and false for odd.
            streaker.Initail(startPos, endPos, speed, i % 2 == 0);
        }
        Debug.LogError("streak generate frame:"+Singleton<FrameManager>.Instance.FrameId);
    }
    private Vector3 startPos;
    private Vector3 endPos;
    private bool moveToRight;
    public void Clear()
    {
        stopUpdate = true;
        // Clear needs a prior Generate, because the list is null until then and is set to null
        // again at the end.
        for (int i = 0; i < streakers.Count; i++)
        {
            EntityManager.Instance.RemoveEntity(streakers[i]);
            var a = streakers[i];
            Singleton<ObjectPool>.Instance.Push(streakerPrefabPath, a.gameObject);
        }
        streakers.Clear();
        streakers = null;

    }

    public void ReciveMessage(IMessage message)
    {
    }
    bool stopUpdate = false;
    public override void OnFixedUpdate()
    {
        if(stopUpdate)
        {
            return;
        }
        // The null check covers ticks before the first Generate.
        if(streakers!=null)
        {
            foreach (var a in streakers)
            {
                a.OnFixedUpdate();
            }
        }
    }
}
