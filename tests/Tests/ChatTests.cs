using System.Linq;
using System.Reflection;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>World chat and the invite to a match between the booted game and another player on the same server.</summary>
    public class ChatTests : IClassFixture<BootedGame>
    {
        static GameServer.Server Server
        {
            get { return (GameServer.Server)typeof(BootedGame).GetField("server", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        static Transform Find(string path)
        {
            return GameObject.Find("Canvas").transform.Find(path);
        }

        static Transform OpenChat()
        {
            if (GameObject.Find("Win_Chat(Clone)") == null)
            {
                PlayerHost.Commands.Click(Find("ViewRoot/MainView/ChatButton").gameObject);
                PlayerHost.Commands.Frames(1f);
            }
            return GameObject.Find("Win_Chat(Clone)").transform;
        }

        static string[] Lines(Transform chat)
        {
            return chat.GetComponentsInChildren<Text>(true).Where(t => t.name == "ChatContentText").Select(t => t.text).ToArray();
        }

        [Fact]
        public void ChatLineReachesBothPlayers()
        {
            using (var other = new OtherPlayer(Server, "Talker"))
            {
                var chat = OpenChat();
                PlayerHost.Commands.Type(chat.Find("Bottom/InputFeild_bg/Massege_InputField").gameObject, "Hello world");
                PlayerHost.Commands.Click(chat.Find("Bottom/SendButton").gameObject);
                Assert.Equal(DataCenter.Instance.MyId, other.Wait<ChatMsg>(m => m.MessageContent == "Hello world").UserId);

                other.Send(new ChatMsg { MessageContent = "Hello back" });
                PlayerHost.Commands.Frames(1f);
                var content = chat.Find("WorldScroll View/Viewport/WorldChatContent");
                Assert.Contains("Hello world", content.GetComponentsInChildren<MyChatItem>().SelectMany(i => Lines(i.transform)));
                Assert.Contains("Hello back", content.GetComponentsInChildren<OtherChatItem>().SelectMany(i => Lines(i.transform)));
            }
        }
    }
}
