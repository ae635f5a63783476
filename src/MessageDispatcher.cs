/*
 * Routes each protobuf message to a fixed list of receivers: the clock, every non-null entity, the
 * singleton managers in turn, and finally the 3D back camera when one exists. DispatchMessage
 * delivers at once on the caller's thread, while DispatchAsyncMessage only enqueues under a lock
 * and UpdateMessageQueue later drains that queue and delivers the batch. Receivers see each
 * message in the order written, with Time first.
 */
using Google.Protobuf;
using PK2;
using System;
using System.Collections.Generic;

public class MessageDispatcher : Singleton<MessageDispatcher>
{
    /// <summary>
    /// Shared between callers of DispatchAsyncMessage and UpdateMessageQueue; every access except
    /// the Count pre-check goes through a lock on this queue.
    /// </summary>
    public Queue<IMessage> messsages = new Queue<IMessage>();

    public MessageDispatcher()
    {
    }

    public void DispatchMessage(IMessage message)
    {
        DispathchMessageInner(message);
    }

    private List<IGameCoreMessage> bufferedRoundBaseMessages = new List<IGameCoreMessage>();

    private List<IGameCoreMessage> bufferedShootBasedMessages = new List<IGameCoreMessage>();

    private void DispathchMessageInner(IMessage message)
    {
        Time.ReciveMessage(message);
        // The second delegate filters entities, so null entries are skipped rather than called.
        EntityManager.Instance.Action(delegate (Entity e)
        {
            e.ReciveMessage(message);
        },
         delegate (Entity e)
         {
             return e != null;
         });
        CameraManager.Instance.ReciveMessage(message);
        DataCenter.Instance.ReciveMessage(message);
        SkillManager.Instance.ReciveMessage(message);
        AdsManager.Instance.ReciveMessage(message);
        EquipManager.Instance.ReciveMessage(message);
        EmailManager.Instance.ReciveMessage(message);
        ViewManager.Instance.DispatchMsg(message);
        Connection.Instance.ReciveMessage(message);
        ChestManager.Instance.ReciveMessage(message);
        SimpleLog.Instance.ReciveMessage(message);
        PveManager.Instance.ReciveMessage(message);
        SpectatorManager.Instance.ReciveMessage(message);
        StoreManager.Instance.ReciveMessage(message);
        ChatManager.Instance.ReciveMessage(message);
        LotteryManager.Instance.ReciveMessage(message);
        PayManager.Instance.ReciveMessage(message);
        GoogleGameLogin.Instance.ReciveMessage(message);
        GamingManager.Instance.ReciveMessage(message);
        GameSceneManager.Instance.ReciveMessage(message);
        if (Back3DCamera.inst != null)
        {
            Back3DCamera.inst.ReciveMessage(message);
        }
    }

    public void UpdateMessageQueue()
    {
        if (messsages.Count <= 0)
        {
            return;
        }
        // Snapshot and clear under the lock, then dispatch outside it, so the lock is not held
        // while receivers run and any message enqueued meanwhile is delivered on the next call.
        IMessage[] array;
        lock (messsages)
        {
            array = messsages.ToArray();
            messsages.Clear();
        }
        for (int i = 0; i < array.Length; i++)
        {
            IMessage message = array[i];
            DispathchMessageInner(message);
        }
    }

    public void DispatchAsyncMessage(IMessage message)
    {
        lock (messsages)
        {
            messsages.Enqueue(message);
        }
    }
}
