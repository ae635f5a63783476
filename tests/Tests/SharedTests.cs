using System;
using System.Linq;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Where the store's view would be: it opens the chest that the server opened, as NewStoreView does.</summary>
    public class OpenedChestShower : ViewComponetBase
    {
        public bool Done, Refused;
        public ChestContent Content;
        public GainChestMsg Gained;

        public override void ReciveMessage(IMessage message)
        {
            Gained = message as GainChestMsg ?? Gained;
            var opened = message as OpenChestMsg;
            if (opened == null)
                return;
            Refused |= !opened.Succeeded;
            if (opened.Succeeded)
            {
                Content = opened.Content;
                ViewManager.Instance.OpenWindow("Chest/OpenChestShow", false, (uint)opened.Content.ChestLvId, opened.Content, new Action(() => Done = true));
            }
        }
    }

    public class SharedTests : IClassFixture<BootedGame>
    {
        [Fact]
        public void NewPlayersFreeChestOpensThroughOpenChestShow()
        {
            var chests = ChestManager.Instance;
            int owned = chests.chestRecord.free_owner_count;
            var shower = new GameObject("Shower").AddComponent<OpenedChestShower>();
            ViewManager.Instance.CurrentVcs.Add(shower);

            // No free chest comes before its unlock time has passed since the last came (the new player's two).
            chests.GainChest(chests.getFreeId());
            for (int i = 0; i < 50 && shower.Gained == null; i++)
                PlayerHost.Commands.Frames(0.1f);
            Assert.False(shower.Gained.Succeeded);
            Assert.Equal(owned, shower.Gained.FreeOwnedCount);

            // After the ad, as VC_FreeChest does.
            chests.OpenChest(chests.getFreeId(), -1);
            GameObject window = null;
            for (int i = 0; i < 50 && window == null; i++)
            {
                PlayerHost.Commands.Frames(0.1f);
                window = GameObject.Find("OpenChestShow(Clone)");
            }
            Assert.NotNull(window);
            // The free chest at the first stadium, by its id among the pushed ones.
            Assert.Equal(30601, ECSIndexHelper.Instance.GetGlobalIdBySecondId(ECSIndexes.Types.IndexType.ChestDrop, 601));
            // Each tap shows the next item, whose cards fly out of the chest one by one, counted down on it; the tap after
            // the last closes the window.
            var counter = window.transform.Find("RollCountBGImage/CountText").GetComponent<Text>();
            int taps = 0;
            string left = null;
            PlayerHost.Commands.Frames(1f);
            for (; taps < 20 && !shower.Done; taps++)
            {
                left = counter.text;
                PlayerHost.Commands.Click(window);
                PlayerHost.Commands.Frames(3f);
            }
            Assert.True(shower.Done);
            var c = shower.Content;
            Assert.Equal(5, c.Equips.Sum(e => e.FragCount) + c.Jerseys.Sum(j => j.FragCount) + c.CostumeParts.Sum(p => p.FragCount)
                + c.Appearances.Sum(a => a.FragCount) + c.JerseyNumbers.Sum(n => n.Count));
            // Number cards are not among the items shown.
            Assert.Equal(c.Equips.Count + c.Jerseys.Count + c.CostumeParts.Count + c.Appearances.Count + 1, taps);
            Assert.Equal("0", left);
            Assert.Equal(owned - 1, chests.chestRecord.free_owner_count);

            // The free chests that are left open, and then one more is refused.
            for (int i = 0; i < owned; i++)
                chests.OpenChest(chests.getFreeId(), -1);
            for (int i = 0; i < 50 && !shower.Refused; i++)
                PlayerHost.Commands.Frames(0.1f);
            Assert.True(shower.Refused);
            Assert.Equal(0, chests.chestRecord.free_owner_count);
            ViewManager.Instance.CloseWindow("Chest/OpenChestShow");
            ViewManager.Instance.CurrentVcs.Remove(shower);
        }

        // The chests' time text (the free chest's countdown in VC_FreeChest) of 24 h and some minutes keeps its hours.
        [Fact]
        public void AChestTimeOfADayAndMinutesKeepsItsHours()
        {
            Assert.Equal("24" + TimeHelper.HOUR + "30" + TimeHelper.MINUTE, TimeHelper.getTimeStr2(24 * 3600 + 30 * 60));
        }

        // The result view's coins of a match with no award (entered by no stadium card) count nothing, and their panel
        // goes as it does after any count.
        [Fact]
        public void ResultCoinsOfNoAwardEndTheirCount()
        {
            string view = ViewManager.Instance.CurrentViewID;
            int awards = DataCenter.Instance.awards;
            bool invited = VC_Match.isPlayStadiumIdAni;
            var coins = GameObject.Instantiate(ResourceManager.Instance.Load<GameObject>("UIPrefab/Views/GameCore/CoinAni"));
            var panel = coins.transform.Find("ResultView").gameObject;
            try
            {
                ViewManager.Instance.CurrentViewID = "GameCore/ResultView";
                DataCenter.Instance.awards = 0;
                // Not after an invite fight, whose result shows no coins.
                VC_Match.isPlayStadiumIdAni = false;
                PlayerHost.Commands.Frames(0.1f);
                VC_CoinAni.youLose = true;
                PlayerHost.Commands.Frames(3f);
                Assert.True(panel.activeSelf);
                PlayerHost.Commands.Frames(4f);
                Assert.False(panel.activeSelf);
            }
            finally
            {
                ViewManager.Instance.CurrentViewID = view;
                DataCenter.Instance.awards = awards;
                VC_Match.isPlayStadiumIdAni = invited;
                GameObject.Destroy(coins);
            }
        }

        // A SHA-256 hash keeps each of its bytes, and each letter of the text hashed: none becomes '?'.
        [Fact]
        public void Sha256OfATextKeepsEveryByte()
        {
            Assert.Equal("ungWv48Bz+pBQUDeXa4iI7ADYaOWF3qctBD/YfIAFa0=", Tool.SHA256Encrypt("abc"));
            Assert.NotEqual(Tool.SHA256Encrypt("é"), Tool.SHA256Encrypt("ü"));
            // An empty text has its hash too.
            Assert.Equal("47DEQpj8HBSa+/TImW+5JCeuQeRkm5NMpJWZG3hSuFU=", Tool.SHA256Encrypt(""));
        }
    }
}
