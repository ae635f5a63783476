using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static Text TextOf(string path)
        {
            var t = GameObject.Find("Canvas").transform.Find(path);
            return t != null ? t.GetComponent<Text>() : null;
        }

        [Fact]
        public void BootReachesMainViewWithTheServersProfile()
        {
            FrameLoop.Reset();
            PlayerHost.Boot.SetPaths(Directory.GetCurrentDirectory(), Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid()));
            int port = FreePort();
            new GameServer.Server(port).Start();
            GameConfigurations.Instance.SetMyGlobalConfig("Port", port);

            PlayerHost.Boot.CreateBootObjects();
            bool registered = false;
            for (int i = 0; i < 600 && ViewManager.Instance.CurrentViewID != "Main/MainView"; i++)
            {
                PlayerHost.Commands.Frames(0.1f);
                var register = GameObject.Find("Win_Register(Clone)");
                if (!registered && register != null)
                {
                    registered = true;
                    PlayerHost.Commands.Type(register.transform.Find("NameFiled").gameObject, "Tester");
                    PlayerHost.Commands.Click(register.transform.Find("EnsureButton").gameObject);
                }
            }
            PlayerHost.Commands.Frames(1f);

            Assert.Equal("Main/MainView", ViewManager.Instance.CurrentViewID);
            var profile = DataCenter.Instance.MyPlayerMsg.BasicData;
            Assert.False(string.IsNullOrEmpty(profile.Nickname));
            Assert.Equal(profile.Nickname, TextOf("ViewRoot/MainView/PlayerNameText").text);
            Assert.Equal(GetValueHelper.Instance.GetValue((int)profile.CoinCount), TextOf("ViewRoot/MainView/CoinCount").text);
        }
    }
}
