using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// A match against the robot: through the booted game and its server, and the server's rounds on a socket of their own.
/// </summary>
public class MatchTests : IClassFixture<Tests.BootedGame>
{
    // Frames as the player runs them, without its pause: the server's answers come between them.
    static void Frames(float seconds, Func<bool> until = null)
    {
        for (int i = Mathf.RoundToInt(seconds * 30f); i > 0 && (until == null || !until()); i--)
        {
            PlayerHost.Commands.Frame();
            if (i % 5 == 0)
                System.Threading.Thread.Sleep(1);
        }
    }

    // Match, the first stadium (the card in the middle of the screen), the robot found, the rounds played out as they
    // come (no touch: each shot is the late one that the time-out takes, and the keeper stays) to the result, then back
    // to the main menu. The fans and coins are the stadium's: its award for a win, and the fans that the game's rule
    // gives for the result against the robot's fans (a player with none keeps none).
    [Fact]
    public void RobotMatchToItsResultChangesFansAndCoinsByTheStadiumTable()
    {
        var server = (GameServer.Server)typeof(Tests.BootedGame).GetField("server", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        server.MatchMakingSeconds = 0;
        // The shared game comes from the other classes' tests: their guides are over (a guide prompt of the main
        // menu would make this a guided match) and the match starts from the main menu.
        Archive.SetGuidLevel(GuidLevel.None);
        Game.Instance.GameType = GAME_TYPE.GAME_QUICK_START;
        ViewManager.Instance.CloseAllWindow();
        ViewManager.Instance.SwitchView("Main/MainView");
        // Fans to lose, so that the result view has a change to show (none of them opens another stadium).
        server.Add(server.SessionOf(DataCenter.Instance.MyId), PLAYER_DATA.PpFans, 100);
        Frames(1f);
        var profile = DataCenter.Instance.MyPlayerMsg.BasicData;
        uint fans = profile.Fans, coins = profile.CoinCount;

        PlayerHost.Commands.Click(GameObject.Find("Canvas").transform.Find("ViewRoot/MainView/MatchButton").gameObject);
        Frames(3f);
        PlayerHost.Commands.Run("touch 960 540");
        Frames(30f, () => ViewManager.Instance.CurrentViewID == "GameCore/CourtPreview");
        Assert.Equal("GameCore/CourtPreview", ViewManager.Instance.CurrentViewID);
        Assert.True(DataCenter.Instance.OppPlayerMsg.BasicData.IsRobot);
        int robotFans = (int)DataCenter.Instance.OppPlayerMsg.BasicData.Fans;
        // The card in the middle is the highest stadium open; its fee is paid on entering.
        var stadium = DataCenter.Instance.AllStadiumsData.Stadiums[DataCenter.Instance.enterStadiumId - 1];
        Assert.Equal(coins - stadium.EntryFees, profile.CoinCount);
        coins = profile.CoinCount;

        // The player's shots go wide (a swipe far to the side, each second of the turn), so the robot wins on the goals
        // that the keeper standing still does not save, and no award or fans move the shared game's player to another
        // stadium.
        for (int i = 0; i < 600 && ViewManager.Instance.CurrentViewID != "GameCore/ResultView"; i++)
        {
            Frames(1f, () => ViewManager.Instance.CurrentViewID == "GameCore/ResultView");
            if (ViewManager.Instance.CurrentViewID == "GameCore/GameView7" && Player.GetMyPlayer().IsShooter)
                PlayerHost.Commands.Run("drag 960 100 1900 400");
        }
        var board = ScoreBoard.Instance;
        int myScore = int.Parse(board.myCenterScore.text), oppScore = int.Parse(board.oppCenterScore.text);
        Assert.True(myScore != oppScore, myScore + "-" + oppScore + " " + ViewManager.Instance.CurrentViewID);
        bool won = myScore > oppScore;
        Assert.Equal(won, Game.Instance.WinGame);
        Frames(10f, () => GameObject.Find("Win_Lose(Clone)") != null);
        var window = GameObject.Find("Win_Lose(Clone)").transform;
        Assert.Equal(won, window.Find("Win").gameObject.activeSelf);
        int fansChange = GameServer.Server.FansByMatchResult(stadium, won, (int)fans, robotFans);
        Assert.Equal((uint)Math.Max(0, fans + fansChange), profile.Fans);
        // The result view counts the change from the fans before the match: the result comes before the push that changes them.
        int shown = (int)profile.Fans - (int)fans;
        Assert.Equal(shown > 0 ? "+" + shown : shown.ToString(), board.transform.Find("MyScore/myFans/Flow").GetComponent<Text>().text);
        Assert.Equal(coins + (won ? stadium.Awards : 0), profile.CoinCount);

        var back = window.Find("Buttons/BackButton2").gameObject.activeSelf ? "Buttons/BackButton2" : "Buttons/BackButton";
        PlayerHost.Commands.Click(window.Find(back).gameObject);
        Frames(5f, () => ViewManager.Instance.CurrentViewID == "Main/MainView");
        Assert.Equal("Main/MainView", ViewManager.Instance.CurrentViewID);
        Assert.Equal(GetValueHelper.Instance.GetValue((int)profile.Fans), GameObject.Find("Canvas").transform.Find("ViewRoot/MainView/FansCount").GetComponent<Text>().text);

        // The video that the result may play (VC_Result.WatchVideoAds) runs 4 s of real time; the shared game is left
        // once it has ended.
        for (int i = 0; i < 60; i++)
        {
            PlayerHost.Commands.Frame();
            System.Threading.Thread.Sleep(100);
        }
    }

    // A goal in a top corner passes the goal's top-left area (the scene's col_trigger_LeftTop), a dead-space shot: the
    // task of that kind goes up on the server, whose tasks come back to the client. The player's elevation is raised as
    // equipment would (this swipe of a new player's stays under the top corner); the match is played out as it comes.
    [Fact]
    public void ShotInTheTopCornerCountsIntoTheDeadSpaceTask()
    {
        Tests.BootedGame.Server.MatchMakingSeconds = 0;
        Archive.SetGuidLevel(GuidLevel.None);
        Game.Instance.GameType = GAME_TYPE.GAME_QUICK_START;
        ViewManager.Instance.CloseAllWindow();
        ViewManager.Instance.SwitchView("Main/MainView");
        Frames(1f);
        Func<int> deadSpace = () => DataCenter.Instance.userTaskInfo.AllTask.Where(t => t.TaskId == 1).Sum(t => t.CompleteTask);
        int before = deadSpace();
        PlayerHost.Commands.Click(GameObject.Find("Canvas").transform.Find("ViewRoot/MainView/MatchButton").gameObject);
        Frames(3f);
        PlayerHost.Commands.Run("touch 960 540");
        Frames(30f, () => ViewManager.Instance.CurrentViewID == "GameCore/CourtPreview");
        // The tasks count from 500 fans: given for the match (the stadium stays the first), taken back after it.
        var session = Tests.BootedGame.Server.SessionOf(DataCenter.Instance.MyId);
        int fans = Math.Max(0, 500 - (int)session.Player.Fans);
        Tests.BootedGame.Server.Add(session, PLAYER_DATA.PpFans, fans);
        string area = null;
        for (int i = 0; i < 600 && area == null; i++)
        {
            Frames(1f, () => Ball.GetBall().BallResult == BallResult.Goal && Player.GetMyPlayer().IsShooter);
            if (Ball.GetBall().BallResult == BallResult.Goal && Player.GetMyPlayer().IsShooter)
                area = Ball.GetBall().CollideTecArea;
            else if (ViewManager.Instance.CurrentViewID == "GameCore/GameView7" && Player.GetMyPlayer().IsShooter && Ball.GetBall().BallState == BallState.Ready)
            {
                Player.GetMyPlayer().SetConfig("maxElevationAngle", 30f);
                PlayerHost.Commands.Run("drag 960 100 780 800");
            }
        }
        Assert.Equal("col_trigger_LeftTop", area);
        Frames(10f, () => deadSpace() > before);
        Assert.Equal(before + 1, deadSpace());

        for (int i = 0; i < 600 && ViewManager.Instance.CurrentViewID != "GameCore/ResultView"; i++)
            Frames(1f, () => ViewManager.Instance.CurrentViewID == "GameCore/ResultView");
        Frames(10f, () => GameObject.Find("Win_Lose(Clone)") != null);
        Tests.BootedGame.Server.Add(session, PLAYER_DATA.PpFans, -fans);
        ViewManager.Instance.CloseAllWindow();
        ViewManager.Instance.SwitchView("Main/MainView");
        Frames(3f);
    }

    // A match that ends on a keeping round leaves the game keeping, with the player as the keeper; the task reward view
    // that is opened next hides his model, and the keeper camera, every frame, still takes the centre of his boots.
    [Fact]
    public void KeeperCameraUnderTheRewardViewAfterAKeepingRound()
    {
        ViewManager.Instance.CloseAllWindow();
        ViewManager.Instance.SwitchView("Main/MainView");
        Frames(1f);
        Game.Instance.GameMode = E_GAME_MODE.EGM_GOALKEEPING;
        Player.GetMyPlayer().IsKeeper = true;
        int thrown = Tests.BootedGame.ExceptionsDuring(() =>
        {
            ViewManager.Instance.SwitchView("GameReward/GameRewardView");
            Frames(1f);
        });
        Assert.False(Player.GetMyPlayer().GetModel().gameObject.activeSelf);
        Assert.Equal(0, thrown);
        ViewManager.Instance.SwitchView("Main/MainView");
        Frames(1f);
    }

    // Sudden death in the first stadium (5 rounds a side): after my tenth shot and the robot's ninth, the server's round
    // results bring both rows of the score board to the same rounds, 6 to 10; the robot's tenth is still to come.
    [Fact]
    public void ScoreBoardRowsShowTheSameRoundsInSuddenDeath()
    {
        var mode = Game.Instance.GameMode;
        DataCenter.Instance.enterStadiumId = 1;
        Game.Instance.ClearRoundResult();
        ViewManager.Instance.ShowWidget("ScoreBoard");
        Frames(0.5f);
        try
        {
            var board = ScoreBoard.Instance;
            for (int i = 0; i < 19; i++)
            {
                Game.Instance.GameMode = i % 2 == 0 ? E_GAME_MODE.EGM_SHOOTING : E_GAME_MODE.EGM_GOALKEEPING;
                board.ReciveMessage(new RoundFinishedMsg { RoundRet = new RoundResult { IsGoal = true, MyScore = (uint)(i / 2 + 1), OppScore = (uint)((i + 1) / 2) } });
            }
            Func<string, string> labels = row => string.Join(",", Enumerable.Range(1, 5).Select(n => board.transform.Find(row + "/RoundsBg/Round" + n + "/RoundText" + n).GetComponent<Text>().text));
            Assert.Equal("6,7,8,9,10", labels("MyScore"));
            Assert.Equal("6,7,8,9,10", labels("OppScore"));
        }
        finally
        {
            Game.Instance.GameMode = mode;
            Game.Instance.ClearRoundResult();
            ViewManager.Instance.CloseWidget("ScoreBoard");
            Frames(0.5f);
        }
    }

    // A tap that the keeper cannot reach fades the hint red, also when the hint shows its dark (default) image.
    [Fact]
    public void KeeperHintFadesRedFromItsDarkState()
    {
        KeeperClickControl.ShowDarkState();
        KeeperClickControl.FadeRedStateAlpha(0.5f, 0.3f, KeeperClickControl.Hide);
        var color = GameObject.Find("ClickHint(Clone)").transform.Find("DefaultImage").GetComponent<Image>().color;
        Assert.Equal(Color.red, new Color(color.r, color.g, color.b));
        Frames(0.5f);
    }

    // The robot keeper's short jump to a touch beside it, outside its squat window, steps toward the touch, as the
    // player's keeper does: to the right for a touch on the positive side.
    [Fact]
    public void RobotKeeperStepsTowardATouchBesideIt()
    {
        var robot = Player.GetOppPlayer();
        var data = robot.Profile.BasicData;
        robot.Profile.BasicData = new PlayerData { IsRobot = true };
        var keep = new SGKeepingParams { IsShortJump = true };
        keep.Velocity.Add(new[] { 0f, 0.1f, 0f });
        keep.Direction.Add(new[] { 0f, 1f, 0f });
        keep.Touch.Add(new[] { 60f, 20f });
        var paras = new StateMachieParas();
        paras.Set("params", keep);
        try
        {
            robot.StateMachine.RequestState(PlayerStateEnum.PST_GK_DivingTakeoff, paras);
            Assert.Equal(AnimationId.GkMoveToRight, robot.GetAnimationCurrentClipId());
        }
        finally
        {
            robot.Profile.BasicData = data;
            robot.StateMachine.ResetStateMachineState();
        }
    }

    // The effect of my own skill is a power-kick emoji of mine, taken into the round's frames (and so into its replay).
    [Fact]
    public void MySkillsEffectGoesIntoTheRoundsFrames()
    {
        FrameManager.Instance.ReceiveMessage(new ClientInnerMsg(OPCODE_GAME.MsgGotoFightView));
        try
        {
            SkillManager.Instance.ShowUserEffect((uint)SkillFuncy.SpeedUpSkill);
            Assert.True(FrameManager.Instance.HaveBufferMsg(OPCODE_GAME.OpSendemoji));
        }
        finally
        {
            FrameManager.Instance.Reset();
        }
    }

    readonly List<IMessage> received = new List<IMessage>();
    Socket socket;
    byte[] buffer = new byte[1 << 16];
    int count;

    // The first stadium plays 5 rounds a side. A side that can no longer be caught ends the match at once (3 goals to
    // none, after the robot's third shot); a tie after the 5 rounds goes on a round at a time until one side misses.
    // The client's frames, on a socket of the test's own (the booted game's client may be connected meanwhile).
    [Fact]
    public void RoundCountThenSuddenDeath()
    {
        // The server reads the stadiums from the repository's tables, where the booted game set the engine's dataPath.
        var server = new GameServer.Server(0) { MatchMakingSeconds = 0 };
        server.Start();
        socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        try
        {
            socket.Connect(IPAddress.Loopback, server.GamePort);
            Ask<LoginMsg>(new LoginMsg { Type = "guest", Nickname = "Keeper", Gender = "male" });
            var fans = Ask<LoadProfileMsg>(new LoadProfileMsg()).BasicData.Fans;

            // 3 goals to none: the player's goals and the robot's misses, turn by turn, end it after 6 turns.
            var end = Play(new[] { true, false, true, false, true, false, true, false, true, false, true, false });
            Assert.Equal(6, end.Key);
            var win = Assert.IsType<YouWinMsg>(end.Value);
            Assert.Equal(3, win.GdCount);
            Assert.True(win.WinerFans > fans);

            // Both sides score every shot: 5-5 after the set rounds, then the sixth round's miss by the robot decides it.
            end = Play(Enumerable.Repeat(true, 10).Concat(new[] { true, false, true, true }).ToArray());
            Assert.Equal(12, end.Key);
            Assert.IsType<YouWinMsg>(end.Value);

            // The player's miss in sudden death, then the robot's goal: a loss.
            end = Play(Enumerable.Repeat(true, 10).Concat(new[] { false, true, true, true }).ToArray());
            Assert.Equal(12, end.Key);
            Assert.IsType<YouLoseMsg>(end.Value);
        }
        finally
        {
            socket.Close();
            server.Stop();
        }
    }

    // Enters the first stadium, finds the robot and plays turns with the given results (the player shoots first) until
    // the result comes; the number of turns played and the result.
    KeyValuePair<int, IMessage> Play(bool[] goals)
    {
        Send(new HandleStadiumsMsg { StadiumId = 1 });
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

    void Send(IMessage message)
    {
        socket.Send(NetClient.Encode(message));
    }

    // Sends the request and reads frames (int16 length, int16 code, body) until the answer comes.
    T Ask<T>(IMessage request, Func<IMessage, bool> which = null) where T : class, IMessage
    {
        which = which ?? (m => m is T && !(m is PushPlayerDataMsg));
        int before = received.Count;
        Send(request);
        socket.ReceiveTimeout = 10000;
        while (!received.Skip(before).Any(which))
        {
            count += socket.Receive(buffer, count, buffer.Length - count, SocketFlags.None);
            int pos = 0;
            while (count - pos >= 4 && count - pos >= BitConverter.ToInt16(buffer, pos) + 2)
            {
                short length = BitConverter.ToInt16(buffer, pos);
                received.Add(NetClient.DecodeBody(BitConverter.ToInt16(buffer, pos + 2), buffer, pos + 4, length - 2));
                pos += length + 2;
            }
            count -= pos;
            Buffer.BlockCopy(buffer, pos, buffer, 0, count);
        }
        return (T)received.Skip(before).First(which);
    }
}
