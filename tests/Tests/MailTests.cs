using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Mail, the daily login reward, the prize wheel, tasks and energy: the client's Connection and NetClient, as a new
/// player with diamonds, against a GameServer on a free loopback port (as ServerTests; the booted game is StartTests').
/// </summary>
public class MailTests : IDisposable
{
    readonly List<IMessage> received = new List<IMessage>();
    readonly GameServer.Server server = new GameServer.Server(0) { StartDiamonds = 100, StartFans = 500 };
    readonly Action<IMessage> collect;
    // The player's profile as the client keeps it: the profile, then each push by its mask.
    readonly LoadProfileMsg profile = new LoadProfileMsg { BasicData = new PlayerData() };
    bool onGameServer;

    public MailTests()
    {
        FrameLoop.Reset();
        PlayerHost.Boot.SetPaths(Directory.GetCurrentDirectory(), Path.Combine(Path.GetTempPath(), "mail-test-" + Guid.NewGuid()));
        server.Start();
        GameConfigurations.Instance.SetMyGlobalConfig("Port", server.Port);
        collect = Collect;
        NetClient.Instance.GetMessage += collect;
        try
        {
            Connection.Instance.Connect();
            Pump(() => onGameServer);
            Ask<LoginMsg>(new LoginMsg { Type = "guest", Nickname = "Mailer", Gender = "male" });
            Ask<LoadProfileMsg>(new LoadProfileMsg());
            Pump(() => received.OfType<LoteryAllInfoMsg>().Any());
        }
        catch
        {
            // xunit calls no Dispose for a constructor that throws: the shared client must not stay connected for the next test.
            Dispose();
            throw;
        }
    }

    public void Dispose()
    {
        NetClient.Instance.GetMessage -= collect;
        NetClient.Instance.Close();
        server.Stop();
        Connection.Instance.connectAllTimes = 0;
        lock (MessageDispatcher.Instance.messsages)
            MessageDispatcher.Instance.messsages.Clear();
        FrameLoop.Reset();
    }

    PlayerData me
    {
        get { return profile.BasicData; }
    }

    GameServer.Session Session
    {
        get { return server.SessionOf(me.Id); }
    }

    uint Coin
    {
        get { return server.Ecs(ECSIndexes.Types.IndexType.Coin, 0); }
    }

    [Fact]
    public void MailAttachmentIsGivenOnce()
    {
        var mail = server.SendMail(me.Id, "match_reward", "match_reward", "match_reward", new[] { new Attachment { GlobalId = Coin, Count = 70 } });
        Pump(() => received.OfType<NewEmailMsg>().Any(m => m.Email.Id == mail.Id));
        uint coins = me.CoinCount;

        var taken = Ask<GetAttachmentMsg>(new GetAttachmentMsg { Id = { mail.Id } });
        Assert.True(taken.Succeeded);
        Assert.Equal(70, taken.Attachments.Single().CoinCount);
        Assert.Equal(coins + 70, me.CoinCount);

        var again = Ask<GetAttachmentMsg>(new GetAttachmentMsg { Id = { mail.Id } });
        Assert.False(again.Succeeded);
        Assert.Equal(coins + 70, me.CoinCount);
        Assert.True(Ask<DeleteEmailMsg>(new DeleteEmailMsg { Id = { mail.Id } }).Succeeded);
    }

    [Fact]
    public void DailyRewardAdvancesADay()
    {
        Assert.Contains(received, m => m is ShowLoginReward);
        Assert.Equal(1u, me.DailyAwards.Loginlastawardindex);
        var day = me.DailyAwards.LoginAwardDatas[0];
        uint coins = me.CoinCount;

        var reward = Ask<GetReward>(new GetReward { VideoPlayed = true });
        Assert.Equal(day.LoginAwardNum * day.AdsMultiplier, reward.LoginAwardNum);
        Assert.Equal(coins + reward.LoginAwardNum, me.CoinCount);
        // The index stays on the day taken, as the activities' calendar reads it, and is pushed after the answer.
        Pump(() => me.DailyAwards.Loginlastawardtime != 0);
        Assert.Equal(1u, me.DailyAwards.Loginlastawardindex);

        // Once a day.
        int before = received.Count;
        NetClient.Instance.Send(new GetReward());
        Pump(() => me.CoinCount != coins + reward.LoginAwardNum, 1);
        Assert.DoesNotContain(received.Skip(before), m => m is GetReward);
        Assert.Equal(coins + reward.LoginAwardNum, me.CoinCount);
    }

