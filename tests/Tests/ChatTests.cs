/*
 * Drives the booted game's chat window through clicks and typing while a second player on the same
 * local server talks to it, checking that chat lines reach both sides and that an invite to a
 * match goes through request, confirmation, time-out, give-up and exit as both the server messages
 * and the UI show. The chat tests share one booted game and its server, read that server from the
 * fixture by reflection, and close the chat window after each test. Side and DuelTests instead
 * start a fresh server for each test and play a whole invite match over two raw connections,
 * stepping each round in the order the server needs.
 */
using System;
using System.Linq;
using System.Reflection;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>World chat and the invite to a match between the booted game and another player on the same server.</summary>
    public class ChatTests : IClassFixture<BootedGame>, IDisposable
    {
        // The chat window closes after each test, so that the main menu is as the other tests find it.
        public void Dispose()
        {
            // GameObject.Find sees only active objects, so a hidden chat window is skipped and
            // nothing is clicked.
            var chat = GameObject.Find("Win_Chat(Clone)");
            if (chat != null)
            {
                // The second of frames after the exit click lets the window close before the next
                // test looks for the main menu.
                PlayerHost.Commands.Click(chat.transform.Find("EixtButton").gameObject);
                PlayerHost.Commands.Frames(1f);
            }
        }

        static GameServer.Server Server
        {
            // Reads the fixture's private static field by reflection, so OtherPlayer and the
            // invite timeout act on the same server the booted game is connected to.
            get { return (GameServer.Server)typeof(BootedGame).GetField("server", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        static Transform Find(string path)
        {
            // Paths are taken from the root object named Canvas; a path that is not there gives
            // null, and the callers then fail at .gameObject.
            return GameObject.Find("Canvas").transform.Find(path);
        }

        static Transform OpenChat()
        {
            // The window is opened only when none is shown, so a test can call this whether or not
            // an earlier step left it open; the second of frames lets the click create the window.
            if (GameObject.Find("Win_Chat(Clone)") == null)
            {
                PlayerHost.Commands.Click(Find("ViewRoot/MainView/ChatButton").gameObject);
                PlayerHost.Commands.Frames(1f);
            }
            return GameObject.Find("Win_Chat(Clone)").transform;
        }

        static string[] Lines(Transform chat)
        {
            // Includes inactive Text components and keeps those named ChatContentText, giving the
            // text of each line under the item.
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
                // The other player must get the line with the booted game's id as its sender.
                Assert.Equal(DataCenter.Instance.MyId, other.Wait<ChatMsg>(m => m.MessageContent == "Hello world").UserId);

                // No UserId is set here; the line is checked on the booted game's side only by its
                // content.
                other.Send(new ChatMsg { MessageContent = "Hello back" });
                PlayerHost.Commands.Frames(1f);
                var content = chat.Find("WorldScroll View/Viewport/WorldChatContent");
                // The booted game's own line must sit under a MyChatItem and the other's under an
                // OtherChatItem, so each Contains also checks on which side a line is drawn.
                Assert.Contains("Hello world", content.GetComponentsInChildren<MyChatItem>().SelectMany(i => Lines(i.transform)));
                Assert.Contains("Hello back", content.GetComponentsInChildren<OtherChatItem>().SelectMany(i => Lines(i.transform)));
            }
        }
    
        static Transform Card(Transform chat, string id)
        {
            // Single throws when no card, or more than one, carries the id, so a missing or
            // doubled invite card fails the test here.
            return chat.GetComponentsInChildren<VC_InviteFight>().Single(c => c.MessageId == id).transform;
        }

        // The booted game invites from the chat's VS button, the other player takes the card, the inviter starts it from
        // its toast: both are sent to the match. The other side then leaves before the match, and the booted game is
        // sent back to the main menu.
        [Fact]
        public void AcceptedInviteStartsTheMatchForBoth()
        {
            using (var other = new OtherPlayer(Server, "Responder"))
            {
                var chat = OpenChat();
                // Read before the click so the label can be checked against one use fewer: 5
                // remaining before the click must show "4" after it.
                uint times = DataCenter.Instance.MyPlayerMsg.BasicData.InviteFightRemainTimes;
                PlayerHost.Commands.Click(chat.Find("Bottom/Vs").gameObject);
                // The other player waits for the server's broadcast of the booted game's invite;
                // its MessageId is what the later messages are matched on.
                var invite = other.Wait<InviteFightMsg>(m => m.InviterId == DataCenter.Instance.MyId && m.InviteFightGameState.FightPhase == InviteFightPhase.Invite);
                PlayerHost.Commands.Frames(1f);
                Assert.Equal((times - 1).ToString(), chat.Find("Bottom/Vs/Image/RemainTime").GetComponent<Text>().text);

                // The reply is built from the invite, keeping its MessageId and state, with only
                // the phase and the responder changed.
                var request = invite.Clone();
                request.InviteFightGameState.FightPhase = InviteFightPhase.RequestFight;
                request.ResponseUserId = other.Id;
                other.Send(request);
                GameObject toast = null;
                // Polls in tenths of a second for up to 50 steps, as the toast appears only after
                // the server has passed the request on to the inviter.
                for (int i = 0; i < 50 && toast == null; i++)
                {
                    PlayerHost.Commands.Frames(0.1f);
                    toast = GameObject.Find("FightToast(Clone)");
                }
                Assert.Contains("Responder", toast.transform.Find("toastText").GetComponent<Text>().text);
                // Starting from the toast is the inviter's confirmation; the other side must then
                // get the match start and the Fighting phase for the same invite.
                PlayerHost.Commands.Click(toast.transform.Find("StartMatch").gameObject);

                Assert.Equal(1u, other.Wait<StartInviteMatch>().StadiumId);
                Assert.Equal(InviteFightPhase.Fighting, other.Wait<InviteFightMsg>(m => m.MessageId == invite.MessageId && m.InviteFightGameState.FightPhase == InviteFightPhase.Fighting).InviteFightGameState.FightPhase);
                PlayerHost.Commands.Frames(0.5f);
                Assert.Equal("GameCore/MatchView", ViewManager.Instance.CurrentViewID);
                Assert.True(Game.Instance.IsInviteFight);

                // Cancelling before the match must make the server confirm the cancel to the
                // sender and end the invite as AbnormalExit, after which the booted game returns
                // to the main view.
                other.Send(new CancelChallengeMsg());
                other.Wait<ChallengeCanceledMsg>();
                other.Wait<InviteFightMsg>(m => m.MessageId == invite.MessageId && m.InviteFightGameState.FightPhase == InviteFightPhase.AbnormalExit);
                PlayerHost.Commands.Frames(0.5f);
                Assert.Equal("Main/MainView", ViewManager.Instance.CurrentViewID);
            }
        }

        // An invite that nobody takes runs out: its card shows the time-out.
        [Fact]
        public void UnansweredInviteTimesOut()
        {
            // Cuts the server's invite lifetime to one second; the finally block sets it back to
            // 60 because the server is shared with the other tests of this class.
            Server.InviteSeconds = 1;
            try
            {
                var chat = OpenChat();
                PlayerHost.Commands.Click(chat.Find("Bottom/Vs").gameObject);
                PlayerHost.Commands.Frames(1f);
                // The newest card is this invite's, since the click has just added it.
                var id = chat.GetComponentsInChildren<VC_InviteFight>().Last().MessageId;
                Transform card = null;
                var clock = System.Diagnostics.Stopwatch.StartNew();
                // Waits by wall clock, at most ten seconds, until the card shows its Fighting
                // part, looking the card up afresh on each pass.
                while (clock.Elapsed.TotalSeconds < 10 && (card == null || !card.Find("Fight/Fighting").gameObject.activeSelf))
                {
                    PlayerHost.Commands.Frames(0.1f);
                    card = Card(chat, id);
                }
                Assert.Equal(InviteFightError.TimeOut, card.GetComponent<VC_InviteFight>().fightMsg.Error);
                // The state text must be the localized text for the time-out key, taken through
                // TextManager rather than written out.
                Assert.Equal((string)TextManager.Instance["TXT_00520"], card.Find("Fight/Fighting/FightingStateText").GetComponent<Text>().text);
            }
            finally
            {
                Server.InviteSeconds = 60;
            }
        }

        // The booted game takes another player's invite and waits; the inviter gives up: the wait ends with its alert.
        [Fact]
        public void InviterGivingUpEndsTheRespondersWait()
        {
            using (var other = new OtherPlayer(Server, "Inviter"))
            {
                var chat = OpenChat();
                // Only the phase is set; the server fills in the inviter and the message id, and
                // the next line waits for that echo.
                other.Send(new InviteFightMsg { InviteFightGameState = new IniviteFightGameState { FightPhase = InviteFightPhase.Invite } });
                var invite = other.Wait<InviteFightMsg>(m => m.InviterId == other.Id);
                PlayerHost.Commands.Frames(1f);
                // Tapping the card's panel is the booted game's request to take the invite.
                PlayerHost.Commands.Click(Card(chat, invite.MessageId).Find("Fight/TapPanel").gameObject);
                // The server asks the inviter to confirm and names the booted game as responder.
                var wait = other.Wait<InviteFightMsg>(m => m.MessageId == invite.MessageId && m.InviteFightGameState.FightPhase == InviteFightPhase.WaitInviterConfirm);
                Assert.Equal(DataCenter.Instance.MyId, wait.ResponseUserId);
                PlayerHost.Commands.Frames(0.5f);
                // While it waits for the inviter, the booted game shows a blocking window.
                Assert.NotNull(BlockWindow.Instacne);

                // The give-up reuses the waiting message so its MessageId ties it to the same
                // card.
                var giveUp = wait.Clone();
                giveUp.InviteFightGameState.FightPhase = InviteFightPhase.InviterGiveUp;
                other.Send(giveUp);
                PlayerHost.Commands.Frames(1f);
                Assert.True(BlockWindow.Instacne == null);
                Assert.Equal(InviteFightError.GiveUp, Card(chat, invite.MessageId).GetComponent<VC_InviteFight>().fightMsg.Error);
                var alert = GameObject.Find("ConfirmBox(Clone)");
                // The alert text is the give-up template with the inviter's nickname filled in.
                Assert.Equal(string.Format((string)TextManager.Instance["TXT_00522"], "Inviter"), alert.transform.Find("BG/conmessage").GetComponent<Text>().text);
                // Closing the alert leaves the menu free for the next test.
                PlayerHost.Commands.Click(alert.transform.Find("confirmBtn").gameObject);
                PlayerHost.Commands.Frames(1f);
            }
        }
}

    /// <summary>A player on a plain connection that takes the messages it receives in order, each once.</summary>
    class Side : IDisposable
    {
        readonly System.Net.Sockets.TcpClient tcp = new System.Net.Sockets.TcpClient();
        /// <summary>
        /// Filled by the reader thread and emptied by Next on the test's thread; both lock the
        /// list.
        /// </summary>
        readonly System.Collections.Generic.List<Google.Protobuf.IMessage> received = new System.Collections.Generic.List<Google.Protobuf.IMessage>();
        public uint Id;

        public Side(GameServer.Server server, string name)
        {
            // Connects to the server's game port on this machine and starts collecting replies
            // before the login is sent.
            tcp.Connect("127.0.0.1", server.GamePort);
            new System.Threading.Thread(Read) { IsBackground = true }.Start();
            Send(new LoginMsg { Type = "guest", Nickname = name, Gender = "male" });
            // The constructor returns only once the login and profile replies are in, so the
            // player has its id before a test uses it.
            Id = Next<LoginMsg>().Id;
            Send(new LoadProfileMsg());
            Next<LoadProfileMsg>();
        }

        /// <summary>
        /// Each frame is a 4-byte header and a body: the first two header bytes hold a length two
        /// more than the body's size, so 10 means an 8-byte body, and the next two hold the message
        /// type passed to NetClient.DecodeBody; both are read with BitConverter in the machine's
        /// byte order.
        /// </summary>
        void Read()
        {
            var stream = tcp.GetStream();
            var head = new byte[4];
            try
            {
                while (true)
                {
                    Fill(stream, head);
                    var body = new byte[BitConverter.ToInt16(head, 0) - 2];
                    Fill(stream, body);
                    var message = NetClient.DecodeBody(BitConverter.ToInt16(head, 2), body, 0, body.Length);
                    lock (received)
                        received.Add(message);
                }
            }
            catch (System.IO.IOException) { }
            catch (ObjectDisposedException) { }
        }

        static void Fill(System.Net.Sockets.NetworkStream stream, byte[] buffer)
        {
            // A network read can return fewer bytes than asked, so this reads until the buffer is
            // full; a read of zero means the connection closed and becomes an IOException.
            for (int read = 0; read < buffer.Length;)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                    throw new System.IO.IOException("closed");
                read += n;
            }
        }

        public void Send(Google.Protobuf.IMessage message)
        {
            var frame = NetClient.Encode(message);
            tcp.GetStream().Write(frame, 0, frame.Length);
        }

        /// <summary>The first message of a type (that matches) not taken yet, which is then taken.</summary>
        public T Next<T>(Func<T, bool> match = null) where T : class, Google.Protobuf.IMessage
        {
            // Polls every 5 ms for up to ten seconds, then throws a TimeoutException naming the
            // type; messages of other types, or that don't match, stay for later calls, so a test
            // can take them in any order.
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (clock.Elapsed.TotalSeconds < 10)
            {
                lock (received)
                {
                    for (int i = 0; i < received.Count; i++)
                    {
                        var m = received[i] as T;
                        if (m != null && (match == null || match(m)))
                        {
                            received.RemoveAt(i);
                            return m;
                        }
                    }
                }
                System.Threading.Thread.Sleep(5);
            }
            throw new TimeoutException("no " + typeof(T).Name);
        }

        /// <summary>Whether a message of a type has come and is not taken yet.</summary>
        public bool Has<T>() where T : class, Google.Protobuf.IMessage
        {
            // Only looks, so a later Next still gets the message.
            lock (received)
                return received.OfType<T>().Any();
        }

        public void Dispose()
        {
            tcp.Close();
        }
    }

    /// <summary>The match between two players that an invite starts, on the server's side.</summary>
    public class DuelTests : IDisposable
    {
        readonly GameServer.Server server;

        public DuelTests()
        {
            // The server reads the stadiums from the repository's tables, where the engine stand-in's dataPath points.
            PlayerHost.Boot.SetPaths(System.IO.Directory.GetCurrentDirectory(), System.IO.Path.Combine(System.IO.Path.GetTempPath(), "duel-test-" + Guid.NewGuid()));
            // Each test gets its own server, stopped in Dispose, with MatchMakingSeconds set to 0.
            server = new GameServer.Server(0) { MatchMakingSeconds = 0 };
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
        }

        // The inviter (home) scores each shot and the responder misses each: 3 to none is decided after the third pair of
        // shots. Each round ends once both sides' results are in; each side gets the rounds with its own scores, its
        // result, and the invite ends with both scores.
        [Fact]
        public void InviteMatchIsPlayedToItsResult()
        {
            using (var home = new Side(server, "Home"))
            using (var away = new Side(server, "Away"))
            {
                home.Send(new InviteFightMsg { InviteFightGameState = new IniviteFightGameState { FightPhase = InviteFightPhase.Invite } });
                // The invite reaches the other player, which answers with a request naming itself
                // as responder.
                var invite = away.Next<InviteFightMsg>();
                var request = invite.Clone();
                request.InviteFightGameState.FightPhase = InviteFightPhase.RequestFight;
                request.ResponseUserId = away.Id;
                away.Send(request);
                // The server asks home to confirm; home sends the same message back as
                // InviterConfirmed, and the match starts.
                var confirm = home.Next<InviteFightMsg>(m => m.InviteFightGameState.FightPhase == InviteFightPhase.WaitInviterConfirm);
                confirm.InviteFightGameState.FightPhase = InviteFightPhase.InviterConfirmed;
                home.Send(confirm);

                // Home must be sent the away player's data.
                Assert.Equal(away.Id, home.Next<PushPlayerDataMsg>(m => m.Data.Id == away.Id).Data.Id);
                Assert.Equal(HomeType.Home, home.Next<StartGameMsg>().HomeType);
                Assert.Equal(HomeType.Visit, away.Next<StartGameMsg>().HomeType);
                home.Send(new PlayerIntroFinishedMsg());
                away.Send(new PlayerIntroFinishedMsg());

                // A frame-stamped move goes to the other side as it is.
                away.Send(new SyncMovingCmdMsg { FrameId = 7 });
                Assert.Equal(7u, home.Next<SyncMovingCmdMsg>().FrameId);

                for (int turn = 0; turn < 6; turn++)
                {
                    // Even turns are home's: turns 0, 2 and 4 all score because the keeper reports
                    // IsGoal as homeShoots, and away's shots on turns 1, 3 and 5 all miss.
                    bool homeShoots = turn % 2 == 0;
                    var shooter = homeShoots ? home : away;
                    var keeper = homeShoots ? away : home;
                    // Both sides must get the same shooter position for the turn.
                    Assert.Equal(shooter.Next<StartShootingMsg>().ShooterPos, keeper.Next<StartKeepingMsg>().ShooterPos);
                    keeper.Send(new KeepingResultMsg { IsGoal = homeShoots });
                    // The round ends only with the shooter's own result, sent once its client has played the keeper's:
                    // until then nothing ends it (a ping's round trip brings what the server had sent).
                    shooter.Next<KeepingResultMsg>();
                    shooter.Send(new TwoPlayerPing());
                    keeper.Next<TwoPlayerPing>();
                    keeper.Send(new TwoPlayerPong());
                    shooter.Next<TwoPlayerPong>();
                    Assert.False(shooter.Has<RoundFinishedMsg>());
                    shooter.Send(new ShootingResultMsg { IsGoal = homeShoots });
                    var homeRound = home.Next<RoundFinishedMsg>().RoundRet;
                    var awayRound = away.Next<RoundFinishedMsg>().RoundRet;
                    // Home's score after turn t is t/2+1: turns 0 and 1 give 1, 2 and 3 give 2, 4
                    // and 5 give 3; away's OppScore must match it.
                    Assert.Equal((uint)(turn / 2 + 1), homeRound.MyScore);
                    Assert.Equal(0u, homeRound.OppScore);
                    Assert.Equal(homeRound.MyScore, awayRound.OppScore);
                    // Both sides ready up after each turn, the last one included.
                    home.Send(new ReadyForNextTurnMsg());
                    away.Send(new ReadyForNextTurnMsg());
                }
                // Home wins with GdCount 3; away loses and the invite ends in NormalExit at 3 to
                // 0.
                Assert.Equal(3, home.Next<YouWinMsg>().GdCount);
                away.Next<YouLoseMsg>();
                var end = away.Next<InviteFightMsg>(m => m.InviteFightGameState.FightPhase == InviteFightPhase.NormalExit);
                Assert.Equal(3u, end.InviteFightGameState.InviterScore);
                Assert.Equal(0u, end.InviteFightGameState.ResponserScore);
            }
        }
    }
}
