using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using Xunit;

/// <summary>
/// A match against the robot on the server stand-in, through the client's Connection and NetClient.
/// </summary>
public class MatchTests
{
    readonly List<IMessage> received = new List<IMessage>();
    int loginPort;
    bool onGameServer;

    // The first stadium plays 5 rounds a side. A side that can no longer be caught ends the match at once (3 goals to
    // none, after the robot's third shot); a tie after the 5 rounds goes on a round at a time until one side misses.
    [Fact]
    public void RoundCountThenSuddenDeath()
    {
        FrameLoop.Reset();
        PlayerHost.Boot.SetPaths(Directory.GetCurrentDirectory(), Path.Combine(Path.GetTempPath(), "match-test-" + Guid.NewGuid()));
        var server = new GameServer.Server(0) { MatchMakingSeconds = 0 };
        server.Start();
        loginPort = server.Port;
        GameConfigurations.Instance.SetMyGlobalConfig("Port", server.Port);
        Action<IMessage> collect = Collect;
        NetClient.Instance.GetMessage += collect;
        try
        {
            Connection.Instance.Connect();
            Pump(() => onGameServer);
            Ask<LoginMsg>(new LoginMsg { Type = "guest", Nickname = "Keeper", Gender = "male" });
            var fans = Ask<LoadProfileMsg>(new LoadProfileMsg()).BasicData.Fans;

            // 3 goals to none: the player's goals and the robot's misses, turn by turn, end it after 6 turns.
            var end = Play(new[] { true, false, true, false, true, false, true, false, true, false, true, false });
            Assert.Equal(6, end.Key);
            var win = Assert.IsType<YouWinMsg>(end.Value);
            Assert.Equal(3, win.GdCount);
            Assert.True(win.WinerFans > fans);

            // Both sides score every shot: 5-5 after the set rounds, then the sixth round's miss by the robot decides it.
            var goals = Enumerable.Repeat(true, 10).Concat(new[] { true, false, true, true });
            end = Play(goals.ToArray());
            Assert.Equal(12, end.Key);
            Assert.IsType<YouWinMsg>(end.Value);

            // The player's miss in sudden death, then the robot's goal: a loss.
            end = Play(Enumerable.Repeat(true, 10).Concat(new[] { false, true, true, true }).ToArray());
            Assert.Equal(12, end.Key);
            Assert.IsType<YouLoseMsg>(end.Value);
        }
        finally
        {
            NetClient.Instance.GetMessage -= collect;
            NetClient.Instance.Close();
            server.Stop();
            Connection.Instance.connectAllTimes = 0;
            lock (MessageDispatcher.Instance.messsages)
                MessageDispatcher.Instance.messsages.Clear();
            FrameLoop.Reset();
        }
    }

    // Enters the first stadium, finds the robot and plays turns with the given results (the player shoots first) until
    // the result comes; the number of turns played and the result.
    KeyValuePair<int, IMessage> Play(bool[] goals)
    {
        NetClient.Instance.Send(new HandleStadiumsMsg { StadiumId = 1 });
        Ask<StartGameMsg>(new ChallengeMsg());
        Func<IMessage, bool> next = m => m is StartShootingMsg || m is StartKeepingMsg || m is YouWinMsg || m is YouLoseMsg;
        var turn = Ask<IMessage>(new PlayerIntroFinishedMsg(), next);
        for (int i = 0; ; i++)
        {
            if (turn is YouWinMsg || turn is YouLoseMsg)
                return new KeyValuePair<int, IMessage>(i, turn);
            Assert.IsType(i % 2 == 0 ? typeof(StartShootingMsg) : typeof(StartKeepingMsg), turn);
            if (i % 2 == 0)
                Ask<RoundFinishedMsg>(new ShootingResultMsg { IsGoal = goals[i] });
            else
                Ask<RoundFinishedMsg>(new KeepingResultMsg { IsGoal = goals[i] });
            turn = Ask<IMessage>(new ReadyForNextTurnMsg(), next);
        }
    }

    void Collect(IMessage message)
    {
        received.Add(message);
        if (message is PushGameserverMsg)
            Connection.Instance.ReciveMessage(message);
    }

    T Ask<T>(IMessage request, Func<IMessage, bool> which = null) where T : class, IMessage
    {
        which = which ?? (m => m is T && !(m is PushPlayerDataMsg));
        int before = received.Count;
        NetClient.Instance.Send(request);
        Pump(() => received.Skip(before).Any(which));
        return (T)received.Skip(before).First(which);
    }

    // Frames, with what the game's update would do for Connection, as ServerTests does.
    void Pump(Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < 30)
        {
            NetClient.Instance.OnFixedUpdate();
            IMessage[] events;
            lock (MessageDispatcher.Instance.messsages)
            {
                events = MessageDispatcher.Instance.messsages.ToArray();
                MessageDispatcher.Instance.messsages.Clear();
            }
            foreach (ClientInnerMsg e in events)
            {
                if (e.OpCode() == OPCODE_GAME.MsgConnected && e.Get<int>("serverPort") != loginPort)
                    onGameServer = true;
                else
                    Connection.Instance.ReciveMessage(e);
            }
            FrameLoop.Frame();
            Thread.Sleep(5);
        }
        Assert.True(done());
    }
}
