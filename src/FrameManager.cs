/*
 * Runs the game on a lockstep clock: OnFixUpdate turns the speed factor into a whole number of
 * logic frames, and each frame dispatches the queued messages stamped with the current FrameId,
 * then ticks the game systems in a fixed order. ReceiveMessage is the entry point for network and
 * local messages. It queues each core message in coreMessages and keeps a deep copy in
 * BufferRoundMsg as the round's record. When a queued message is stamped with a frame that has
 * already passed, RevertWorld resets the players and ball, rebuilds the queue from the record and
 * replays from frame 0 up to the shoot command's frame. Reset clears this state between rounds,
 * and the record can be dumped to or reloaded from a file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.IO;
using PK2;
using Pk2Proto;
using Google.Protobuf;
using Facebook.Unity;

/// <summary>
/// the frame manager manages all the messages sent by two players during each frame of the game 
/// under event   driven model, all events ordered by the frameId are saved in a queue;
/// the set of events are saved according to the frameId.
/// I luckly find out that Unity has already implement these logic
/// So I reimplement this thing and do not use the Unity logic(frame rate decoupling) because I'm afraid the logic will not be deterministic in two player
/// im not sure about that,since I dont know much about the detail of Unity's frame rate.
/// The clock is sometimes error.
/// ：https://docs.unity3d.com/ScriptReference/Application-targetFrameRate.html
/// </summary>
public class FrameManager : Singleton<FrameManager>
{
    const float frameSpeedMinValue = 0.75f;

    #region private fields
    /// <summary>
    /// Messages still waiting to be dispatched; entries leave this list when their frame runs or
    /// when RevertWorld rebuilds it.
    /// </summary>
    List<IGameCoreMessage> coreMessages = new List<IGameCoreMessage>();
    /// <summary>
    /// The round's record of every accepted core message, stored as deep copies so dispatching and
    /// replays never change it; RevertWorld rebuilds coreMessages from it.
    /// </summary>
    List<IGameCoreMessage> BufferRoundMsg = new List<IGameCoreMessage>();
    float frameLength = -1f;
    float frameSpeed = 1f;
    float frameSpeedDampFactor = 0.8f;
    float minFrameSpeedDampFactor = 0.5f;
    /// <summary>
    /// Holds the finished round's record so ReplayPreRoundResult can play it again after Reset has
    /// cleared BufferRoundMsg.
    /// </summary>
    List<IGameCoreMessage> preRoundBuffer = new List<IGameCoreMessage>();
    /// <summary>
    /// Time of the last ping in milliseconds, measured from the same fixed origin as in the pong
    /// handler; -1 means no ping is pending.
    /// </summary>
    double pingTime = -1; 
    /// <summary>
    /// While true, a late message can force a replay; it is cleared once the goal result is final,
    /// so later late messages are left waiting instead.
    /// </summary>
    bool needTrueSync = true;
    #endregion


    #region public fields
    public uint FrameId { get; set; }
    uint frameRate = 0;
    public uint FrameRate
    {
        get
        {
            if (frameRate == 0)
            {
                // Computed once and cached, e.g. a FrameLength of 0.02 gives 50; a result of 0 is
                // recomputed on the next read.
                frameRate = (uint)(1 / FrameLength);
            }
            return frameRate;
        }
    }

    public float FrameSpeed
    {
        get { return frameSpeed; }
        set
        {
            // NaN falls back to normal speed and negative values clamp to 0, which stops frames
            // from running.
            if (float.IsNaN(value))
            {
                value = 1;
            }
            frameSpeed = value < 0 ? 0 : value;
        }
    }

    public float FrameLength
    {
        get
        {
            return PK2.Application.Instance.FrameLength;
        }
    }
    #endregion 

    public FrameManager()
    {

    }

    public uint GetFrameTime()
    {
        // The product is truncated by the cast, e.g. FrameId 100 at a FrameLength of 0.02 gives 2
        // seconds scaled by Constants.SecondToMs.
        return (uint)(FrameId * FrameLength * Constants.SecondToMs);
    }

    float currentFrame = 0;
    /// <summary>
    /// Keeps the fractional remainder between calls so fractional speeds still average out. At
    /// speed 0.6: 0.6 rounds to 1 frame and leaves -0.4; the next call gives 0.2, which runs 0
    /// frames; the one after gives 0.8, which runs 1 frame.
    /// </summary>
    public void OnFixUpdate()
    {
        currentFrame += FrameSpeed;
        int executeTime = Mathf.RoundToInt(currentFrame);
        for (int i = 0; i < executeTime; i++)
        {
            UpdateOnce();
            // The first frame relies on the normal network tick, so NetClient is only ticked again
            // for the extra frames run at speeds above 1.
            if(i != 0)
            {
                NetClient.Instance.OnFixedUpdate();
            }
        }
        currentFrame = currentFrame - executeTime;
    }
    
    /// <summary>
    /// True while RevertWorld is replaying frames synchronously.
    /// </summary>
    public bool IsRewind { get; set; }

    /// <summary>
    /// Runs one logic frame. A pause or a revert returns before FrameId is incremented, so those
    /// calls do not advance time.
    /// </summary>
    void UpdateOnce()
    {
        if (IsPause)
        {
            return;
        }

        // A single stale message is enough to rewind the whole world; clearing waitKeeperResult
        // afterwards makes later checks use the plain shooting-mode rule.
        if (coreMessages.Any(m => GetMessageState(m, false) == MessageState.NeedReplay))
        {
            this.RevertWorld();
            this.waitKeeperResult = false;
            return;
        }

        // Takes a snapshot first, so messages added to coreMessages while dispatching are not
        // dispatched in this frame.
        List<IGameCoreMessage> coreMsgs =
            coreMessages.Where(m => GetMessageState(m, false) == MessageState.CurrentFrame).ToList();

        for (int i = 0; i < coreMsgs.Count; i++)
        {
            Game.Instance.DispatchMsg(coreMsgs[i]);
        }

        for (int i = 0; i < coreMsgs.Count; i++)
        {
            coreMessages.Remove(coreMsgs[i]);
        }

        // EnterFrame runs after this frame's messages are applied, and FrameId moves on only after
        // that.
        EnterFrame();
        FrameId++;
    }

    /// <summary>
    /// Only the first buffered message with the opcode is checked; it counts as consumed once its
    /// frame is behind the current one.
    /// </summary>
    public bool HaveConsumeMessage(OPCODE_GAME code)
    {
        var msg = BufferRoundMsg.FirstOrDefault(m => m.OpCode() == code);
        if (msg == null)
        {
            return false;
        }
        return msg.FrameId < this.FrameId;
    }

    public bool HaveBufferMsg(OPCODE_GAME code)
    {
        bool have = BufferRoundMsg.Any(b => b.OpCode().Equals(code));
        return have;
    }


    /// <summary>
    /// Classifies a message against FrameId. In shooting mode a late message only triggers a replay
    /// while true sync is on and a keeper result is awaited; otherwise it stays UnReach and remains
    /// in the queue.
    /// </summary>
    MessageState GetMessageState(IGameCoreMessage coreMessage, bool supressLog = false)
    {
        if ((!needTrueSync  || this.waitKeeperResult == false) && Game.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            if (coreMessage.FrameId == FrameId)
            {
                return MessageState.CurrentFrame;
            }
            return MessageState.UnReach;
        }

        if (coreMessage.FrameId == FrameId)
        {
            return MessageState.CurrentFrame;
        }

        if (coreMessage.FrameId < FrameId)
        {
            if (!supressLog)
            {
            }
            return MessageState.NeedReplay;
        }

        return MessageState.UnReach;
    }

    public bool HaveFullReplay { get; set; }
    /// <summary>
    /// Puts shooter, ball and keeper back to their initial state, then replays the recorded round
    /// frame by frame inside this call, up to the frame of the shoot command.
    /// </summary>
    void RevertWorld()
    {
        bool isReplay = Game.Instance.GameType == GAME_TYPE.GAME_REPLAY;

        Player.GetShooter().ResetShooter();
        Player.GetShooter().StateMachine.StartPlayerStateMachine(null);
        Ball.GetBall().ResetBallState();
        Player.GetKeeper().ResetKeeper();
        Player.GetKeeper().StateMachine.StartPlayerStateMachine(null);



        ClientInnerMsg msgWord = new ClientInnerMsg(OPCODE_GAME.MsgRevertWorld);
        MessageDispatcher.Instance.DispatchMessage(msgWord);

        // The shoot command is looked up before the queue is cleared; if there is none, both
        // replay loops below exit at once and FrameId stays 0.
        var cmmsg = BufferRoundMsg.FirstOrDefault(m => m.OpCode() == OPCODE_GAME.OpSyncShootingCmd);

        coreMessages.Clear();
        
        IsRewind = true;

        // rewind the skill first
        if (Player.GetMyPlayer().IsShooter)
        {
            SkillManager.Instance.ReleaseSkill();
        }

        // if keeper already get the shoot msg, then we need check if keeper's result is correct
        if (Game.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING && this.waitKeeperResult && Player.GetKeeper().KeeperHaveGetResult())
        {
            this.NeedExtraReplay = true;
        }


        /////gen coremsg from core msg's deep copy ///
        for (int i = 0; i < BufferRoundMsg.Count; i++)
        {
            // Queues deep copies so that replaying leaves the record untouched for any later
            // revert. Messages that were only added to coreMessages, such as the wait-for-keeper
            // sentinel, are dropped here.
            coreMessages.Add(BufferRoundMsg[i].DeepCopy() as IGameCoreMessage);
        }

        Debug.Log("replay full");
        /// deal fullreplay msg
        if(isReplay)
        {
            // we need to rewind to that time when shoot happen
            // we need revert the world to the situation when the shooter begins to shoot
            // simply,wo can just follow what we record 
            var ball = Ball.GetBall();
            var gate = Goal.GetGoal();
            var dis = gate.GetPosition().x - ball.GetPosition().x;

            // In replay mode the frames before the shot run as a rewind, then the rest plays at
            // 0.6 speed in slow motion through the replay camera.
            FrameId = 0;
            HaveFullReplay = false;
            
            IsRewind = true;
            while (cmmsg != null && FrameId < cmmsg.FrameId)
            {
                this.OnFixUpdate();
            }
            IsRewind = false;
            
            this.FrameSpeed = 0.6f;
            CameraManager.Instance.ShowReplayCamera();

        }
        else
        {
            var firstMsg = BufferRoundMsg.First(m => GetMessageState(m, true) == MessageState.NeedReplay);
            // A live game replays up to the shot and then carries on at its current speed;
            // HaveFullReplay records that a full replay has run.
            FrameId = 0;
            IsRewind = true;
            HaveFullReplay = true;
            while (cmmsg != null && FrameId < cmmsg.FrameId)
            {
                this.OnFixUpdate();
            }
            IsRewind = false;
        }
    }
    public bool NeedExtraReplay = false;
    public bool IsPause = false;
    bool inGameBattle = false;
    bool waitKeeperResult = false;
    float twoPlayerRTTI = -1;

    /// <summary>
    /// Returns true when the message was queued or deliberately dropped. Returns false for messages
    /// that are not core messages and for IDontNeedTrueSync messages that arrive outside a battle.
    /// </summary>
    public bool ReceiveMessage(Google.Protobuf.IMessage message)
    {
        if (Game.Instance.GameMode == E_GAME_MODE.EGM_GOALKEEPING)
        {
            if (message.OpCode() == OPCODE_GAME.OpSyncShootingCmd)
            {
                // revice the shoot msg,if frame < then ,replay
                var msg = message as SyncShootingCmdMsg;
                // The keeper moves a late shoot command to the next frame before sending it on;
                // the message is changed in place.
                if (msg.FrameId < this.FrameId)
                {
                    msg.FrameId = this.FrameId + 1;
                }
                NetClient.Instance.Send(msg);
            }
        }
        else if (message.OpCode() == OPCODE_GAME.OpSyncShootingCmd)
        {
            // A shoot command reaching the shooter replaces any earlier one in both the queue and
            // the record; the new one is added below.
            coreMessages.RemoveAll(c => c.OpCode() == OPCODE_GAME.OpSyncShootingCmd);
            BufferRoundMsg.RemoveAll(c => c.OpCode() == OPCODE_GAME.OpSyncShootingCmd);
            Debug.Log("shoot cmd correct by keeper");
        }
        IGameCoreMessage gameCoreMsg = message as IGameCoreMessage;
        if (gameCoreMsg != null)
        {
            if(inGameBattle)
            {
            } 
            else
            {

                // Only MsgGotoFightView sets inGameBattle, and Reset clears it, so core messages
                // that arrive outside that window are discarded.
                if(message as IDontNeedTrueSync != null)
                {
                    return false;
                }
                Debug.Log("receive msg:" + message.OpCode() + " in a !battle state,discard it");
                return true;
            }

            // Duplicates are found with the message's Equals against the record, so a message
            // resent by the network is applied only once.
            var hasSame = BufferRoundMsg.Any(m => m.Equals(message));
            if (hasSame)
            {
                Debug.Log("have deal msg:" + gameCoreMsg.OpCode() + " ,so discard it");
                return true;
            }
            IGameCoreMessage deepCopy = (message as IGameCoreMessage).DeepCopy() as IGameCoreMessage;
            if(deepCopy.OpCode() == OPCODE_GAME.OpUseSkill)
            {
                var msgSkill = deepCopy as UseSkillMsg;
                // The opponent's skill use is passed to SkillManager as soon as it arrives, and it
                // is still queued for its frame as well.
                if(Player.GetMyPlayer().IsShooter && msgSkill.PlayerId != DataCenter.Instance.MyId)
                {
                    SkillManager.Instance.ReciveMessage(msgSkill);
                }
            }

            // The original goes into the dispatch queue and the copy into the record, so changes
            // made while dispatching cannot alter what a replay uses.
            coreMessages.Add(gameCoreMsg);
            BufferRoundMsg.Add(deepCopy);
            return true;
        }

        switch (message.OpCode())
        {
            case OPCODE_GAME.OpStartShooting:
                Reset();
                if(UnityEngine.Application.isEditor)
                {
                } 
                else
                {
                    FrameSpeed = 1;
                }
                break;
            case OPCODE_GAME.OpStartGoalkeeping:
                if (UnityEngine.Application.isEditor)
                {
                } 
                else
                {
                    FrameSpeed = 1;
                }
                Reset();
                break;
            case OPCODE_GAME.MsgGotoFightView:
                this.FrameId = 0;
                TestDelay();
                inGameBattle = true;
                break;
            // The goal result can force a final replay by planting a sentinel message stamped
            // frame 1.
            case OPCODE_GAME.MsgLocalGetGoalResult:
                if(Game.Instance.GameType == GAME_TYPE.GAME_REPLAY)
                {
                    ClientInnerMsg stopSlowMsg = new ClientInnerMsg(OPCODE_GAME.MsgStopSlowMotionReplay);
                    MessageDispatcher.Instance.DispatchMessage(stopSlowMsg);
                    return true;
                }

                /// if the ball fly really quicker and gate is nearly to ball,we need to reciveMsg not wait the true result
                /// since it takes too much
                if(Player.GetShooter().IsMyPlayer())
                {
                    
                    var gameResultMsg = message as ClientInnerMsg;
                    if (gameResultMsg.Has("flyingAndNearGate"))
                    {
                        UnityEngine.Time.timeScale = 0.5f;
                        Debug.LogError("[FM] Time scale -> 0.5");

                        WaitKeeperReulstMsg waitResultMsg = new WaitKeeperReulstMsg();
                        waitResultMsg.FrameId = 1;
                        // With FrameId at uint.MaxValue - 10, i.e. 4294967285, the sentinel at
                        // frame 1 is far behind. waitKeeperResult is set, so the next UpdateOnce
                        // reports NeedReplay and RevertWorld resets FrameId to 0.
                        FrameId = uint.MaxValue - 10;
                        coreMessages.Add(waitResultMsg);
                        waitKeeperResult = true;
                        Game.Instance.ReciveMessage(waitResultMsg);
                        return true;
                    }

                    // Here FrameId is left unchanged, so the sentinel triggers the revert as soon
                    // as the current frame is past 1.
                    if(Player.GetKeeper().KeeperHaveGetResult() == false)
                    {
                        // send an empty msg to let keeper's msg send,,,and then tell player the result
                        WaitKeeperReulstMsg waitResultMsg = new WaitKeeperReulstMsg();
                        waitResultMsg.FrameId = 1;
                        coreMessages.Add(waitResultMsg);
                        waitKeeperResult = true;
                        Game.Instance.ReciveMessage(waitResultMsg);
                    }
                    else
                    {
                        // NeedExtraReplay is set by RevertWorld when the keeper had already
                        // resolved a shot, and it is consumed here by exactly one more forced
                        // replay.
                        if(NeedExtraReplay)
                        {
                            NeedExtraReplay = false;
                            WaitKeeperReulstMsg waitResultMsg = new WaitKeeperReulstMsg();
                            waitResultMsg.FrameId = 1;
                            FrameId = uint.MaxValue - 10;
                            coreMessages.Add(waitResultMsg);
                            waitKeeperResult = true;
                            Game.Instance.ReciveMessage(waitResultMsg);
                        }
                        else
                        {
                            // With true sync off, late messages no longer cause a rewind for the
                            // rest of this round; Reset turns it back on.
                            needTrueSync = false;
                            Debug.Log("game is over ,do not need truesync");
                        }
                    }
                }
                break;
            case OPCODE_GAME.MsgBallShooted:
                if (Game.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING && !Player.GetOppPlayer().IsRobot)
                {
                }
                break;
            case OPCODE_GAME.MsgShooterStartRun:
                break;
            case OPCODE_GAME.OpRoundFinished:
                // Copies references to the same message objects, so the previous round can be
                // replayed after Reset clears BufferRoundMsg.
                this.preRoundBuffer.Clear();
                foreach (var msg in this.BufferRoundMsg)
                {
                    this.preRoundBuffer.Add(msg);
                }
                if (UnityEngine.Application.isEditor)
                {
                } 
                else
                {
                    FrameSpeed = 1;
                }
                // Under local testing the method returns before Reset, so the round's record and
                // queue stay in place.
                if (Constants.LocalTest)
                {
                    Singleton<SimpleLog>.Instance.WriteRoundBuffer();
                    return true;
                }
                else
                {
                    Singleton<SimpleLog>.Instance.WriteRoundBuffer();
                    Reset();
                }
                break;
            case OPCODE_GAME.OpYouWin:
            case OPCODE_GAME.OpYouLost:
                Singleton<SimpleLog>.Instance.WriteRoundBuffer();
                Singleton<LogicTickTaskManager>.Instance.ClearAllTask();
                Reset();
                break;
            case OPCODE_GAME.OpTwoplayerping:
                var pong = new TwoPlayerPong();
                Game.Instance.SendExternalMsg(pong);
                break;
            case OPCODE_GAME.OpTwoplayerpong:
                // Round trip in milliseconds: current time minus the time TestDelay stored when it
                // sent the ping, both measured from the same fixed origin.
                DateTime start = new DateTime(1970, 1, 1, 0, 0, 0);
                DateTime nowTime = DateTime.UtcNow;
                TimeSpan diff = nowTime.Subtract(start);
                double tt = diff.TotalMilliseconds;
                float delta = (float)(tt - this.pingTime);
                this.twoPlayerRTTI = delta;
                Debug.Log("delay is " + this.twoPlayerRTTI);
                break;

            default:
                break;
        }
        return false;
    }

    void TestDelay()
    {
        var ping = new TwoPlayerPing();
        Game.Instance.SendExternalMsg(ping);
        DateTime start = new DateTime(1970, 1, 1, 0, 0, 0);
        DateTime nowTime = DateTime.UtcNow;
        TimeSpan diff = nowTime.Subtract(start);
        this.pingTime = diff.TotalMilliseconds;
    }

    /// <summary>
    /// Ticks the game systems in a fixed order: queued dispatcher messages first, then the robot
    /// agent when the opponent is a robot, then views, skills, animation and logic tick tasks.
    /// </summary>
    void EnterFrame()
    {
 
        // queue Logic for every entity
        // start message broadcast for this frame
        MessageDispatcher.Instance.UpdateMessageQueue();


        var oppPlayer = Player.GetOppPlayer();
        if (oppPlayer && oppPlayer.IsRobot)
        {
            RobotServerAgent.Instance.OnFixedUpdate();
        }
        //ai
        ViewManager.Instance.OnFixedUpdate();
        SkillManager.Instance.OnFixedUpdate();
        AnimationManager.Instance.OnFixedUpdate();

        //task
        Singleton<LogicTickTaskManager>.Instance.OnFixedUpdate();
    }

    /// <summary>
    /// Leaves FrameId, waitKeeperResult and preRoundBuffer untouched. Time scale goes back to 1,
    /// undoing the 0.5 slow-down applied for a fast ball near the goal.
    /// </summary>
    public void Reset()
    {
        UnityEngine.Time.timeScale = 1;
        
        BufferRoundMsg.Clear();
        coreMessages.Clear();
        HaveFullReplay = false;
        pingTime = -1;
        this.twoPlayerRTTI = -1;
        inGameBattle = false;
        NeedExtraReplay = false;
        needTrueSync = true;
    }


    /// <summary>
    /// Writes each recorded message's encoded bytes one after another, overwriting any existing
    /// file; RevertBufferFromFile reads this layout back.
    /// </summary>
    public void DumpBuffer(string filePath)
    {
        using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
        {
            foreach (var item in BufferRoundMsg)
            {
                var bytes = NetClient.Encode(item);
                fs.Write(bytes, 0, bytes.Count());
            }
        }
    }

    /// <summary>
    /// Loads the previous round's record and plants the same frame-1 sentinel with FrameId near its
    /// maximum. The next frame therefore reverts in replay mode and shows the shot in slow motion.
    /// </summary>
    public void ReplayPreRoundResult()
    {
        Game.Instance.GameType = GAME_TYPE.GAME_REPLAY;
        BufferRoundMsg.Clear();
        foreach (var msg in this.preRoundBuffer)
        {
            this.BufferRoundMsg.Add(msg);
        }
        coreMessages.Clear();
        coreMessages.AddRange(BufferRoundMsg);

        WaitKeeperReulstMsg waitResultMsg = new WaitKeeperReulstMsg();
        waitResultMsg.FrameId = 1;
        FrameId = uint.MaxValue - 10;
        coreMessages.Add(waitResultMsg);
        waitKeeperResult = true;
        Game.Instance.ReciveMessage(waitResultMsg);
    }

    /// <summary>
    /// Loading the file replaces both lists, and they are emptied again afterwards; the result is
    /// null when the file holds no shoot command.
    /// </summary>
    public SyncShootingCmdMsg GetShootMsg(string filePath)
    {
        this.RevertBufferFromFile(filePath);
        var comm1 = this.BufferRoundMsg.FirstOrDefault(m => m.OpCode() == OPCODE_GAME.OpSyncShootingCmd);
        BufferRoundMsg.Clear();
        coreMessages.Clear();
        return comm1 as SyncShootingCmdMsg;
    }

    /// <summary>
    /// Each record is a 2-byte length, a 2-byte opcode and a body of length - 2 bytes, so the
    /// length covers the opcode and the body. For example, a 10-byte body gives a length of 12 and
    /// a 14-byte record.
    /// </summary>
    public void RevertBufferFromFile(string filePath)
    {
        BufferRoundMsg.Clear();
        Int16 headLength = 2;
        using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
        {
            byte[] recvBytes = new byte[1024 * 1024];
            int recvC = 0;
            int recvN = 0;
            while ((recvN = (fs.Read(recvBytes, recvC, recvBytes.Length - recvC))) > 0)
            {
                recvC += recvN;
                Int16 length = BitConverter.ToInt16(recvBytes, 0);
                while (recvC >= length + headLength)
                {
                    var opCode = (OPCODE_GAME)BitConverter.ToInt16(recvBytes, 2);
                    IMessage msg = NetClient.DecodeBody((short)opCode, recvBytes, 2 + headLength, length - headLength);
                    this.BufferRoundMsg.Add(msg as IGameCoreMessage);
                    recvC -= (length + headLength);
                    // Unread bytes move to the front of the 1 MiB buffer, and the next length is
                    // read only once more than the 2-byte header is available.
                    Buffer.BlockCopy(recvBytes, length + headLength, recvBytes, 0, recvC);
                    if (recvC > headLength)
                    {
                        length = BitConverter.ToInt16(recvBytes, 0);
                    }
                }
            }
        }
        coreMessages.Clear();
        coreMessages.AddRange(BufferRoundMsg);
    }

  



    /// <summary>
    /// Returned by GetMessageState: UnReach waits, CurrentFrame is dispatched now, and NeedReplay
    /// forces RevertWorld.
    /// </summary>
    public enum MessageState
    {
        UnReach = 0,
        CurrentFrame = 1,
        NeedReplay = 2
    }
}