    [Fact]
    public void SpinTakesItsCostAndGivesOneOfTheWheelsPrizes()
    {
        var wheel = received.OfType<LoteryAllInfoMsg>().Last().GemLotery.Items;
        uint coins = me.CoinCount, diamonds = me.Diamond;

        var spin = Ask<LoteryMsg>(new LoteryMsg { LoteryType = LoteryType.GemLotery });
        Assert.True(spin.Success);
        var prize = wheel.Single(p => p.Id == spin.ShowID);
        Assert.Equal(prize.GlobalId, spin.Id);
        bool coin = (uint)prize.GlobalId == Coin;
        Assert.Equal(coins + (coin ? (uint)prize.Count : 0), me.CoinCount);
        Assert.Equal(diamonds - GameServer.Server.GemSpinDiamonds + (coin ? 0 : (uint)prize.Count), me.Diamond);

        // Too few diamonds: the spin is refused and nothing changes.
        server.Add(Session, PLAYER_DATA.PpDiamond, 9 - (int)me.Diamond);
        Pump(() => me.Diamond == 9);
        coins = me.CoinCount;
        Assert.False(Ask<LoteryMsg>(new LoteryMsg { LoteryType = LoteryType.GemLotery }).Success);
        Assert.Equal(9u, me.Diamond);
        Assert.Equal(coins, me.CoinCount);
    }

    [Fact]
    public void OrdinarySpinWithoutChipsIsRefused()
    {
        // The day's free spin goes first; then there are no chips.
        Assert.True(Ask<LoteryMsg>(new LoteryMsg { LoteryType = LoteryType.OridinaryLotery }).Success);
        uint coins = me.CoinCount, diamonds = me.Diamond;
        Assert.False(Ask<LoteryMsg>(new LoteryMsg { LoteryType = LoteryType.OridinaryLotery }).Success);
        Assert.Equal(coins, me.CoinCount);
        Assert.Equal(diamonds, me.Diamond);
    }

    [Fact]
    public void TaskCompletesFromAMatchAndGivesItsReward()
    {
        var catalogue = received.OfType<AllTaskInfo>().Single();
        var task = received.OfType<UserTaskInfo>().Last().AllTask[0];
        var info = catalogue.TaskInfo[task.TaskId - 1];
        var step = info.Tasks[task.TaskIndex - 1];
        var kind = (TaskType)Enum.Parse(typeof(TaskType), info.TextTitle);

        // As the match's result reports each goal of the kind.
        UserTaskInfo tasks = null;
        for (int i = 0; i < step.Value; i++)
            tasks = Ask<UserTaskInfo>(new TaskOnCompleting { OnCompletingTask = kind, Count = 1 });
        Assert.Equal(step.Value, tasks.AllTask[0].CompleteTask);

        var reward = Ask<GetTaskReward>(new GetTaskReward { TaskIndex = 1, TaskId = task.TaskId });
        Assert.Equal(step.GoldBall, reward.GoldCount);
        Pump(() => received.OfType<UserTaskInfo>().Last().CompleteTotalCount == 1);
        tasks = received.OfType<UserTaskInfo>().Last();
        Assert.Equal(100u, tasks.TotalEXP);
        Assert.True(tasks.AllTask[0].RemainTime > 0);

        // Its gold balls open reward cubes: what a kick wins comes by mail as the view leaves, an energy point at once.
        var kick = Ask<GetGameReward>(new GetGameReward());
        Assert.Equal(step.GoldBall - 1, kick.RemianGdCount);
        if (kick.RewardId == server.Ecs(ECSIndexes.Types.IndexType.Energy, 0))
        {
            uint energy = me.Energy;
            Ask<PushPlayerDataMsg>(new SendGameRewardMail());
            Assert.Equal(energy + 1, me.Energy);
            return;
        }
        var mail = Ask<NewEmailMsg>(new SendGameRewardMail()).Email;
        Assert.Equal("match_reward", mail.Extra);
        Assert.Contains(mail.Attachment.Attach, a => a.GlobalId == kick.RewardId && a.Count >= kick.RewardCount);
    }

