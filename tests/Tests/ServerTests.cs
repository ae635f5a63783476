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
/// The client's Connection and NetClient, without the rest of the game, against a GameServer on a free loopback port.
/// </summary>
public class ServerTests
{
    readonly List<IMessage> received = new List<IMessage>();
    int loginPort;
    bool onGameServer;

    [Fact]
    public void RegisterLoginAgainAndRefuseEmptyName()
    {
        FrameLoop.Reset();
        PlayerHost.Boot.SetPaths(Directory.GetCurrentDirectory(), Path.Combine(Path.GetTempPath(), "server-test-" + Guid.NewGuid()));
        var server = new GameServer.Server(0);
        server.Start();
        loginPort = server.Port;
        GameConfigurations.Instance.SetMyGlobalConfig("Port", server.Port);
        Action<IMessage> collect = Collect;
        NetClient.Instance.GetMessage += collect;
        try
        {
            // From the login server, which names the game server, to the game server.
            Connection.Instance.Connect();
            Pump(() => onGameServer);

            var refused = Ask<LoginMsg>(new LoginMsg { Type = "guest", Nickname = "" });
            Assert.Equal(E_LOGIN_STATES.LsLoginFailed, refused.State);

            var registered = Ask<LoginMsg>(new LoginMsg { Type = "guest", Nickname = "Striker", Gender = "male" });
            Assert.Equal(E_LOGIN_STATES.LsLoginOk, registered.State);
            Assert.NotEqual("", registered.DeviceToken);

            var taken = Ask<LoginMsg>(new LoginMsg { Type = "guest", Nickname = "Striker", Gender = "male" });
            Assert.Equal(E_LOGIN_ERROR.LeInvalidName, taken.Error);

            var again = Ask<LoginMsg>(new LoginMsg { Type = "guest", DeviceToken = registered.DeviceToken });
            Assert.Equal(E_LOGIN_STATES.LsLoginOk, again.State);
            Assert.Equal(registered.Id, again.Id);

            // The connection drops and the client connects anew: its token still gets its own player.
            onGameServer = false;
            Connection.Instance.connectAllTimes = 0;
            Connection.Instance.Connect();
            Pump(() => onGameServer);
            var reconnected = Ask<LoginMsg>(new LoginMsg { Type = "guest", DeviceToken = registered.DeviceToken });
            Assert.Equal(registered.Id, reconnected.Id);
            var profile = Ask<LoadProfileMsg>(new LoadProfileMsg());
            Assert.Equal(registered.Id, profile.BasicData.Id);
            Assert.Equal("Striker", profile.BasicData.Nickname);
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

    void Collect(IMessage message)
    {
        received.Add(message);
        if (message is PushGameserverMsg)
            Connection.Instance.ReciveMessage(message);
    }

    T Ask<T>(IMessage request) where T : class, IMessage
    {
        int before = received.Count;
        NetClient.Instance.Send(request);
        Pump(() => received.Skip(before).OfType<T>().Any());
        return received.Skip(before).OfType<T>().First();
    }

    // Frames, with what the game's update would do for Connection: NetClient's messages, then the connection events;
    // the game server's connect event would go on to the whole game, which is not booted here.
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
