using System;
using System.Net.Sockets;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Connection upkeep: what the booted game shows when the server tells it about its connection.</summary>
    public class UpkeepTests : IClassFixture<BootedGame>
    {
        [Fact]
        public void SecondLoginOfTheAccountShowsTheReloginNoticeToTheFirst()
        {
            try
            {
                // A second device with the game's saved token asks the login server for the game server and logs in there.
                var push = (PushGameserverMsg)Ask(GameConfigurations.Instance.GetMyConfig<int>("Port"), new RequestGameserverMsg { Version = UnityEngine.Application.version });
                var login = (LoginMsg)Ask(int.Parse(push.Port), new LoginMsg { Type = "guest", DeviceToken = Tool.GetDeviceID() });
                Assert.Equal(DataCenter.Instance.MyPlayerMsg.BasicData.Id, login.Id);

                var box = WaitFor("ConfirmBox(Clone)");
                Assert.Equal("TXT_00033", box.transform.Find("BG/conmessage").GetComponent<Text>().text);
                // The closed connection is not retried: no reconnect spinner after the retry's second.
                PlayerHost.Commands.Click(box.transform.Find("confirmBtn").gameObject);
                PlayerHost.Commands.Frames(2f);
                Assert.False(Connection.Instance.needReconnect);
                Assert.Null(GameObject.Find("GW_ShowLoading(Clone)"));
            }
            finally
            {
                // The shared game comes back online for the tests after this one, as the alert's retry would bring it.
                Connection.Instance.needReconnect = true;
                Connection.Instance.Connect();
                for (int i = 0; i < 300 && GameObject.Find("GW_ShowLoading(Clone)") != null; i++)
                    PlayerHost.Commands.Frames(0.1f);
            }
        }

        static GameObject WaitFor(string name)
        {
            GameObject found = null;
            for (int i = 0; i < 100 && found == null; i++)
            {
                PlayerHost.Commands.Frames(0.1f);
                found = GameObject.Find(name);
            }
            return found;
        }

        // One request on a new connection, in the client's frames; the connection closes once the answer is read.
        static IMessage Ask(int port, IMessage request)
        {
            using (var client = new TcpClient("127.0.0.1", port))
            {
                var stream = client.GetStream();
                var data = NetClient.Encode(request);
                stream.Write(data, 0, data.Length);
                var head = Read(stream, 4);
                var body = Read(stream, BitConverter.ToInt16(head, 0) - 2);
                return NetClient.DecodeBody(BitConverter.ToInt16(head, 2), body, 0, body.Length);
            }
        }

        static byte[] Read(NetworkStream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count; )
                read += stream.Read(buffer, read, count - read);
            return buffer;
        }
    }
}
