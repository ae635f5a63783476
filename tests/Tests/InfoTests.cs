using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The player's info, the fans' letters and the accounts, in the booted game against the server stand-in. The game's
    /// own player binds a Facebook account, so that a test that switches to another player can come back to it.
    /// </summary>
    public class InfoTests : IClassFixture<BootedGame>
    {
        const string Windows = "WinRoot/MainView/";
        const string OwnAccount = "7001";

        // Each test starts on the main menu with no window open.
        public InfoTests()
        {
            ViewManager.Instance.CloseAllWindow();
            PlayerHost.Commands.Frames(1f);
        }

        static Transform Lookup(string path)
        {
            return GameObject.Find("Canvas").transform.Find(path);
        }

        static GameObject Find(string path)
        {
            var t = Lookup(path);
            Assert.True(t != null, "no " + path);
            return t.gameObject;
        }

        static void Click(string path, float wait = 0.5f)
        {
            PlayerHost.Commands.Click(Find(path));
            PlayerHost.Commands.Frames(wait);
        }

        // Frames until done (up to 30 s), as fast as real time, so that the client's connection timers do not run out
        // before the server's answers can come.
        static void FramesUntil(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed.TotalSeconds < 30)
            {
                PlayerHost.Commands.Frames(0.05f);
                Thread.Sleep(50);
            }
            Assert.True(done());
        }

        // The head image asks the server for the player's details, which open the info window.
        static void OpenInfo()
        {
            FramesUntil(() => Lookup("ViewRoot/MainView/HeadImage") != null && Find("ViewRoot/MainView/HeadImage").GetComponent<Button>().enabled);
            PlayerHost.Commands.Click(Find("ViewRoot/MainView/HeadImage"));
            FramesUntil(() => Lookup(Windows + "Win_PlayerInfoView(Clone)") != null);
        }

        /// <summary>The game's own player, bound through the info window's secure-account button, once.</summary>
        static uint BindOwnAccount()
        {
            var me = DataCenter.Instance.MyPlayerMsg.BasicData;
            if (me.FacebookId == 0)
            {
                Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", OwnAccount);
                try
                {
                    OpenInfo();
                    Click(Windows + "Win_PlayerInfoView(Clone)/Buttom/SecureAccountBtn");
                    Click(Windows + "Win_SecureAccount(Clone)/FacebookBtn");
                    FramesUntil(() => me.FacebookId == uint.Parse(OwnAccount));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", null);
                }
                ViewManager.Instance.CloseAllWindow();
                PlayerHost.Commands.Frames(1f);
            }
            return me.Id;
        }

        /// <summary>Switches to the player bound to a Facebook account, through the settings' Facebook window.</summary>
        static void SwitchTo(string facebookId, uint playerId)
        {
            Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", facebookId);
            try
            {
                OpenInfo();
                Click(Windows + "Win_PlayerInfoView(Clone)/SetButton");
                Click(Windows + "Win_Settings(Clone)/FaceBookButton");
                Click(Windows + "Win_BoundFacebook(Clone)/OtherAccountBtn");
                FramesUntil(() => DataCenter.Instance.MyId == playerId && DataCenter.Instance.MyPlayerMsg.BasicData.Id == playerId
                    && Lookup("ViewRoot/MainView/HeadImage") != null);
                PlayerHost.Commands.Frames(2f);
            }
            finally
            {
                Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", null);
            }
        }

        /// <summary>Another device: its own connection to the server, one request and the answer of type T.</summary>
        static T Ask<T>(NetworkStream stream, IMessage request) where T : class, IMessage
        {
            var data = NetClient.Encode(request);
            stream.Write(data, 0, data.Length);
            stream.ReadTimeout = 10000;
            while (true)
            {
                var head = Read(stream, 4);
                short length = BitConverter.ToInt16(head, 0), code = BitConverter.ToInt16(head, 2);
                var body = Read(stream, length - 2);
                if (NetClient.DecodeBody(code, body, 0, body.Length) is T answer)
                    return answer;
            }
        }

        static byte[] Read(NetworkStream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
                read += stream.Read(buffer, read, count - read);
            return buffer;
        }

        /// <summary>A player registered on another device, with a Facebook account bound; its id.</summary>
        static uint OtherDevicePlayer(string name, string facebookId)
        {
            using (var other = new TcpClient("127.0.0.1", GameConfigurations.Instance.GetMyConfig<int>("Port")))
            {
                var login = Ask<LoginMsg>(other.GetStream(), new LoginMsg { Type = "guest", Nickname = name, Gender = "male" });
                Assert.True(Ask<BindFacebookMsg>(other.GetStream(), new BindFacebookMsg { Id = facebookId, Name = name }).Success);
                return login.Id;
            }
        }

        [Fact]
        public void ABoundAccountSwitchedToFromAnotherDeviceGetsTheSamePlayer()
        {
            BindOwnAccount();

            // Another device, a new player there, switches to the account that the game's player bound: it gets the token
            // by which the game's player logs in (logging in with it would take the player from the game).
            using (var other = new TcpClient("127.0.0.1", GameConfigurations.Instance.GetMyConfig<int>("Port")))
            {
                var stream = other.GetStream();
                Ask<LoginMsg>(stream, new LoginMsg { Type = "guest", Nickname = "SecondDevice", Gender = "male" });
                var unknown = Ask<SwitchAccount>(stream, new SwitchAccount { AccountType = AccontType.FaceBook, AccountId = "7999" });
                Assert.False(unknown.Sucess);
                var switched = Ask<SwitchAccount>(stream, new SwitchAccount { AccountType = AccontType.FaceBook, AccountId = OwnAccount });
                Assert.True(switched.Sucess);
                Assert.Equal(Tool.GetDeviceID(), switched.DeviceToken);
            }
        }

        [Fact]
        public void RenameThroughTheInfoWindowAndTheServerRefusingAnEmptyName()
        {
            // The rename waits a week after it, so it is done by another player, switched to and back.
            uint own = BindOwnAccount();
            try
            {
                SwitchTo("7003", OtherDevicePlayer("BeforeRename", "7003"));
                Assert.NotNull(EquipManager.Instance.GetEquipmentWithPart(Part.Ball));

                OpenInfo();
                Assert.Equal("ID:" + DataCenter.Instance.MyId, Find(Windows + "Win_PlayerInfoView(Clone)/PlayerIDText").GetComponent<Text>().text);
                Click(Windows + "Win_PlayerInfoView(Clone)/UpdateInfoBtn");
                string update = Windows + "Win_UpdateInfo(Clone)/";
                Click(update + "BeforeUpdateName/RedigerBtn");

                PlayerHost.Commands.Type(Find(update + "LaterUpdateName/InputNameField"), "");
                Click(update + "LaterUpdateName/CheckBtn");
                Assert.False(Find(update + "ConfirmNameView").activeSelf);
                Assert.NotNull(Lookup(Windows + "Win_ChangeHint(Clone)"));

                PlayerHost.Commands.Type(Find(update + "LaterUpdateName/InputNameField"), "Renamed");
                Click(update + "LaterUpdateName/CheckBtn");
                Click(update + "ConfirmNameView/EnsureButton");
                Click(update + "ConfirmBtn", 1f);
                FramesUntil(() => DataCenter.Instance.changeNameRemainTime > 0);
                Assert.Equal("Renamed", Find(Windows + "Win_PlayerInfoView(Clone)/NickNameText").GetComponent<Text>().text);
                Click(Windows + "Win_PlayerInfoView(Clone)/BackBtn", 1f);
                Assert.Equal("Renamed", Find("ViewRoot/MainView/PlayerNameText").GetComponent<Text>().text);

                // The server took the name: another device cannot register it.
                using (var other = new TcpClient("127.0.0.1", GameConfigurations.Instance.GetMyConfig<int>("Port")))
                {
                    var taken = Ask<LoginMsg>(other.GetStream(), new LoginMsg { Type = "guest", Nickname = "Renamed" });
                    Assert.Equal(E_LOGIN_ERROR.LeInvalidName, taken.Error);
                }
            }
            finally
            {
                SwitchBack(own);
            }
        }

        /// <summary>Back to the game's own player, that the tests after this one share, whatever this one left.</summary>
        static void SwitchBack(uint own)
        {
            if (DataCenter.Instance.MyId == own)
                return;
            ViewManager.Instance.CloseAllWindow();
            PlayerHost.Commands.Frames(1f);
            SwitchTo(OwnAccount, own);
        }

        [Fact]
        public void ALettersGiftIsGivenOnce()
        {
            var me = DataCenter.Instance.MyPlayerMsg.BasicData;
            FramesUntil(() => me.CurrentCartaslevelId != 0);
            // Fans that earlier tests gave may have made the letters after the first ready too: those before the last
            // ready are taken first, so that the one taken here is the last ready and asking again has none to bring.
            var letters = DataCenter.Instance.letterFromFans.CartasDatas;
            for (uint taken = me.LastCartasLevelId; taken + 1 < letters.Count && me.Fans >= letters[(int)taken + 1].NeedFans; taken++)
            {
                Game.Instance.SendExternalMsg(new GetAttachedGift());
                FramesUntil(() => me.LastCartasLevelId == taken + 1 && me.CurrentCartaslevelId != 0);
            }
            uint level = me.LastCartasLevelId, coins = me.CoinCount;
            var gifts = DataCenter.Instance.letterFromFans.CartasDatas[(int)level].AttachAwardDatas;

            Click("ViewRoot/MainView/CartasButton", 1f);
            Click(Windows + "Win_Cartas(Clone)/CollectGiftButton", 1f);
            FramesUntil(() => me.LastCartasLevelId == level + 1);
            Assert.Equal(coins + gifts[0].AttachAwardNum, me.CoinCount);
            Assert.NotNull(Lookup(Windows + "Win_RecieveGifts(Clone)"));

            // The same letter asked for again brings nothing.
            var again = new GetAttachedGift();
            again.AttachAwardDatas.AddRange(gifts);
            Game.Instance.SendExternalMsg(again);
            PlayerHost.Commands.Frames(1f);
            Assert.Equal(coins + gifts[0].AttachAwardNum, me.CoinCount);
            Assert.Equal(level + 1, me.LastCartasLevelId);
        }

        // A league row opens its player's info (Win_ClubMemberInfo), whose attribute is the average of his five attributes
        // as the server pushes them to him (TotalAttr / 5); the game's own row here.
        [Fact]
        public void ALeagueRowsInfoShowsThePlayersAttributes()
        {
            try
            {
                Click("ViewRoot/MainView/RankingButton", VC_League.delayTime + 1f);
                Func<ButtonClick> row = () => UnityEngine.Object.FindObjectsOfType<ButtonClick>().FirstOrDefault(b => b.PlayerId == DataCenter.Instance.MyId);
                FramesUntil(() => row() != null);
                PlayerHost.Commands.Click(row().gameObject);
                FramesUntil(() => Lookup("WinRoot/RankingView1/Win_ClubMemberInfo(Clone)/Attribute")?.gameObject.activeSelf == true);
                Assert.Equal(EquipManager.GetTotalAttr(DataCenter.Instance.MyAttributes).ToString("N1"),
                    Find("WinRoot/RankingView1/Win_ClubMemberInfo(Clone)/Attribute/AttributeText").GetComponent<Text>().text);
            }
            finally
            {
                ViewManager.Instance.CloseAllWindow();
                ViewManager.Instance.SwitchView("Main/MainView");
                PlayerHost.Commands.Frames(1f);
            }
        }
    }
}