    // Below 500 fans the main menu has no task button (VC_MainMenu); a task that completed there would point its guide
    // at the hidden button, so a match's report counts for none.
    [Fact]
    public void TasksCountNothingBefore500Fans()
    {
        server.Add(Session, PLAYER_DATA.PpFans, -1);
        var task = received.OfType<UserTaskInfo>().Last().AllTask[0];
        var kind = (TaskType)Enum.Parse(typeof(TaskType), received.OfType<AllTaskInfo>().Single().TaskInfo[task.TaskId - 1].TextTitle);
        Assert.Equal(0, Ask<UserTaskInfo>(new TaskOnCompleting { OnCompletingTask = kind, Count = 1 }).AllTask[0].CompleteTask);
    }

    [Fact]
    public void TaskWheelTurnsThreeTasksPointsIntoAFreeSpin()
    {
        var catalogue = received.OfType<AllTaskInfo>().Single();
        var tasks = received.OfType<UserTaskInfo>().Last();
        for (int slot = 1; slot <= 3; slot++)
        {
            var info = catalogue.TaskInfo[tasks.AllTask[slot - 1].TaskId - 1];
            Ask<UserTaskInfo>(new TaskOnCompleting { OnCompletingTask = (TaskType)Enum.Parse(typeof(TaskType), info.TextTitle), Count = 1 });
            Ask<GetTaskReward>(new GetTaskReward { TaskIndex = slot, TaskId = info.TaskId });
        }
        Pump(() => received.OfType<UserTaskInfo>().Last().TotalEXP == 300);

        // What the task window's wheel button sends: the points become a spin of the ordinary wheel.
        NetClient.Instance.Send(new ZhuanPanReward());
        var chips = Ask<PlayerChipInfo>(new LotteryGetFreeTimes());
        Assert.Equal(1, chips.OtherFreeTimes);
        Assert.Equal(0u, Ask<UserTaskInfo>(new ReloadTaskMsg()).TotalEXP);
        Assert.True(Ask<LoteryMsg>(new LoteryMsg { LoteryType = LoteryType.OridinaryLotery }).Success);
        Assert.True(Ask<LoteryMsg>(new LoteryMsg { LoteryType = LoteryType.OridinaryLotery }).Success);
        Assert.False(Ask<LoteryMsg>(new LoteryMsg { LoteryType = LoteryType.OridinaryLotery }).Success);
    }

    [Fact]
    public void ChangeTaskIsFreeOnceADayThenCostsDiamonds()
    {
        uint diamonds = me.Diamond;
        Assert.True(Ask<ChangeTask>(new ChangeTask { ChangedIndex = 2 }).Success);
        Assert.Equal(diamonds, me.Diamond);
        var changed = Ask<ChangeTask>(new ChangeTask { ChangedIndex = 2 });
        Assert.True(changed.Success);
        Assert.Equal(diamonds - 10, me.Diamond);
        Assert.Equal(3, changed.AllTask.Select(t => t.TaskId).Distinct().Count());
    }

