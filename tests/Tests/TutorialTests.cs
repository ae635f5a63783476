using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The beginner tutorial's guided rounds on the client's local server (GuidSever), and the local practice view, in
    /// the booted game (whose new player skipped the tutorial at registration).
    /// </summary>
    public class TutorialTests : IClassFixture<BootedGame>
    {
        static Transform Find(string path)
        {
            return GameObject.Find("Canvas").transform.Find(path);
        }

        static void FramesUntil(System.Func<bool> done, float seconds)
        {
            for (float t = 0; t < seconds && !done(); t += 0.1f)
            {
                PlayerHost.Commands.Frames(0.1f);
            }
        }

        static Transform Star(int round, int child)
        {
            return GameObject.Find("GW_GuidStart(Clone)").transform.Find("StartBack" + round).GetChild(child);
        }

        // The tutorial as the main menu starts it for a player at the match guide level: the fans' letter prompt, the
        // stadium's preview, then the first guided shooting round. A shot that misses shows the round's failed star and
        // plays the round again behind the blank screen; a goal lights its star and (round 1 passing) moves on to
        // round 3, which a turning swipe passes (its guide's dropping shot). Leaving the tutorial tells the server that
        // it is over.
        [Fact]
        public void FirstGuidedRoundRepeatsOnAMissAndPassesOnAGoal()
        {
            var level = Archive.GetGuidLevel();
            GameConfigurations.Instance.SetMyGlobalConfig("SkipBeginerTutorial", false);
            try
            {
                Assert.True(DataCenter.Instance.isHaveLetterFromFans);
                Archive.SetGuidLevel(GuidLevel.MatchGuide);
                Game.Instance.StartBeginerTutorial();
                ViewManager.Instance.SwitchView("Main/MainView");
                PlayerHost.Commands.Frames(0.5f);
                Prompt();
                FramesUntil(() => ViewManager.Instance.CurrentViewID == "GameCore/GameView7", 15f);
                Assert.Equal("GameCore/GameView7", ViewManager.Instance.CurrentViewID);
                Assert.Equal(GAME_TYPE.GAME_GUID, Game.Instance.GameType);
                Assert.Equal(1, ViewOperateGuidBase.Round);
                // the round's guide shows once the shoot camera's fade-in is over
                PlayerHost.Commands.Frames(2f);
                Assert.True(Find("ViewRoot/GameView7/VC_OperateGuide1").gameObject.activeSelf);

                // The shooter's result of a miss, as VC_Shooting7 sends it when the ball has ended.
                Game.Instance.SendExternalMsg(new ShootingResultMsg { IsGoal = false });
                PlayerHost.Commands.Frames(1.5f);
                Assert.True(Star(1, 1).gameObject.activeSelf);
                Assert.False(Star(1, 0).gameObject.activeSelf);
                Assert.NotNull(GameObject.Find("Win_BlankScreen(Clone)"));
                FramesUntil(() => ViewManager.Instance.CurrentViewID == "GameCore/GameView7", 10f);
                Assert.Equal("GameCore/GameView7", ViewManager.Instance.CurrentViewID);
                Assert.Equal(1, ViewOperateGuidBase.Round);
                PlayerHost.Commands.Frames(2f);
                Assert.True(Find("ViewRoot/GameView7/VC_OperateGuide1").gameObject.activeSelf);

                Game.Instance.SendExternalMsg(new ShootingResultMsg { IsGoal = true });
                PlayerHost.Commands.Frames(1.5f);
                Assert.True(Star(1, 0).gameObject.activeSelf);
                Assert.Equal(3, ViewOperateGuidBase.Round);
                // round 3's view, with its guide (a dropping ball) once the fade-in is over
                System.Func<Transform> guide3 = () => Find("ViewRoot/GameView7/VC_OperateGuide3");
                FramesUntil(() => guide3() != null && guide3().gameObject.activeSelf, 10f);
                Assert.True(guide3().gameObject.activeSelf);

                // round 3 takes a swipe that turns (down, then up), and passes on the dropping ball that its guide sets
                FramesUntil(() => GameObject.Find("GW_PromptBox(Clone)") != null, 5f);
                Prompt();
                PlayerHost.Commands.Frames(2f);
                PlayerHost.Commands.Run("drag 960 700 960 200 960 500");
                FramesUntil(() => ViewOperateGuidBase.Round == 4, 10f);
                Assert.Equal(4, ViewOperateGuidBase.Round);
                Assert.True(Star(3, 0).gameObject.activeSelf);
            }
            finally
            {
                EndTutorial(level);
            }
            Assert.True(BootedGame.Server.TutorialOver(DataCenter.Instance.MyPlayerMsg.BasicData.Id));
        }

        static void Prompt()
        {
            PlayerHost.Commands.Click(GameObject.Find("GW_PromptBox(Clone)").transform.Find("GuideButton").gameObject);
        }

        // The tutorial, no longer skipped, as the main menu starts it for a player at the match guide level, with its first
        // round's prompt taken, then the given round set up as GuidSever sets up each next round.
        static void StartAtRound(int round)
        {
            GameConfigurations.Instance.SetMyGlobalConfig("SkipBeginerTutorial", false);
            Archive.SetGuidLevel(GuidLevel.MatchGuide);
            Game.Instance.StartBeginerTutorial();
            ViewManager.Instance.SwitchView("Main/MainView");
            PlayerHost.Commands.Frames(0.5f);
            Prompt();
            FramesUntil(() => ViewManager.Instance.CurrentViewID == "GameCore/GameView7", 15f);
            FramesUntil(() => GameObject.Find("GW_PromptBox(Clone)") != null, 5f);
            Prompt();
            PlayerHost.Commands.Frames(0.5f);
            ViewOperateGuidBase.Round = round;
            ViewOperateGuidBase.guidRound = 0;
            GuidSever.Instance.SetConfig();
        }

        // Back to the main menu as the shared game had it: the tutorial's timers, tasks and widgets gone, its level restored.
        static void EndTutorial(GuidLevel level)
        {
            GuidSever.Instance.timeList.ForEach(t => t.Cancel());
            GuidSever.Instance.timeList.Clear();
            LogicTickTaskManager.Instance.ClearAllTask();
            ViewOperateGuidBase.Round = 1;
            PK2.Time.TimeScale = 1;
            Game.Instance.StopBeginerTutorial();
            Archive.SetGuidLevel(level);
            GameConfigurations.Instance.SetMyGlobalConfig("SkipBeginerTutorial", true);
            ViewManager.Instance.CloseWidget("GW_GuidStart");
            ViewManager.Instance.CloseWidget("ScoreBoard");
            ViewManager.Instance.SwitchView("Main/MainView");
            PlayerHost.Commands.Frames(1f);
        }

        // The guided match as the main menu starts it when the tutorial is skipped (no round guides, a 3-2-1 countdown
        // before each shot): the robot keeper dives at the player's shot, and the last keeping round, once the robot's
        // shot is kept out, ends the match on the main menu.
        [Fact]
        public void SkippedTutorialsGuidedMatchKeeperDivesAndEndsOnTheMainMenu()
        {
            var level = Archive.GetGuidLevel();
            try
            {
                Archive.SetGuidLevel(GuidLevel.MatchGuide);
                ViewManager.Instance.SwitchView("Main/MainView");
                PlayerHost.Commands.Frames(0.5f);
                Prompt();
                FramesUntil(() => ViewManager.Instance.CurrentViewID == "GameCore/GameView7", 15f);
                PlayerHost.Commands.Frames(7f);
                Assert.Null(Find("ViewRoot/GameView7/VC_OperateGuide1"));
                PlayerHost.Commands.Run("drag 960 100 1235 1060");
                FramesUntil(() => Player.GetKeeper().GetPosition().y != 0, 6f);
                Assert.NotEqual(0f, Player.GetKeeper().GetPosition().y);
                PlayerHost.Commands.Frames(3f);
                ViewOperateGuidBase.Round = 7;
                GuidSever.Instance.SetConfig();
                FramesUntil(() => ViewManager.Instance.CurrentViewID == "Main/MainView", 60f);
                Assert.Equal("Main/MainView", ViewManager.Instance.CurrentViewID);
                Assert.Equal(GuidLevel.FirstEnterLeague, Archive.GetGuidLevel());
            }
            finally
            {
                ViewManager.Instance.CloseAllWindow();
                EndTutorial(level);
            }
        }

        // Round 5, the first keeping round (set up as GuidSever sets up each next round, once round 1's prompt is taken):
        // the keeper takes a touch at each marker in turn (its guide's prompt first), and standing ready at the second
        // one passes the round.
        [Fact]
        public void KeepingRoundFivePassesAtTheSecondMarker()
        {
            var level = Archive.GetGuidLevel();
            try
            {
                StartAtRound(5);
                PlayerHost.Commands.Frames(4f);
                Assert.True(Find("ViewRoot/GameView7/VC_OperateGuide5").gameObject.activeSelf);
                var cam = CameraManager.Instance.GetCamera(CameraManager.CameraType.KeeperCamera);
                // the guide's left marker is the scene's DummyRightIcon, its right one DummyLeftIcon
                foreach (var icon in new[] { Dummys.DummyType.DummyRightIcon, Dummys.DummyType.DummyLeftIcon })
                {
                    Prompt();
                    PlayerHost.Commands.Frames(1f);
                    var at = cam.WorldToScreenPoint(Dummys.Instance.GetDummyTransform(icon).position);
                    PlayerHost.Commands.Run("touch " + (int)at.x + " " + (int)at.y);
                    PlayerHost.Commands.Frames(4f);
                }
                FramesUntil(() => ViewOperateGuidBase.Round == 6, 5f);
                Assert.Equal(6, ViewOperateGuidBase.Round);
                Assert.True(Star(5, 0).gameObject.activeSelf);
            }
            finally
            {
                EndTutorial(level);
            }
        }

        // The practice view (LocalTest): its auto-kick, started with a loop count, rebuilds the view with the kick's
        // settings and shoots by itself: the shot command goes out to the local server without a touch.
        [Fact]
        public void PracticeAutoKickShootsARound()
        {
            IMessage shot = null;
            System.Action<IMessage> hook = m => { if (m is SyncShootingCmdMsg) shot = m; };
            Constants.LocalTest = true;
            Game.Instance.HookMsg += hook;
            try
            {
                // as the practice view opens at login (LocalTest): no opponent yet, the shooter's side
                DataCenter.Instance.OppPlayerMsg = null;
                Game.Instance.GameMode = E_GAME_MODE.EGM_SHOOTING;
                Game.Instance.SwitchLocalShootView();
                PlayerHost.Commands.Frames(0.5f);
                Assert.Equal("GameCore/LocalLoopGameView7", ViewManager.Instance.CurrentViewID);
                var autoKick = Find("ViewRoot/LocalLoopGameView7/VC_TestAutoKick");
                PlayerHost.Commands.Type(autoKick.Find("Config/LoopTime").gameObject, "3");
                PlayerHost.Commands.Click(autoKick.Find("Start").gameObject);
                Assert.Equal("StopAutoKick", Find("ViewRoot/LocalLoopGameView7/VC_TestAutoKick/Start").GetComponentInChildren<Text>().text);
                FramesUntil(() => shot != null, 6f);
                Assert.NotNull(shot);
                Assert.Equal(1f, ((SyncShootingCmdMsg)shot).BallParams.Speed);
                Assert.Equal(GAME_TYPE.GAME_SINGLE_PLAY, Game.Instance.GameType);
            }
            finally
            {
                Game.Instance.HookMsg -= hook;
                LogicTickTaskManager.Instance.ClearAllTask();
                ViewManager.Instance.CloseAllWindow();
                PlayerHost.Commands.Frames(0.5f);
                Constants.LocalTest = false;
                Game.Instance.GameType = GAME_TYPE.GAME_QUICK_START;
                ViewManager.Instance.CloseWidget("ScoreBoard");
                ViewManager.Instance.SwitchView("Main/MainView");
                PlayerHost.Commands.Frames(1f);
            }
        }

        // Round 7, the last keeping round: after its hint the robot takes the guide's fixed shot, low at the keeper's
        // left. A touch on the other side lets it in and the round repeats; a touch where it goes saves it, which ends
        // the tutorial: the server is told, and the main menu shows the ranking prompt, then the finger guide on the
        // ranking button, whose click opens the ranking view.
        [Fact]
        public void KeepingRoundSevenSavedEndsTheTutorialAtTheRankingButton()
        {
            var level = Archive.GetGuidLevel();
            bool over = false;
            System.Action<IMessage> hook = m => { if (m is BeginnerTutorialOver) over = true; };
            Game.Instance.HookMsg += hook;
            try
            {
                StartAtRound(7);
                // where the shot crosses the goal line, seen by the keeper's camera
                var at = CameraManager.Instance.GetCamera(CameraManager.CameraType.KeeperCamera).WorldToScreenPoint(new Vector3(1.6f, 0.3f, 11f));
                System.Action<int> keep = x =>
                {
                    FramesUntil(() => GameObject.Find("GW_PromptBox(Clone)") != null, 8f);
                    Assert.True(Find("ViewRoot/GameView7/VC_OperateGuide7").gameObject.activeSelf);
                    Prompt();
                    FramesUntil(() => Ball.GetBall().BallState == BallState.Flying, 5f);
                    PlayerHost.Commands.Run("touch " + x + " " + (int)at.y);
                    PlayerHost.Commands.Frames(3f);
                };
                keep(Screen.width - (int)at.x);
                Assert.Equal(7, ViewOperateGuidBase.Round);
                Assert.True(Star(7, 1).gameObject.activeSelf);
                keep((int)at.x);
                FramesUntil(() => ViewManager.Instance.CurrentViewID == "Main/MainView", 5f);
                Assert.Equal(GuidLevel.FirstEnterLeague, Archive.GetGuidLevel());
                Assert.True(over);
                Assert.True(BootedGame.Server.TutorialOver(DataCenter.Instance.MyPlayerMsg.BasicData.Id));
                var prompt = GameObject.Find("GW_PromptBox(Clone)").transform;
                Assert.Equal("TXT_00672", prompt.Find("Bg/TipText").GetComponent<Text>().text);
                PlayerHost.Commands.Click(prompt.Find("GuideButton").gameObject);
                PlayerHost.Commands.Frames(0.5f);
                var ranking = Find("ViewRoot/MainView/RankingButton");
                Assert.Equal(ranking.position.x, GameObject.Find("FingerGuid(Clone)").transform.Find("Finger").position.x);
                PlayerHost.Commands.Click(ranking.gameObject);
                PlayerHost.Commands.Frames(1f);
                Assert.Equal("League/RankingView1", ViewManager.Instance.CurrentViewID);
            }
            finally
            {
                Game.Instance.HookMsg -= hook;
                ViewManager.Instance.CloseAllWindow();
                EndTutorial(level);
            }
        }

        // The ranking guide after the tutorial: the league's first-entry window, its prompt, then the finger on the group
        // button, whose click records the group guide's step before the group view opens, so that view shows its prompt.
        [Fact]
        public void LeagueGuideLeadsToTheGroupViewsPrompt()
        {
            var level = Archive.GetGuidLevel();
            try
            {
                Archive.SetGuidLevel(GuidLevel.ShowLeagueGuid);
                ViewManager.Instance.SwitchView("League/RankingView1");
                FramesUntil(() => GameObject.Find("Win_FirstEnterLeague(Clone)") != null, 5f);
                PlayerHost.Commands.Click(GameObject.Find("Win_FirstEnterLeague(Clone)/JoinConfirmButton"));
                FramesUntil(() => GameObject.Find("GW_PromptBox(Clone)") != null, 3f);
                Prompt();
                PlayerHost.Commands.Frames(0.5f);
                PlayerHost.Commands.Click(Find("ViewRoot/RankingView1/VC_League/GroupBtn").gameObject);
                FramesUntil(() => GameObject.Find("GW_PromptBox(Clone)") != null, 3f);
                Assert.Equal("League/WeekLeagueResultView4", ViewManager.Instance.CurrentViewID);
                Assert.Equal("TXT_00311", GameObject.Find("GW_PromptBox(Clone)/Bg/TipText").GetComponent<Text>().text);
                Prompt();
                Assert.Equal(GuidLevel.FirsMatch, Archive.GetGuidLevel());
            }
            finally
            {
                ViewManager.Instance.CloseAllWindow();
                Archive.SetGuidLevel(level);
                ViewManager.Instance.SwitchView("Main/MainView");
                PlayerHost.Commands.Frames(1f);
            }
        }

        // Round 4, the SpeedUp skill round (set up as GuidSever sets up each next round): the finger guide's skill button
        // and its prompt, then a swipe that holds at its turn for under 150 ms is refused; one that pauses longer at its
        // turn to the left and moves on passes (the guide's fixed curling shot, sped up) and round 5 starts.
        [Fact]
        public void SkillRoundFourPassesOnASwipeThatPausesAtItsTurn()
        {
            var level = Archive.GetGuidLevel();
            try
            {
                StartAtRound(4);
                PlayerHost.Commands.Frames(4f);
                var guide = Find("ViewRoot/GameView7/VC_OperateGuide4");
                Assert.True(guide.gameObject.activeSelf);
                Prompt();
                PlayerHost.Commands.Frames(0.5f);
                PlayerHost.Commands.Click(guide.Find("SkillButton").gameObject);
                Prompt();
                PlayerHost.Commands.Frames(1.5f);
                PlayerHost.Commands.Run("drag 960 200 800 600 800 600 820 700");
                PlayerHost.Commands.Frames(1f);
                Assert.Equal(4, ViewOperateGuidBase.Round);
                PlayerHost.Commands.Run("drag 960 200 800 600 800 600 800 600 820 700");
                FramesUntil(() => ViewOperateGuidBase.Round == 5, 10f);
                Assert.Equal(5, ViewOperateGuidBase.Round);
                Assert.True(Star(4, 0).gameObject.activeSelf);
            }
            finally
            {
                EndTutorial(level);
            }
        }

        // The practice view's Switch turns it to keeping, where the auto-keep panel, given a skill level picked from its
        // dropdown's list and one round, has the robot shoot and ends its run by itself on the round's result.
        [Fact]
        public void PracticeSwitchesToKeepingAndAutoKeepsARound()
        {
            var mode = Game.Instance.GameMode;
            var operateTime = GameConfigurations.Instance.GetMyBaseConfig<int>("ShooterOperateAllTime");
            Constants.LocalTest = true;
            try
            {
                DataCenter.Instance.OppPlayerMsg = null;
                Game.Instance.GameMode = E_GAME_MODE.EGM_SHOOTING;
                Game.Instance.SwitchLocalShootView();
                PlayerHost.Commands.Frames(0.5f);
                PlayerHost.Commands.Click(Find("ViewRoot/LocalLoopGameView7/LocalShootTest/Switch").gameObject);
                PlayerHost.Commands.Frames(0.5f);
                Assert.Equal(E_GAME_MODE.EGM_GOALKEEPING, Game.Instance.GameMode);
                Assert.False(Find("ViewRoot/LocalLoopGameView7/VC_TestAutoKick").gameObject.activeSelf);
                var autoKeep = Find("ViewRoot/LocalLoopGameView7/VC_AutoKeep");
                PlayerHost.Commands.Click(autoKeep.Find("Config/SkillLevel").gameObject);
                PlayerHost.Commands.Click(autoKeep.Find("Config/SkillLevel/Dropdown List/Item 1: 2").gameObject);
                Assert.Equal("2", autoKeep.Find("Config/SkillLevel/Label").GetComponent<Text>().text);
                PlayerHost.Commands.Type(autoKeep.Find("Config/LoopTime").gameObject, "1");
                PlayerHost.Commands.Click(autoKeep.Find("Start").gameObject);
                System.Func<string> start = () => Find("ViewRoot/LocalLoopGameView7/VC_AutoKeep/Start").GetComponentInChildren<Text>().text;
                Assert.Equal("StopAiKick", start());
                FramesUntil(() => start() == "StartAIAutoKick", 30f);
                Assert.Equal("StartAIAutoKick", start());
                // the panel keeps its count in a static: back to none, so later rounds end no run
                PlayerHost.Commands.Type(Find("ViewRoot/LocalLoopGameView7/VC_AutoKeep/Config/LoopTime").gameObject, "0");
            }
            finally
            {
                LogicTickTaskManager.Instance.ClearAllTask();
                ViewManager.Instance.CloseAllWindow();
                PlayerHost.Commands.Frames(0.5f);
                Constants.LocalTest = false;
                Game.Instance.GameMode = mode;
                GameConfigurations.Instance.SetMyBaseConfig("ShooterOperateAllTime", operateTime);
                Game.Instance.GameType = GAME_TYPE.GAME_QUICK_START;
                ViewManager.Instance.CloseWidget("ScoreBoard");
                ViewManager.Instance.SwitchView("Main/MainView");
                PlayerHost.Commands.Frames(1f);
            }
        }

        // Round 6, the second keeping round: the game stops 0.8 s after the robot's shot command (before its kick) with the
        // swipe prompt; a swipe ending on the point where the fixed shot will pass the keeper makes him take off after the
        // guide's dive Delay, in time to save, and the round passes.
        [Fact]
        public void KeepingRoundSixSavesOnASwipeToTheTarget()
        {
            var level = Archive.GetGuidLevel();
            try
            {
                StartAtRound(6);
                FramesUntil(() => GameObject.Find("GW_PromptBox(Clone)") != null, 5f);
                Prompt();
                FramesUntil(() => PK2.Application.Instance.ApplicationState == PK2.ApplicationState.Pause, 8f);
                Prompt();
                PlayerHost.Commands.Frames(0.2f);
                var shot = new SyncShootingCmdMsg { BallParams = new SShootingParams { Speed = 1.2385057f } };
                shot.BallParams.Direction.Add(new[] { 0.9439862f, 0.12170888f, 0.30671975f });
                var target = CameraManager.Instance.KeeperCamera.WorldToScreenPoint(AITool.GetBallHitPos(shot).ToUnityVector3());
                PlayerHost.Commands.Run("drag 960 300 " + (int)target.x + " " + (int)target.y);
                FramesUntil(() => ViewOperateGuidBase.Round == 7, 8f);
                Assert.Equal(7, ViewOperateGuidBase.Round);
                Assert.True(Star(6, 0).gameObject.activeSelf);
            }
            finally
            {
                EndTutorial(level);
            }
        }
    }
}
