/*
 * Drives the booted game and a local game server from tests. OtherPlayer opens extra socket
 * connections that log in as guests and read the server's frames on a background thread, so a test
 * can act as a second player and wait for the replies it expects. ClubTests share the booted
 * game's server and player, tap through the UI with PlayerHost.Commands, and run frames until the
 * client's DataCenter or its views show the outcome. Their constructor and Dispose give and take
 * back the diamonds and fans a club needs around each test. ClubRuleTests and LeagueTests each
 * start a server of their own and check its rules through OtherPlayer connections alone.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Another player beside the booted game: a plain connection to the server's game port that speaks the client's
    /// frames (NetClient.Encode and DecodeBody) and keeps what it receives.
    /// </summary>
    class OtherPlayer : IDisposable
    {
        readonly TcpClient tcp = new TcpClient();
        /// <summary>
        /// The reader thread appends every decoded message here and Wait reads them. Every access
        /// goes under a lock on this list.
        /// </summary>
        readonly List<IMessage> received = new List<IMessage>();
        /// <summary>
        /// Set from the login reply. The tests use it to reach this player's data on the server
        /// (PlayerById) and to find it among club members.
        /// </summary>
        public uint Id;

        public OtherPlayer(GameServer.Server server, string name)
        {
            tcp.Connect("127.0.0.1", server.GamePort);
            // The reader starts before the first request so that its reply is caught. As a
            // background thread it does not keep the test process alive.
            new Thread(Read) { IsBackground = true }.Start();
            // Login and profile load run in this order, each waiting up to 10 s for its reply, so
            // the constructor returns only once both replies have come.
            Id = Ask<LoginMsg>(new LoginMsg { Type = "guest", Nickname = name, Gender = "male" }).Id;
            Ask<LoadProfileMsg>(new LoadProfileMsg());
        }

        void Read()
        {
            var stream = tcp.GetStream();
            var head = new byte[4];
            try
            {
                // Runs until Fill meets a closed stream or Dispose closes the client; the
                // IOException or ObjectDisposedException this raises ends the thread quietly.
                while (true)
                {
                    Fill(stream, head, 4);
                    // The first 16-bit value, in the machine's byte order, less 2 is the body's
                    // size: 12 gives a 10-byte body. The second value goes to DecodeBody with the
                    // body.
                    int length = BitConverter.ToInt16(head, 0) - 2;
                    var body = new byte[length];
                    Fill(stream, body, length);
                    var message = NetClient.DecodeBody(BitConverter.ToInt16(head, 2), body, 0, length);
                    lock (received)
                        received.Add(message);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        static void Fill(NetworkStream stream, byte[] buffer, int count)
        {
            // Read may return fewer bytes than asked, so this loops until count bytes are in.
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                // A read of 0 bytes means the peer closed. It becomes an IOException that stops
                // the reader loop.
                if (n == 0)
                    throw new IOException("closed");
                read += n;
            }
        }

        public void Send(IMessage message)
        {
            // Encode gives the whole frame, and its bytes are written as they are.
            var frame = NetClient.Encode(message);
            tcp.GetStream().Write(frame, 0, frame.Length);
        }

        /// <summary>The last message of a type received, waiting for one that matches.</summary>
        public T Wait<T>(Func<T, bool> match = null) where T : class, IMessage
        {
            // Polls every 5 ms for up to 10 s of real time, then throws a TimeoutException naming
            // the type.
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed.TotalSeconds < 10)
            {
                lock (received)
                {
                    // Nothing is removed here, so a later Wait for the same type can return this
                    // message again unless Ask has cleared it.
                    var found = received.OfType<T>().LastOrDefault(m => match == null || match(m));
                    if (found != null)
                        return found;
                }
                Thread.Sleep(5);
            }
            throw new TimeoutException("no " + typeof(T).Name);
        }

        public T Ask<T>(IMessage request) where T : class, IMessage
        {
            // Dropping older messages of the reply type first means Wait can only return one that
            // arrived after this clearing, normally the reply to this request.
            lock (received)
                received.RemoveAll(m => m is T);
            Send(request);
            return Wait<T>();
        }

        public void Dispose()
        {
            // Closing the connection also ends the reader thread through the exception it causes
            // in Read.
            tcp.Close();
        }
    }

    /// <summary>
    /// The club of the booted game's player, against the fixture's server: given the diamonds and the fans (stadium 3, that
    /// of 1000 fans) that a club asks for, and put back as they were afterwards.
    /// </summary>
    public class ClubTests : IClassFixture<BootedGame>, IDisposable
    {
        readonly GameServer.Server server;
        readonly GameServer.Session session;
        /// <summary>
        /// stadiums is the object StadiumsOf returns, changed in place. stadiumsBefore is a copy
        /// that Dispose uses to put its two stadium numbers back.
        /// </summary>
        readonly LoadStadiumsMsg stadiums, stadiumsBefore;
        /// <summary>
        /// The fans added for this test, taken back in Dispose. It is 0 when the player already had
        /// 1000 or more.
        /// </summary>
        readonly int fans;

        public ClubTests(BootedGame game)
        {
            // The booted game's server is a private static field of BootedGame. It is read by
            // reflection so these tests act on the same server that holds the game's session.
            server = (GameServer.Server)typeof(BootedGame).GetField("server", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            session = server.SessionOf(DataCenter.Instance.MyId);
            // StadiumsOf is private to the server, so it is also reached by reflection.
            stadiums = (LoadStadiumsMsg)typeof(GameServer.Server).GetMethod("StadiumsOf", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(server, new object[] { session.Player });
            stadiumsBefore = stadiums.Clone();
            // Stadium 3, reached already (no rise to show) when the main menu asks for it again.
            stadiums.MaxStaNum = stadiums.PreStaNum = 3;
            // xUnit builds a new instance for each test, so this constructor and Dispose run
            // around every Fact.
            server.Add(session, PLAYER_DATA.PpDiamond, 500);
            // Tops the fans up to 1000. A player with 300 gets 700, and one with 1200 gets none
            // rather than a negative amount.
            fans = Math.Max(0, 1000 - (int)session.Player.Fans);
            server.Add(session, PLAYER_DATA.PpFans, fans);
            // Reloads the main view and runs a second of frames so that it shows the changed
            // amounts before a test taps anything.
            ViewManager.Instance.SwitchView("Main/MainView");
            PlayerHost.Commands.Frames(1f);
        }

        public void Dispose()
        {
            // Dissolving the club lets the next test start without one. The diamonds and fans
            // added in the constructor are then taken back.
            Game.Instance.SendExternalMsg(new DissolveClubMsg());
            server.Add(session, PLAYER_DATA.PpDiamond, -500);
            server.Add(session, PLAYER_DATA.PpFans, -fans);
            stadiums.MaxStaNum = stadiumsBefore.MaxStaNum;
            stadiums.PreStaNum = stadiumsBefore.PreStaNum;
            // Closing all windows and returning to the main view leaves the UI as the next test's
            // constructor expects it.
            ViewManager.Instance.CloseAllWindow();
            ViewManager.Instance.SwitchView("Main/MainView");
            PlayerHost.Commands.Frames(1f);
        }

        static GameObject Find(string path)
        {
            // Paths are relative to the Canvas object: ViewRoot/… for views and WinRoot/… for
            // windows.
            return GameObject.Find("Canvas").transform.Find(path).gameObject;
        }

        [Fact]
        public void CreateApplyAndAcceptMakeTheApplicantAMember()
        {
            // No club yet: the club button opens the join view, and its create button the creation view.
            PlayerHost.Commands.Click(Find("ViewRoot/MainView/ClubButton"));
            PlayerHost.Commands.Frames(1f);
            PlayerHost.Commands.Click(Find("ViewRoot/JoinClubView/CreateClubButton"));
            PlayerHost.Commands.Frames(0.5f);
            PlayerHost.Commands.Type(Find("ViewRoot/CreatClubView/ClubNameInputField"), "Strikers");
            PlayerHost.Commands.Type(Find("ViewRoot/CreatClubView/ClubDescribeInputField"), "Come and play");
            PlayerHost.Commands.Click(Find("ViewRoot/CreatClubView/ConfirmButton"));
            // Read after the form is confirmed and just before the creating tap, so the later
            // assert sees only the creation cost (CreateClubCost) taken.
            int diamonds = (int)DataCenter.Instance.MyPlayerMsg.BasicData.Diamond;
            PlayerHost.Commands.Click(Find("ViewRoot/CreatClubView/CreateClubButton"));
            PlayerHost.Commands.Frames(1f);
            Assert.Equal("Club/ClubView", ViewManager.Instance.CurrentViewID);
            var club = DataCenter.Instance.myClubDataMsg.Club;
            Assert.Equal("Strikers", club.ClubName);
            Assert.Equal(diamonds - DataCenter.Instance.clubConfigMsg.CreateClubCost, (int)DataCenter.Instance.MyPlayerMsg.BasicData.Diamond);

            // The club needs approval: the other player's request reaches the president, who accepts it in the apply part.
            using (var applicant = new OtherPlayer(server, "Applicant"))
            {
                applicant.Send(new JoinClubMsg { ClubId = club.ClubId, ClubName = club.ClubName });
                // The polling pattern used throughout: up to 100 steps of 0.1 s of frames,
                // stopping as soon as the condition holds. If it never holds, the loop just ends
                // and the next step or assert fails.
                for (int i = 0; i < 100 && DataCenter.Instance.allJoinClubRequestsMsg.Requests.Count == 0; i++)
                    PlayerHost.Commands.Frames(0.1f);
                PlayerHost.Commands.Click(Find("ViewRoot/ClubView/ClubNotMemberBg/ClubApplyButton2"));
                PlayerHost.Commands.Frames(0.5f);
                // The agree button of the applicant's request row, which exists only once the
                // apply part has loaded the requests.
                PlayerHost.Commands.Click(Find("WinRoot/ClubView/Win_ApplyPart(Clone)/ApplyScrollView/ApplyContent/VC_ApplyPlayer(Clone)/AgreeButton"));

                // On the applicant's side, the newest MyClubDataMsg that carries a club is the
                // server's notice that the request was accepted.
                var joined = applicant.Wait<MyClubDataMsg>(m => m.Club != null);
                Assert.Equal(ClubState.FirstJoin, joined.State);
                Assert.Equal(club.ClubId, joined.Club.ClubId);
                // The president's member list may update after the applicant's notice, so this
                // polls for two members: president and applicant.
                for (int i = 0; i < 100 && DataCenter.Instance.myClubDataMsg.Members.Count < 2; i++)
                    PlayerHost.Commands.Frames(0.1f);
                Assert.Contains(DataCenter.Instance.myClubDataMsg.Members, m => m.UserId == applicant.Id && m.JobPos == ClubJobPos.NormalMember);
                // The new member also receives a system chat message of type CctJoinUs.
                Assert.Equal(ClubBroadCastType.CctJoinUs, applicant.Wait<ClubChatSysMsg>().Type);
            }
        }

        [Fact]
        public void ClubRankingMarksTheOwnClub()
        {
            // A club with more fans ranks first, so the own club is second.
            using (var rival = new OtherPlayer(server, "Rival"))
            {
                var data = server.PlayerById(rival.Id);
                // Set directly on the server's data, so the rival outranks the own club by fans
                // and can afford a club.
                data.Fans = 5000;
                data.Diamond = 500;
                var create = new CreateClubMsg { ClubName = "Rivals", ClubDesc = "x", Flag1Color = "FFFFFFFF", Flag2Color = "FFFFFFFF" };
                Assert.True(rival.Ask<CreateClubMsg>(create).Succeeded);
                // The same message object is reused for the game's own club, with only the name
                // changed.
                create.ClubName = "Marked";
                Game.Instance.SendExternalMsg(create);
                for (int i = 0; i < 100 && DataCenter.Instance.myClubDataMsg?.Club == null; i++)
                    PlayerHost.Commands.Frames(0.1f);
                PlayerHost.Commands.Click(Find("ViewRoot/MainView/RankingButton"));
                // The ranking's tabs take taps once the league tab has set up.
                PlayerHost.Commands.Frames(VC_League.delayTime + 1f);
                // This tab shows the club ranking, whose content lies under VC_ClubRank.
                PlayerHost.Commands.Click(Find("ViewRoot/RankingView1/ButtomImage/FriendBtn"));
                var content = Find("ViewRoot/RankingView1/VC_ClubRank/Content").transform;
                for (int i = 0; i < 100 && content.childCount < 2; i++)
                    PlayerHost.Commands.Frames(0.1f);
                // A row counts as marked only when its IdentifireImage is active. Exactly one row,
                // named Marked, must be.
                var marked = content.GetComponentsInChildren<VC_ClubInfo>().Where(c => c.transform.Find("IdentifireImage").gameObject.activeSelf);
                Assert.Equal(new[] { "Marked" }, marked.Select(c => c.transform.Find("Name").GetComponent<UnityEngine.UI.Text>().text));
            }
        }

        // Level 2 (up and down 0.2, groups of 30 in the League table) with a group of five: the league tab's relegation header
        // stands before the last place, by the group's own size.
        [Fact]
        public void ASmallLeagueGroupShowsTheRelegationHeaderBeforeItsLastPlace()
        {
            // On Mondays (UTC) the league tab shows a level above the first with no table (VC_League.LeagueStoped).
            if (DateTime.UtcNow.DayOfWeek == DayOfWeek.Monday)
                return;
            // Four more players make a group of five with the game's own player once all are on
            // level 2.
            var others = Enumerable.Range(1, 4).Select(i => new OtherPlayer(server, "Group" + i)).ToList();
            try
            {
                // Levels are set directly on the server's league data for each player.
                others.ForEach(p => server.LeagueOf(server.PlayerById(p.Id)).Lv = 2);
                server.LeagueOf(session.Player).Lv = 2;
                // The main view is shown again, then frames run until the client's league group
                // lists all five players.
                ViewManager.Instance.SwitchView("Main/MainView");
                for (int i = 0; i < 100 && DataCenter.Instance.leagueGroupDataList.Count != 5; i++)
                    PlayerHost.Commands.Frames(0.1f);
                PlayerHost.Commands.Click(Find("ViewRoot/MainView/RankingButton"));
                PlayerHost.Commands.Frames(VC_League.delayTime + 4f);
                var content = Find("ViewRoot/RankingView1/VC_League/LeagueScrollView/Viewport/LeaguePlayerContent").transform;
                // 0.2 of five is one place each way, so the up header follows place 1 and the down
                // header comes before place 5.
                Assert.Equal(new[] { "LeaguePlayerItem1", "QualificationZoneUp(Clone)", "LeaguePlayerItem2", "LeaguePlayerItem3", "LeaguePlayerItem4",
                    "QualificationZoneDown(Clone)", "LeaguePlayerItem5" }, content.Cast<Transform>().Select(t => t.name));
            }
            finally
            {
                // Puts the own player back on level 1 whether or not the asserts passed.
                server.LeagueOf(session.Player).Lv = 1;
                others.ForEach(p => p.Dispose());
            }
        }

        static void CreateClub(string name)
        {
            Game.Instance.SendExternalMsg(new CreateClubMsg { ClubName = name, ClubDesc = "x", Flag1Color = "FFFFFFFF", Flag2Color = "FFFFFFFF" });
            // Sent as if by the game itself, then polled until the client's club data names this
            // club.
            for (int i = 0; i < 100 && DataCenter.Instance.myClubDataMsg?.Club?.ClubName != name; i++)
                PlayerHost.Commands.Frames(0.1f);
        }

        [Fact]
        public void TheInfoWindowKeepsTheClubNameWhenTheSettingsClose()
        {
            CreateClub("Settled");
            PlayerHost.Commands.Click(Find("ViewRoot/MainView/HeadImage"));
            for (int i = 0; i < 100 && !ViewManager.Instance.IsWindowOpen("PlayerInfo/Win_PlayerInfoView"); i++)
                PlayerHost.Commands.Frames(0.1f);
            // The settings window opens over the info window. Closing it must leave the info
            // window's club text as it was.
            PlayerHost.Commands.Click(Find("WinRoot/MainView/Win_PlayerInfoView(Clone)/SetButton"));
            PlayerHost.Commands.Frames(0.5f);
            PlayerHost.Commands.Click(Find("WinRoot/MainView/Win_Settings(Clone)/CloseButton"));
            PlayerHost.Commands.Frames(0.5f);
            Assert.Equal("Settled", Find("WinRoot/MainView/Win_PlayerInfoView(Clone)/ClubButton/ClubText").GetComponent<UnityEngine.UI.Text>().text);
        }

        // The club part's invite row opens the world chat over it; a head tapped there opens the member window from the
        // club part, where the commander gets no remove or promote button for a player outside the club.
        [Fact]
        public void TheCommanderGetsNoMemberButtonsForAPlayerOutsideTheClub()
        {
            CreateClub("Keepers");
            using (var outsider = new OtherPlayer(server, "Outsider"))
            {
                // The outsider's chat line is the one the test later taps, so it is sent before
                // the chat opens.
                outsider.Send(new ChatMsg { MessageContent = "Hi" });
                PlayerHost.Commands.Click(Find("ViewRoot/MainView/ClubButton"));
                PlayerHost.Commands.Frames(1f);
                PlayerHost.Commands.Click(Find("ViewRoot/ClubView/ClubNotMemberBg/ClubButton2"));
                PlayerHost.Commands.Frames(0.5f);
                PlayerHost.Commands.Click(Find("WinRoot/ClubView/Win_MyClubPart(Clone)/MemberScrollView/MemberContent/VC_ClubThirdItem(Clone)/InviteButton"));
                PlayerHost.Commands.Frames(0.5f);
                // A function rather than a value, because the line appears only after frames have
                // run. Each call picks the item whose name text is Outsider.
                Func<OtherChatItem> line = () => UnityEngine.Object.FindObjectsOfType<OtherChatItem>()
                    .FirstOrDefault(c => c.transform.Find("Chat_Bg/MyNameText").GetComponent<UnityEngine.UI.Text>().text == "Outsider");
                for (int i = 0; i < 100 && line() == null; i++)
                    PlayerHost.Commands.Frames(0.1f);
                // Tapping the head in the chat line opens the member window for the outsider.
                PlayerHost.Commands.Click(line().transform.Find("Head").gameObject);
                for (int i = 0; i < 100 && !ViewManager.Instance.IsWindowOpen("Club/Win_ClubMemberInfo"); i++)
                    PlayerHost.Commands.Frames(0.1f);
                var info = Find("WinRoot/ClubView/Win_ClubMemberInfo(Clone)").transform;
                Assert.Equal("Outsider", info.Find("NickNameText").GetComponent<UnityEngine.UI.Text>().text);
                // The outsider is not in Keepers, so neither the first nor the third button may
                // show.
                Assert.False(info.Find("FirstBtn").gameObject.activeSelf || info.Find("ThirdBtn").gameObject.activeSelf);
            }
        }

        [Fact]
        public void LeagueRewardReplyOpensTheGifts()
        {
            // An hour of league coins, taken in the reward window as the main menu's reward button opens it.
            server.LeagueOf(session.Player).LastCoinTime -= 3600;
            // The client's own time of the last taken reward is moved back by the same hour.
            DataCenter.Instance.LastGetLeagueRewardTime -= 3600;
            ViewManager.Instance.OpenWindow("LeagueReward/Win_LeagueReward");
            PlayerHost.Commands.Frames(0.5f);
            PlayerHost.Commands.Click(Find("WinRoot/MainView/Win_LeagueReward(Clone)/GetRewardButton"));
            for (int i = 0; i < 100 && !ViewManager.Instance.IsWindowOpen("Cartas/Win_RecieveGifts"); i++)
                PlayerHost.Commands.Frames(0.1f);
            Assert.True(ViewManager.Instance.IsWindowOpen("Cartas/Win_RecieveGifts"));
            // The blocking window must be gone once the gifts show.
            Assert.False(ViewManager.Instance.IsWindowOpen("EmptyBlockWindow"));
            // The coins (the client's fixed id 10001) get their icon, at the coins' scale (CartasGift.coinScale, 0.8).
            var gift = UnityEngine.Object.FindObjectOfType<Win_RecieveGifts>().GetComponentInChildren<CartasGift>();
            Assert.Equal(Vector3.one * 0.8f, gift.transform.Find("GiftIcon").localScale);
        }
    }

    /// <summary>The club's rules, with players on plain connections who start with diamonds and fans.</summary>
    public class ClubRuleTests : IDisposable
    {
        /// <summary>
        /// Each test gets a fresh server, started in the constructor and stopped in Dispose, whose
        /// players start with these amounts.
        /// </summary>
        readonly GameServer.Server server = new GameServer.Server(0) { StartDiamonds = 150, StartFans = 1500 };

        public ClubRuleTests()
        {
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }

        [Fact]
        public void TooFewDiamondsCreateNoClub()
        {
            using (var poor = new OtherPlayer(server, "Poor"))
            {
                var create = new CreateClubMsg { ClubName = "First", ClubDesc = "x", Switch = JoinSwitch.JoinOn };
                Assert.True(poor.Ask<CreateClubMsg>(create).Succeeded);
                poor.Send(new ExitClubMsg());
                // Waiting for the exit reply ensures the player has left its club before the
                // second creation is asked for.
                poor.Wait<ExitClubMsg>();
                create.ClubName = "Second";
                Assert.False(poor.Ask<CreateClubMsg>(create).Succeeded);
                // Starting from 150 diamonds, 50 left means 100 were taken across both attempts.
                Assert.Equal(50u, server.PlayerById(poor.Id).Diamond);
            }
        }
    }

    /// <summary>The league's and the rankings' rules, with players on plain connections.</summary>
    public class LeagueTests : IDisposable
    {
        readonly GameServer.Server server = new GameServer.Server(0);
        readonly List<OtherPlayer> players = new List<OtherPlayer>();

        public LeagueTests()
        {
            server.Start();
        }

        public void Dispose()
        {
            players.ForEach(p => p.Dispose());
            server.Stop();
        }

        /// <summary>
        /// Logs in a new player, then sets its fans and league level directly on the server's data.
        /// Dispose closes every player added here.
        /// </summary>
        OtherPlayer Join(string name, uint fans, uint lv)
        {
            var p = new OtherPlayer(server, name);
            players.Add(p);
            var data = server.PlayerById(p.Id);
            data.Fans = fans;
            server.LeagueOf(data).Lv = lv;
            return p;
        }

        [Fact]
        public void SettlementMovesTheFirstPlacesUpAndTheLastDownByTheTablesRatios()
        {
            // League 2 (up and down 0.2) has five players: one goes up, one down; league 1 (up 0.2, down 0) has five: one goes up.
            var second = new[] { Join("A", 900, 2), Join("B", 800, 2), Join("C", 700, 2), Join("D", 600, 2), Join("E", 500, 2) };
            var first = new[] { Join("F", 400, 1), Join("G", 300, 1), Join("H", 200, 1), Join("I", 100, 1), Join("J", 0, 1) };
            server.SettleLeague();

            // Each player's own LeagueSettledMsg gives its new group. In league 2 its LastPlace
            // follows fans, from A with 900 first to E with 500 fifth.
            var levels = players.ToDictionary(p => p, p => p.Wait<LeagueSettledMsg>().Group);
            Assert.Equal(new uint[] { 3, 2, 2, 2, 1 }, second.Select(p => levels[p].LeagueLv));
            Assert.Equal(new uint[] { 2, 1, 1, 1, 1 }, first.Select(p => levels[p].LeagueLv));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, second.Select(p => levels[p].LastPlace));
            Assert.All(second, p => Assert.Equal(2u, levels[p].LastLeagueLv));
        }

        [Fact]
        public void GlobalRankingIsOrderedByFans()
        {
            // The players join out of fan order, so the board's order must come from sorting by
            // fans.
            var low = Join("Low", 10, 1);
            var high = Join("High", 3000, 1);
            var middle = Join("Middle", 700, 1);
            var board = low.Ask<LeaderBoardMsg>(new LeaderBoardMsg());

            Assert.Equal(new[] { "High", "Middle", "Low" }, board.LeaderboardInfo.Select(c => c.Name));
            Assert.Equal(new uint[] { 1, 2, 3 }, board.LeaderboardInfo.Select(c => c.Rank));
            // Low made the request, so its own entry holds the last rank.
            Assert.Equal(3u, board.MyLeaderboardInfo.Rank);
        }
    }
}
