/*
 * Runs a local message hub so the local client can play against a robot VirtualClient. Server-side
 * messages are translated for the opponent: a start to shoot becomes a start to keep, a win
 * becomes a loss, and so on. Messages for the opponent are delivered at once. Messages for the
 * local client wait in m_MyMsgs until OnFixedUpdate hands them to NetClient, after which the
 * opponent is ticked.
 */
using Google.Protobuf;
using Pk2Proto;
using System.Collections.Generic;
using System.Linq;

public class RobotServerAgent : Singleton<RobotServerAgent>,IServer
{
    public RobotServerAgent()
    {
        this.m_Opponent = new VirtualClient(this);
    }

    public VirtualClient GetVirtualOppClient()
    {
        return this.m_Opponent;
    }

    /// <summary>
    /// First every message waiting for the local client is delivered, then any left for the
    /// opponent, and last the opponent's update runs.
    /// </summary>
    public void OnFixedUpdate()
    {
        while (this.m_MyMsgs.Any())
        {
            NetClient.Instance.DidReceiveMessage(this.m_MyMsgs.Dequeue());
        }
        while (this.m_OppMsgs.Any())
        {
            this.m_Opponent.ReciveMessage(this.m_OppMsgs.Dequeue());
        }
        this.m_Opponent.OnUpdate();
    }

    /// <summary>
    /// Mirrors each server event into the opponent's role. When the local side starts shooting, the
    /// message's robot data, or null, becomes the opponent's keeper reference and the opponent is
    /// sent StartKeepingMsg. Codes not listed are ignored, and every code returns false.
    /// </summary>
    public bool ReceiveServerMsg(IMessage message)
    {
        OPCODE_GAME code = message.OpCode();

        switch(code)
        {
            case OPCODE_GAME.OpStartShooting:
                {
                    var startShootingMsg = message as StartShootingMsg;
                    if(startShootingMsg.HaveRobotData)
                        this.m_Opponent.currentRefKeeperData = startShootingMsg.OppRobotData;
                    else
                        this.m_Opponent.currentRefKeeperData = null;
                    
                    var keepingMsg = new StartKeepingMsg();

                    SendOppMsg(keepingMsg);
                    break;
                }
              

            case OPCODE_GAME.OpStartGoalkeeping:
                {
                    var startKeepingMsg = message as StartKeepingMsg;
                    if(startKeepingMsg.HaveRobotData)
                        this.m_Opponent.currentRefShootData = startKeepingMsg.OppRobotData;
                    else
                        this.m_Opponent.currentRefShootData = null;

                    var shootingMsg = new StartShootingMsg();

                    SendOppMsg(shootingMsg);
                    break;
                }
             

            // These events apply to both sides, so the same message object is forwarded unchanged.
            case OPCODE_GAME.OpRoundFinished:
            case OPCODE_GAME.MsgBallShooted:
                SendOppMsg(message);
                break;

            // The outcome is inverted for the opponent: a local win is sent to it as a loss.
            case OPCODE_GAME.OpYouWin:
                {
                    var loseMsg = new YouLoseMsg();
                    SendOppMsg(loseMsg);
                    break;
                }
             

            case OPCODE_GAME.OpYouLost:
                {
                    var winMsg = new YouWinMsg();
                    SendOppMsg(winMsg);
                    break;
                }
            

            case OPCODE_GAME.OpStartGame:
            case OPCODE_GAME.MsgGotoFightView:
                SendOppMsg(message);
                break;
        }

        return false;
    }

    /// <summary>
    /// Local shooting, keeping and item commands go to the opponent at once, and every other code
    /// is dropped. The method always returns false.
    /// </summary>
    public bool ReceiveMyMsg(IMessage msg)
    {
        OPCODE_GAME code = msg.OpCode();
        switch(code)
        {
            case OPCODE_GAME.OpSyncShootingCmd:
            case OPCODE_GAME.OpSyncShootingCmdBack:
            case OPCODE_GAME.OpSyncGkeepingCmd:
            case OPCODE_GAME.OpUseItem:
                this.m_OppMsgs.Enqueue(msg);
                this.m_Opponent.ReciveMessage(m_OppMsgs.Dequeue());
                break;
        }

        return false;
    }

    /// <summary>
    /// The opponent's commands and results are queued and reach the local client only on the next
    /// OnFixedUpdate. Codes not listed are dropped.
    /// </summary>
    public void ReceiveOppMsg(IMessage msg)
    {
        OPCODE_GAME code = msg.OpCode();
        switch(code)
        {
            case OPCODE_GAME.OpSyncShootingCmd:
            case OPCODE_GAME.OpSyncShootingCmdBack:
            case OPCODE_GAME.OpSyncGkeepingCmd:
            case OPCODE_GAME.OpRoundFinished:
            case OPCODE_GAME.OpYouWin:
            case OPCODE_GAME.OpYouLost:
            case OPCODE_GAME.OpUseItem:
            case OPCODE_GAME.OpUseSkill:
            case OPCODE_GAME.OpSyncMovingCmd:
            case OPCODE_GAME.OpSendemoji:
                this.m_MyMsgs.Enqueue(msg);
                break;
        }
    }


    //return msg from robot.
    private void SendMyMsg(IMessage msg)
    {
        // Uses the same queue that ReceiveOppMsg fills, drained in OnFixedUpdate.
        this.m_MyMsgs.Enqueue(msg);
    }

    //back msg robot want to send to server.
    private void SendOppMsg(IMessage msg)
    {
        // The oldest queued message goes to the opponent before this call returns.
        this.m_OppMsgs.Enqueue(msg);
        this.m_Opponent.ReciveMessage(m_OppMsgs.Dequeue());
    }

    //机器人
    private VirtualClient m_Opponent; 
    //机器人发给单机的消息
    private Queue<IMessage> m_MyMsgs = new Queue<IMessage>();

    //单机发给机器人消息
    private Queue<IMessage> m_OppMsgs = new Queue<IMessage>();
}
