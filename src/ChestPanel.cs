/*
 * Panel of chest widgets driven by ChestManager: Intial asks the manager for the chest record
 * until it is loaded, SetParams registers the panel with the manager, and tick and state callbacks
 * are forwarded to every chest once the widgets are initialized. OnLeave unregisters the panel and
 * clears the flag.
 */
using Google.Protobuf;
using Pk2Proto;
using System.Collections.Generic;

public class ChestPanel : ViewComponetBase
{

    public List<VC_BaseChest> chests;

    public override void Intial(params object[] paras)
    {
        if (!ChestManager.Inited)
            ChestManager.Instance.RequestChestRecord();

    }

    public void SetParams()
    {
        ChestManager.Instance.chestPanel = this;
        if (ChestManager.Inited)
        {
            Init();

        }
    }

    public void Init()
    {
        inited = true;
        for (int i = 0; i < chests.Count; i++)
        {
            chests[i].Init();
        }
    }

    /// <summary>
    /// An uninitialized panel initializes its chests on the first tick and then forwards it, so
    /// both branches deliver the tick.
    /// </summary>
    public void OnSecondTick(long now)
    {
        if (inited)
        {
            for (int i = 0; i < chests.Count; i++)
            {
                chests[i].onSecondTick(now);
            }

        }
        else
        {
            Init();
            for (int i = 0; i < chests.Count; i++)
            {
                chests[i].onSecondTick(now);
            }
        }
    }

    public override void OnLeave()
    {
        inited = false;
        ChestManager.Instance.chestPanel = null;
    }

    /// <summary>
    /// State updates arriving before Init are dropped, unlike ticks.
    /// </summary>
    public void onStateUpdate(uint id, long now)
    {
        if (inited)
        {

            for (int i = 0; i < chests.Count; i++)
            {
                chests[i].onStateUpdate(id, now);
            }
        }
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        OPCODE_GAME op = message.OpCode();
        switch (op)
        {
            case OPCODE_GAME.MsgChestInited:
                Intial();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Static, so this flag is shared by all ChestPanel instances rather than held per panel.
    /// </summary>
    private static bool inited = false;
}
