using System;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;
using System.Linq;

/// <summary>
/// 技能机制群组
/// </summary>
public class MechanismGroup : IGameMessageReceiver,IFixedUpdate
{
    /// <summary>
    /// 技能机制
    /// </summary>
    public List<MechanismBase> mechanisms = new List<MechanismBase>();
    /// <summary>
    /// 加入机制
    /// </summary>
    /// <param name="m"></param>
    public void AddMechanism(MechanismBase m)
    {
        mechanisms.Add(m);
    }
    
    /// <summary>
    /// 移除机制
    /// </summary>
    /// <param name="m"></param>
    public void RemoveMechanism(MechanismBase m)
    {
        mechanisms.Remove(m);
    }

    /// <summary>
    /// 反转整个机制
    /// </summary>
    public void Revert()
    {
        // Mechanisms are reverted last-to-first, undoing them in the reverse of their order.
        for (int i = this.mechanisms.Count - 1; i >= 0; i--)
        {
            mechanisms[i].Revert();
        }
    }

    /// <summary>
    /// 集合中的第一个机制
    /// </summary>
    /// <returns></returns>
    public MechanismBase First()
    {
        return mechanisms.FirstOrDefault();
    }

    /// <summary>
    /// 集合中最后一个机制
    /// </summary>
    /// <returns></returns>
    public MechanismBase Last()
    {
        return mechanisms.LastOrDefault();
    }

    /// <summary>
    /// 机制群组执行完毕
    /// </summary>
    public bool IsOver
    {
        get
        {
            // An empty group counts as over, so later groups in the skill can run.
            if (mechanisms.Count <= 0)
                return true;
            return mechanisms.All(m => m.IsOver);		  
        }
    }

    /// <summary>
    /// 移除机制组合中的所有机制
    /// </summary>
    public void Clear()
    {
        mechanisms.Clear();
    }
    /// <summary>
    /// 接收消息
    /// </summary>
    /// <param name="message"></param>
    public void ReciveMessage(IMessage message)
    {
        foreach (var v in mechanisms)
        {
            v.ReciveMessage(message);
        }
    }

    /// <summary>
    /// 执行每一帧
    /// </summary>
    public void OnFixedUpdate()
    {
        foreach (var v in mechanisms)
        {
            v.OnFixedUpdate();
        }
    }
}