    [Fact]
    public void EnergyIsSpentAndRefilledAtItsPrice()
    {
        server.EnergySeconds = 3600;
        // A match entry's cost, as the match takes it; the time to the next point is then pushed.
        server.Add(Session, PLAYER_DATA.PpEnergy, -3);
        Pump(() => me.EnergyRemainTime > 0);
        Assert.Equal((uint)Win_Energy.MaxEnergy - 3, me.Energy);

        uint diamonds = me.Diamond;
        NetClient.Instance.Send(new RefillEnergy());
        Pump(() => me.Energy == Win_Energy.MaxEnergy);
        Assert.Equal(diamonds - 3 * GameServer.Server.RefillDiamondsPerPoint, me.Diamond);

        // Too few diamonds: nothing is filled.
        server.Add(Session, PLAYER_DATA.PpDiamond, -(int)me.Diamond);
        server.Add(Session, PLAYER_DATA.PpEnergy, -1);
        Pump(() => me.Diamond == 0 && me.Energy == Win_Energy.MaxEnergy - 1);
        NetClient.Instance.Send(new RefillEnergy());
        Pump(() => me.Energy == Win_Energy.MaxEnergy, 1);
        Assert.Equal((uint)Win_Energy.MaxEnergy - 1, me.Energy);
    }

    // Logged in again below full energy: the time to the next point is pushed (the client's countdown reads only pushes).
    [Fact]
    public void LoginBelowFullEnergyPushesItsCountdown()
    {
        server.EnergySeconds = 3600;
        server.Add(Session, PLAYER_DATA.PpEnergy, -1);
        Pump(() => me.EnergyRemainTime > 0);
        string token = received.OfType<LoginMsg>().First().DeviceToken;
        NetClient.Instance.Close();
        onGameServer = false;
        Connection.Instance.connectAllTimes = 0;
        Connection.Instance.Connect();
        Pump(() => onGameServer);
        int before = received.Count;
        Ask<LoginMsg>(new LoginMsg { Type = "guest", DeviceToken = token });
        Ask<LoadProfileMsg>(new LoadProfileMsg());
        Func<PushPlayerDataMsg, bool> countdown = p => p.Data.EnergyRemainTime > 0 && profile.HaveSetData(p.PushMask, PLAYER_DATA.PpEnergyRemainTime);
        Pump(() => received.Skip(before).OfType<PushPlayerDataMsg>().Any(countdown));
        Assert.Contains(received.Skip(before).OfType<PushPlayerDataMsg>(), p => countdown(p));
    }

    [Fact]
    public void EnergyComesBackOverTime()
    {
        server.EnergySeconds = 1;
        server.Add(Session, PLAYER_DATA.PpEnergy, -2);
        Pump(() => me.Energy == Win_Energy.MaxEnergy, 10);
        Assert.Equal(0u, me.EnergyRemainTime);
    }

    void Collect(IMessage message)
    {
        received.Add(message);
        if (message is PushGameserverMsg)
            Connection.Instance.ReciveMessage(message);
        var push = message as PushPlayerDataMsg;
        if (push != null)
            profile.SetPlayerData(push.Data, push.PushMask);
        var loaded = message as LoadProfileMsg;
        if (loaded != null && loaded.BasicData != null)
            profile.SetPlayerData(loaded.BasicData, loaded.DataMask);
    }

    T Ask<T>(IMessage request) where T : class, IMessage
    {
        int before = received.Count;
        NetClient.Instance.Send(request);
        Pump(() => received.Skip(before).OfType<T>().Any());
        return received.Skip(before).OfType<T>().First();
    }

    // Frames, with what the game's update would do for Connection (as ServerTests); false when done never came.
    bool Pump(Func<bool> done, double seconds = 30)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < seconds)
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
                if (e.OpCode() == OPCODE_GAME.MsgConnected && e.Get<int>("serverPort") != server.Port)
                    onGameServer = true;
                else
                    Connection.Instance.ReciveMessage(e);
            }
            FrameLoop.Frame();
            Thread.Sleep(5);
        }
        return done();
    }
}

