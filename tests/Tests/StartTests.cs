using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The game booted once from the boot scene's objects, as the player program does, against a server stand-in;
    /// a new player registers and reaches the main menu. The game's singletons live for the process, so every test
    /// class that takes this fixture shares the one game (and its player), booted by the first.
    /// </summary>
    public class BootedGame
    {
        static GameServer.Server server;

        /// <summary>The booted game's server.</summary>
        public static GameServer.Server Server => server;

        /// <summary>How many exceptions the game logs while act runs.</summary>
        public static int ExceptionsDuring(Action act)
        {
            int thrown = 0;
            Application.LogCallback count = (text, stack, type) => thrown += type == LogType.Exception ? 1 : 0;
            Application.logMessageReceived += count;
            try
            {
                act();
            }
            finally
            {
                Application.logMessageReceived -= count;
            }
            return thrown;
        }

        public BootedGame()
        {
            if (server != null)
            {
                return;
            }
            server = new GameServer.Server(0);
            FrameLoop.Reset();
            PlayerHost.Boot.SetPaths(Directory.GetCurrentDirectory(), Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid()));
            server.Start();
            GameConfigurations.Instance.SetMyGlobalConfig("Port", server.Port);
            // the new player skips the beginner tutorial, as the settings let a player do
            GameConfigurations.Instance.SetMyGlobalConfig("SkipBeginerTutorial", true);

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
        }
    }

    public class StartTests : IClassFixture<BootedGame>
    {
        static Transform Find(string path)
        {
            return GameObject.Find("Canvas").transform.Find(path);
        }

        [Fact]
        public void BootReachesMainViewWithTheServersProfile()
        {
            Assert.Equal("Main/MainView", ViewManager.Instance.CurrentViewID);
            var profile = DataCenter.Instance.MyPlayerMsg.BasicData;
            Assert.Equal("Tester", profile.Nickname);
            Assert.Equal(profile.Nickname, Find("ViewRoot/MainView/PlayerNameText").GetComponent<Text>().text);
            Assert.Equal(GetValueHelper.Instance.GetValue((int)profile.CoinCount), Find("ViewRoot/MainView/CoinCount").GetComponent<Text>().text);
        }

        [Fact]
        public void LockedClubTipFadesOutThenClosesItself()
        {
            PlayerHost.Commands.Click(Find("ViewRoot/MainView/ClubButton").gameObject);
            PlayerHost.Commands.Frames(1.2f);
            var tip = GameObject.Find("Win_TipBox(Clone)");
            float alpha = tip.transform.Find("bgImage").GetComponent<Image>().color.a;
            Assert.InRange(alpha, 0.01f, 0.99f);

            // The fade's end closes the window, which then plays its zoom before it goes.
            PlayerHost.Commands.Frames(0.5f + UIWindowBase.ZoomInLength);
            Assert.Null(GameObject.Find("Win_TipBox(Clone)"));
        }

        // The game logs in again (its account switch reconnects with the same device token), until the main menu is back.
        static void LogInAgain()
        {
            Game.Instance.SwitchAccount();
            for (int i = 0; i < 300 && !(ProfilerManager.Instance.HaveGetMyProfile && Find("ViewRoot/MainView") != null); i++)
                PlayerHost.Commands.Frames(0.1f);
            PlayerHost.Commands.Frames(1f);
        }

        [Fact]
        public void AFemalePlayersNextLoginDressesHerInTheFemaleModels()
        {
            Game.Instance.SendExternalMsg(new Pk2Proto.ChangePlayerDataMSg { Gender = "female" });
            PlayerHost.Commands.Frames(0.5f);
            try
            {
                LogInAgain();
                var model = Player.GetMyPlayer().GetModel().transform;
                Assert.NotNull(model.FindChildRecursive("f_jersey00"));
                Assert.NotNull(model.FindChildRecursive("f_armband00"));
            }
            finally
            {
                Game.Instance.SendExternalMsg(new Pk2Proto.ChangePlayerDataMSg { Gender = "male" });
                PlayerHost.Commands.Frames(0.5f);
                LogInAgain();
            }
        }
    }
}