namespace Tests
{
    /// <summary>
    /// A task's reward in the booted game: its cube kicked in the reward view, Leave, the result window, and the match
    /// reward mail; a mail deleted with its attachment waiting; the login reward round's last day claimed in its window.
    /// </summary>
    public class GameRewardMailTests : IClassFixture<BootedGame>
    {
        static void Until(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                PlayerHost.Commands.Frames(0.1f);
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        // A task done, as a match reports it; its reward taken in the task window, and the reward view's cube kicked.
        static void KickTheCubeOf(UserTask task)
        {
            var server = BootedGame.Server;
            var kind = (TaskType)Enum.Parse(typeof(TaskType), DataCenter.Instance.allTaskInfo.TaskInfo[task.TaskId - 1].TextTitle);
            server.TaskProgress(server.SessionOf(DataCenter.Instance.MyId), kind, 5);
            Until(() => DataCenter.Instance.userTaskInfo.AllTask.Any(t => t.TaskId == task.TaskId && t.CompleteTask > 0));
            ViewManager.Instance.CloseAllWindow();
            PlayerHost.Commands.Click(GameObject.Find("Canvas").transform.Find("ViewRoot/MainView/Task/TaskButton").gameObject);
            Until(() => GameObject.Find("GetButton") != null);
            PlayerHost.Commands.Click(GameObject.Find("GetButton"));
            Until(() => ViewManager.Instance.CurrentViewID == "GameReward/GameRewardView");
            PlayerHost.Commands.Run("touch 100 100");
            Until(() => GameRewardView.leaveButton.gameObject.activeInHierarchy && GameRewardView.leaveButton.enabled);
        }

        // The reward view left, through its result window.
        static void LeaveTheCubes()
        {
            PlayerHost.Commands.Click(GameRewardView.leaveButton.gameObject);
            Until(() => GameObject.Find("Win_RewardResult(Clone)/BackButton") != null);
            PlayerHost.Commands.Click(GameObject.Find("Win_RewardResult(Clone)/BackButton"));
        }

        [Fact]
        public void KickedCubeComesByMailWhoseAttachmentIsTakenOnce()
        {
            var me = DataCenter.Instance.MyPlayerMsg.BasicData;
            KickTheCubeOf(DataCenter.Instance.userTaskInfo.AllTask[0]);
            string won = GameRewardView.rewardGrid.GetChild(0).Find("RewardCountText").GetComponent<Text>().text;
            uint energy = me.Energy;
            LeaveTheCubes();
            // An energy point comes at once, with no mail.
            Until(() => ViewManager.Instance.CurrentViewID == "Main/MainView" && (me.Energy > energy || EmailManager.Instance.GetAllEmails().Any(m => m.Extra == "match_reward")));
            if (me.Energy > energy)
                return;
            var mail = EmailManager.Instance.GetAllEmails().Last(m => m.Extra == "match_reward");
            Assert.Contains(mail.Attachment.Attach, a => a.Count.ToString() == won);
            // Delete all, with its attachment waiting, stops at the tooltip, whose button closes it; the mail stays.
            ViewManager.Instance.SwitchView("Email/EmailView");
            Until(() => GameObject.Find("DeleteEmailBtn") != null);
            PlayerHost.Commands.Click(GameObject.Find("DeleteEmailBtn"));
            Until(() => GameObject.Find("VC_toolTipImageAll(Clone)/CloseButton") != null);
            PlayerHost.Commands.Click(GameObject.Find("VC_toolTipImageAll(Clone)/CloseButton"));
            Until(() => GameObject.Find("VC_toolTipImageAll(Clone)") == null);
            Assert.Contains(mail, EmailManager.Instance.GetAllEmails());
            PlayerHost.Commands.Click(GameObject.Find("ViewRoot/EmailView/Back"));
            Until(() => ViewManager.Instance.CurrentViewID == "Main/MainView");

            var replies = new List<GetAttachmentMsg>();
            Action<IMessage> collect = m => { if (m is GetAttachmentMsg) replies.Add((GetAttachmentMsg)m); };
            NetClient.Instance.GetMessage += collect;
            try
            {
                EmailManager.Instance.GetAttachment(mail.Id);
                Until(() => mail.Geted);
                EmailManager.Instance.GetAttachment(mail.Id);
                Until(() => replies.Count == 2);
            }
            finally
            {
                NetClient.Instance.GetMessage -= collect;
            }
            Assert.True(replies[0].Succeeded);
            Assert.False(replies[1].Succeeded);
        }

        // Doubling a round's rewards, for diamonds that come while the view is open, shows the kicked cube's count doubled
        // and opens no store prompt, which the button offered while they were too few.
        [Fact]
        public void DoublingTheKickedCubeShowsItsCountDoubled()
        {
            var server = BootedGame.Server;
            var session = server.SessionOf(DataCenter.Instance.MyId);
            int diamonds = (int)DataCenter.Instance.MyPlayerMsg.BasicData.Diamond;
            server.Add(session, PLAYER_DATA.PpDiamond, -diamonds);
            KickTheCubeOf(DataCenter.Instance.userTaskInfo.AllTask.First(t => t.RemainTime <= 0));
            server.Give(session, server.Ecs(ECSIndexes.Types.IndexType.Diamond, 0), (int)DataCenter.Instance.myGameRewardConfig.NeedDiamond[0]);
            Until(() => DataCenter.Instance.MyPlayerMsg.BasicData.Diamond == DataCenter.Instance.myGameRewardConfig.NeedDiamond[0]);
            var count = GameRewardView.rewardGrid.GetChild(0).Find("RewardCountText").GetComponent<Text>();
            string doubled = "X" + int.Parse(count.text) * 2;
            PlayerHost.Commands.Click(GameObject.Find("GameRewardView/RewardButton"));
            Until(() => count.text == doubled);
            Assert.Null(GameObject.Find("Win_SkipShop(Clone)"));
            server.Add(session, PLAYER_DATA.PpDiamond, diamonds);
            LeaveTheCubes();
            Until(() => ViewManager.Instance.CurrentViewID == "Main/MainView");
        }

        [Fact]
        public void MailWithItsAttachmentWaitingGoesWhenTheDeleteIsConfirmed()
        {
            var coin = BootedGame.Server.Ecs(ECSIndexes.Types.IndexType.Coin, 0);
            var mail = BootedGame.Server.SendMail(DataCenter.Instance.MyPlayerMsg.BasicData.Id, "league_reward", "league_reward", "league_reward", new[] { new Attachment { GlobalId = coin, Count = 5 } });
            Until(() => EmailManager.Instance.GetAllEmails().Any(m => m.Id == mail.Id));
            ViewManager.Instance.SwitchView("Email/EmailView");
            Until(() => GameObject.Find("EmailInfos/ViewportInfo/Content/" + mail.Id) != null);
            PlayerHost.Commands.Click(GameObject.Find("EmailInfos/ViewportInfo/Content/" + mail.Id));
            Until(() => GameObject.Find("VC_ContentemailBg(Clone)/deleteCountentBtn") != null);
            PlayerHost.Commands.Click(GameObject.Find("VC_ContentemailBg(Clone)/deleteCountentBtn"));
            // The tooltip (TXT_00176) asks first; its delete button confirms.
            Until(() => GameObject.Find("VC_toolTipImage(Clone)/deleteAttachmentBtn") != null);
            PlayerHost.Commands.Click(GameObject.Find("VC_toolTipImage(Clone)/deleteAttachmentBtn"));
            Until(() => EmailManager.Instance.GetAllEmails().All(m => m.Id != mail.Id) && GameObject.Find("EmailInfos/ViewportInfo/Content/" + mail.Id) == null
                && GameObject.Find("VC_ContentemailBg(Clone)") == null);
            PlayerHost.Commands.Click(GameObject.Find("ViewRoot/EmailView/Back"));
            Until(() => ViewManager.Instance.CurrentViewID == "Main/MainView");
        }

        // The round's last day (14) claimed in the login window that the main menu opens at the next login: its tile greys
        // as taken, and with no next day to mark, the reply's handling ends without an exception.
        [Fact]
        public void ClaimingTheLoginRoundsLastDayGreysItsTile()
        {
            var award = BootedGame.Server.SessionOf(DataCenter.Instance.MyId).Player.DailyAwards;
            award.Loginlastawardindex = (uint)award.LoginAwardDatas.Count;
            ViewManager.Instance.CloseAllWindow();
            Game.Instance.SwitchAccount();
            Until(() => GameObject.Find("Win_DailyLogin(Clone)/RewardButton") != null);
            int thrown = BootedGame.ExceptionsDuring(() =>
            {
                PlayerHost.Commands.Click(GameObject.Find("Win_DailyLogin(Clone)/RewardButton"));
                Until(() => GameObject.Find("Win_DailyLogin(Clone)/CloseButton") != null);
            });
            var last = GameObject.Find("Win_DailyLogin(Clone)/Grid/SignRewardItem14").transform;
            Assert.True(last.Find("DailyDateTextFalse").gameObject.activeSelf);
            Assert.False(last.Find("DailyDateTextTrue").gameObject.activeSelf);
            Assert.Equal(0, thrown);
            ViewManager.Instance.CloseAllWindow();
        }

        // Without diamonds, the energy window's refill (as an energy point has just come while it is open) asks to go to
        // the store, and its confirm opens the store at its gems and coins.
        [Fact]
        public void RefillWithoutDiamondsGoesToTheStoresGemsAndCoins()
        {
            var server = BootedGame.Server;
            var session = server.SessionOf(DataCenter.Instance.MyId);
            var me = DataCenter.Instance.MyPlayerMsg.BasicData;
            int diamonds = (int)me.Diamond, energy = (int)me.Energy;
            server.Add(session, PLAYER_DATA.PpDiamond, -diamonds);
            server.Add(session, PLAYER_DATA.PpEnergy, 2 - energy);
            ViewManager.Instance.SwitchView("Main/MainView");
            Until(() => me.Diamond == 0 && me.Energy == 2);
            PlayerHost.Commands.Click(GameObject.Find("ViewRoot/MainView/MatchButton"));
            Until(() => GameObject.Find("EnergyButton") != null);
            PlayerHost.Commands.Click(GameObject.Find("EnergyButton"));
            Until(() => GameObject.Find("Win_Energy(Clone)/HealthPoint") != null);
            server.Add(session, PLAYER_DATA.PpEnergy, 1);
            Until(() => GameObject.Find("Win_Energy(Clone)/HealthPoint").GetComponent<Text>().text == "3");

            int thrown = BootedGame.ExceptionsDuring(() =>
            {
                PlayerHost.Commands.Click(GameObject.Find("Win_Energy(Clone)/ShopButton"));
                PlayerHost.Commands.Frames(1f);
                PlayerHost.Commands.Click(GameObject.Find("Win_SkipShop(Clone)/BG/EnsureButton"));
            });
            Assert.Equal(0, thrown);
            Until(() => ViewManager.Instance.CurrentViewID == "Store/NewStoreView");
            Assert.True(GameObject.Find("ViewRoot/NewStoreView/Tabs/GoldBtn").GetComponent<Button>().interactable);
            Assert.False(GameObject.Find("ViewRoot/NewStoreView/Tabs/ChestBtn").GetComponent<Button>().interactable);

            server.Add(session, PLAYER_DATA.PpDiamond, diamonds);
            server.Add(session, PLAYER_DATA.PpEnergy, energy - 3);
            ViewManager.Instance.SwitchView("Main/MainView");
            Until(() => me.Diamond == diamonds && me.Energy == energy);
        }
    }
}
