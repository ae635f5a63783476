using System;
using System.Collections.Generic;
using Google.Protobuf;
using System.Linq;
using System.Threading;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StoreTests : IClassFixture<BootedGame>
    {
        static PlayerData Me { get { return DataCenter.Instance.MyPlayerMsg.BasicData; } }

        static Transform Find(string path)
        {
            return GameObject.Find("Canvas").transform.Find(path);
        }

        // Runs frames until the condition holds, for at most the given real seconds (replies come over the network).
        static void Until(Func<bool> done, float seconds = 5)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                PlayerHost.Commands.Frames(0.1f);
                Thread.Sleep(10);
            }
        }

        static void OpenStore()
        {
            if (ViewManager.Instance.CurrentViewID != "Store/NewStoreView")
                ViewManager.Instance.SwitchView("Store/NewStoreView");
            PlayerHost.Commands.Frames(0.5f);
        }

        // The chest of the store's chest tab that costs this many diamonds.
        static Transform ChestForDiamonds(int price)
        {
            PlayerHost.Commands.Click(Find("ViewRoot/NewStoreView/Tabs/ChestBtn").gameObject);
            PlayerHost.Commands.Frames(0.5f);
            var content = Find("ViewRoot/NewStoreView/Stores/ChestStore/Viewport/Content");
            return content.Cast<Transform>().First(c => c.GetComponent<VC_StoreChestPrefab>() != null
                && c.Find("GemIcon").gameObject.activeSelf && c.Find("PriceText").GetComponent<Text>().text == price.ToString());
        }

        [Fact]
        public void BuyingAChestTakesItsPriceAndGivesItsContents()
        {
            // Diamonds for it, paid through billing by the test's own call.
            uint before = Me.Diamond;
            JavaPlugins.Pk2Pay.Paid("gempack_1");
            Until(() => Me.Diamond != before);

            var received = new List<IMessage>();
            Action<IMessage> collect = received.Add;
            NetClient.Instance.GetMessage += collect;
            try
            {
                OpenStore();
                uint diamonds = Me.Diamond;
                PlayerHost.Commands.Click(ChestForDiamonds(60).gameObject);
                PlayerHost.Commands.Frames(0.5f);
                PlayerHost.Commands.Click(GameObject.Find("ChestBuyView(Clone)").transform.Find("BuyChestBtn").gameObject);
                Until(() => received.OfType<ChSShopChestMsg>().Any() && Me.Diamond != diamonds);

                Assert.Equal(diamonds - 60, Me.Diamond);
                // The green chest's cards, of each kind; each equipment's pieces given to the player and pushed.
                var content = received.OfType<ChSShopChestMsg>().Single().Contents.Single();
                Assert.Equal(10, content.Equips.Sum(e => e.FragCount) + content.Jerseys.Sum(j => j.FragCount) + content.CostumeParts.Sum(c => c.FragCount)
                    + content.Appearances.Sum(a => a.FragCount) + content.JerseyNumbers.Sum(n => n.Count));
                var gained = received.OfType<GainEquipFragMsg>().SelectMany(g => g.Equips).Select(e => e.EquipId).ToList();
                Assert.All(content.Equips, e => Assert.Contains(e.EquipId, gained));
                Assert.NotNull(GameObject.Find("OpenChestShow(Clone)"));
            }
            finally
            {
                NetClient.Instance.GetMessage -= collect;
            }
        }

        [Fact]
        public void AChestsJerseyOrCostumePartShowsInOpenChestShow()
        {
            uint before = Me.Diamond;
            JavaPlugins.Pk2Pay.Paid("gempack_3");
            Until(() => Me.Diamond != before);
            ChSShopChestMsg bought = null;
            Action<IMessage> collect = m => bought = m as ChSShopChestMsg ?? bought;
            NetClient.Instance.GetMessage += collect;
            try
            {
                ViewManager.Instance.SwitchView("Main/MainView");
                OpenStore();
                PlayerHost.Commands.Click(ChestForDiamonds(480).gameObject);
                PlayerHost.Commands.Frames(0.5f);
                PlayerHost.Commands.Click(GameObject.Find("ChestBuyView(Clone)").transform.Find("BuyChestBtn").gameObject);
                Until(() => bought != null && GameObject.Find("OpenChestShow(Clone)") != null);
            }
            finally
            {
                NetClient.Instance.GetMessage -= collect;
            }

            // The gold chest's 20 cards hold a costume part or a jersey; taps show the equipment first, then the costume
            // parts, the base looks and the jerseys.
            var content = bought.Contents.Single();
            var window = GameObject.Find("OpenChestShow(Clone)").transform;
            bool costume = content.CostumeParts.Count > 0;
            int taps = content.Equips.Count + 1 + (costume ? 0 : content.CostumeParts.Count + content.Appearances.Count);
            PlayerHost.Commands.Frames(1f);
            for (int i = 0; i < taps; i++)
            {
                PlayerHost.Commands.Click(window.gameObject);
                PlayerHost.Commands.Frames(3f);
                // An item that the chest makes first shows its "made it" panel, which takes its own tap.
                if (window.Find("NewRes").gameObject.activeSelf)
                {
                    PlayerHost.Commands.Click(window.Find("NewRes").gameObject);
                    PlayerHost.Commands.Frames(3f);
                }
            }
            if (costume)
                Assert.Equal("Costume1", window.Find("CostumePartAttrPanel/CostumePartName").GetComponent<Text>().text);
            else
                Assert.Equal(JerseyPartHelper.GetPartName(EquipManager.Instance.GetJerseyBaseData(content.Jerseys[0].JerseyId).Part),
                    window.Find("JerseyAttrPanel/JerseyPartText").GetComponent<Text>().text);
            ViewManager.Instance.CloseWindow("Chest/OpenChestShow");
        }

        [Fact]
        public void TooFewDiamondsIsRefusedWithTheStoresTip()
        {
            OpenStore();
            var tip = Find("ViewRoot/NewStoreView/TipView").gameObject;
            tip.SetActive(false);
            uint diamonds = Me.Diamond;
            // More purple chests than the diamonds pay for, as a client whose balance is behind would ask.
            var purple = StoreManager.Instance.chestStoreData.ChestsData.First(c => c.GemPrice == 180);
            Game.Instance.SendExternalMsg(new ChSShopChestMsg { ChestLvId = purple.ChestLvId, Count = diamonds / 180 + 1, Type = BuyType.Gem });
            Until(() => tip.activeSelf);

            Assert.True(tip.activeSelf);
            Assert.Equal(diamonds, Me.Diamond);
        }

        // Gold chests, their diamonds given, bought one at a time until what they gave is done (at most 10): their contents.
        static List<ChestContent> OpenGoldChests(Func<List<ChestContent>, bool> done)
        {
            var session = BootedGame.Server.SessionOf(DataCenter.Instance.MyId);
            var contents = new List<ChestContent>();
            Action<IMessage> collect = m => contents.AddRange((m as ChSShopChestMsg)?.Contents ?? Enumerable.Empty<ChestContent>());
            NetClient.Instance.GetMessage += collect;
            try
            {
                var gold = StoreManager.Instance.chestStoreData.ChestsData.First(c => c.GemPrice == 480);
                for (int i = 0; i < 10 && !done(contents); i++)
                {
                    BootedGame.Server.Add(session, PLAYER_DATA.PpDiamond, 480);
                    int opened = contents.Count;
                    Game.Instance.SendExternalMsg(new ChSShopChestMsg { ChestLvId = gold.ChestLvId, Count = 1, Type = BuyType.Gem });
                    Until(() => contents.Count > opened);
                }
            }
            finally
            {
                NetClient.Instance.GetMessage -= collect;
            }
            return contents;
        }

        [Fact]
        public void ChestCardsBeyondWhatMakesAJerseyOrLookTurnIntoCoins()
        {
            ViewManager.Instance.SwitchView("Main/MainView");
            PlayerHost.Commands.Frames(0.5f);
            var server = BootedGame.Server;
            var session = server.SessionOf(DataCenter.Instance.MyId);
            var equips = EquipManager.Instance;
            // Each jersey that cards still make, one card short of it.
            foreach (var jersey in equips.JerseyBaseDataDic.Values.Where(j => j.CardsCost > 0 && !equips.JerseyCombined(j.Id)))
                server.Give(session, server.Ecs(ECSIndexes.Types.IndexType.Jersey, jersey.Id), jersey.CardsCost - 1 - (equips.GetJerseyRecord(jersey.Id)?.FragCount ?? 0));
            PlayerHost.Commands.Frames(0.5f);
            uint coins = Me.CoinCount;
            // Gold chests until one makes a jersey or look with cards to spare.
            var contents = OpenGoldChests(all => all.Any(c => c.Jerseys.Any(j => j.Frag2CoinCount > 0) || c.Appearances.Any(a => a.Frag2CoinCount > 0)));

            // Each card beyond the cost of what it made is worth what a card costs in the chest for coins (500 coins a
            // stadium for its 5 cards), and the player has those coins.
            var spare = contents.SelectMany(c => c.Jerseys.Where(j => j.IsNew)
                    .Select(j => new[] { j.LastFragCount + j.FragCount - equips.GetJerseyBaseData(j.JerseyId).CardsCost, j.Frag2CoinCount, j.TotalCoinCount }))
                .Concat(contents.SelectMany(c => c.Appearances.Where(a => a.IsNew)
                    .Select(a => new[] { a.LastFragCount + a.FragCount - equips.GetBaseAppearance(a.AppearanceId).CardCost, a.Frag2CoinCount, a.TotalCoinCount }))).ToList();
            Assert.NotEmpty(spare);
            Assert.All(spare, s => Assert.Equal(new[] { s[0], s[0], s[0] * 100 * DataCenter.Instance.MaxStaNum }, s));
            uint expected = coins + (uint)spare.Sum(s => s[2]);
            Until(() => Me.CoinCount == expected);
            Assert.Equal(expected, Me.CoinCount);
        }

        [Fact]
        public void AChestsCardsThatMakeAnEquipmentShowItNew()
        {
            ViewManager.Instance.SwitchView("Main/MainView");
            PlayerHost.Commands.Frames(0.5f);
            var server = BootedGame.Server;
            var session = server.SessionOf(DataCenter.Instance.MyId);
            // Each equipment not made yet, one card short of it.
            var unmade = EquipManager.Instance.equipments.Where(e => e.rank == 0 && e.GetMergeCost() > 0).ToList();
            foreach (var equip in unmade)
                server.Give(session, server.Ecs(ECSIndexes.Types.IndexType.Equipment, equip.id), equip.GetMergeCost() - 1 - equip.fragmentCount);
            var ids = unmade.Select(e => e.id).ToList();
            var contents = OpenGoldChests(all => all.Any(c => c.Equips.Any(e => ids.Contains(e.EquipId))));

            // The chest's cards that made one (its earlier cards counted) show it new and made, as OpenChestShow plays its
            // merge; the others do not.
            var frags = contents.SelectMany(c => c.Equips).ToList();
            Assert.Contains(frags, e => ids.Contains(e.EquipId) && e.LastFragCount > 0);
            Assert.All(frags, e => Assert.Equal(ids.Contains(e.EquipId), e.IsNew));
            Assert.All(frags.Where(e => e.IsNew), e => Assert.Equal(1, e.Equip.Rank));
        }

        [Fact]
        public void AMainMenuAdRewardCountsDownItsRemainingTimes()
        {
            // The main menu offers its video 4 s after it shows.
            ViewManager.Instance.SwitchView("Main/MainView");
            PlayerHost.Commands.Frames(5f);
            int coinsLeft = AdsManager.Instance.GetAdsRemainCount(AdsManager.MainCoinAdsId);
            int diamondsLeft = AdsManager.Instance.GetAdsRemainCount(AdsManager.MainDiamondAdsId);
            uint coins = Me.CoinCount, diamonds = Me.Diamond;

            PlayerHost.Commands.Click(Find("ViewRoot/MainView/WatchvideoButton").gameObject);
            Until(() => Me.CoinCount != coins || Me.Diamond != diamonds, 10);

            // Either ad may be offered: the one watched has one view less and has given its reward.
            if (Me.CoinCount != coins)
            {
                Assert.Equal(coinsLeft - 1, AdsManager.Instance.GetAdsRemainCount(AdsManager.MainCoinAdsId));
                // 100 coins a stadium: the stadium that the player has reached by the tests before this one.
                Assert.Equal(coins + 100 * (uint)DataCenter.Instance.MaxStaNum, Me.CoinCount);
            }
            else
            {
                Assert.Equal(diamondsLeft - 1, AdsManager.Instance.GetAdsRemainCount(AdsManager.MainDiamondAdsId));
                Assert.Equal(diamonds + 5, Me.Diamond);
            }
        }

        // The seconds that a countdown text of hours, minutes and seconds shows.
        static int Seconds(string text)
        {
            var n = System.Text.RegularExpressions.Regex.Matches(System.Text.RegularExpressions.Regex.Replace(text, "TXT_[0-9]{5}", " "), "[0-9]+")
                .Cast<System.Text.RegularExpressions.Match>().Select(m => int.Parse(m.Value)).ToList();
            return n[n.Count - 3] * 3600 + n[n.Count - 2] * 60 + n[n.Count - 1];
        }

        [Fact]
        public void ABoughtDailyPacksCountdownRunsOneSecondASecond()
        {
            OpenStore();
            PlayerHost.Commands.Click(Find("ViewRoot/NewStoreView/Tabs/ActivityBtn").gameObject);
            PlayerHost.Commands.Frames(0.5f);
            JavaPlugins.Pk2Pay.Paid("package_daily2");
            Until(() => StoreManager.Instance.DailyPack.DailyPack.Any(p => p.Packid == 20002 && p.BoughtCount > 0));
            PlayerHost.Commands.Frames(1f);
            // A first purchase turns the store to its gem tab.
            PlayerHost.Commands.Click(Find("ViewRoot/NewStoreView/Tabs/ActivityBtn").gameObject);
            PlayerHost.Commands.Frames(0.5f);
            var store = Find("ViewRoot/NewStoreView/Stores/ActivityStore");
            var mask = store.Find("DailyActivityMask").gameObject;
            for (int i = 0; i < 5 && !(mask.activeSelf && store.Find("TitleText").GetComponent<Text>().text == "TXT_01030"); i++)
            {
                PlayerHost.Commands.Click(store.Find("RightButton").gameObject);
                PlayerHost.Commands.Frames(1f);
            }
            Assert.True(mask.activeSelf);

            var countdown = mask.transform.Find("DailyPackRemainTimeText").GetComponent<Text>();
            PlayerHost.Commands.Frames(1.5f);
            int before = Seconds(countdown.text);
            PlayerHost.Commands.Frames(10f);
            Assert.InRange(before - Seconds(countdown.text), 9, 11);
            ViewManager.Instance.CloseAllWindow();
        }

        [Fact]
        public void APurchaseThroughBillingStaysUnpaid()
        {
            ViewManager.Instance.SwitchView("Main/MainView");
            PlayerHost.Commands.Frames(0.5f);
            PlayerHost.Commands.Click(Find("ViewRoot/MainView/PlusDiamond").gameObject);
            PlayerHost.Commands.Frames(0.5f);
            uint diamonds = Me.Diamond;
            var pack = Find("ViewRoot/NewStoreView/Stores/GemAndCoinStore/Viewport/Content").Cast<Transform>()
                .First(c => c.GetComponent<GemOrCoinPack>() != null);
            PlayerHost.Commands.Click(pack.gameObject);
            PlayerHost.Commands.Frames(0.5f);
            PlayerHost.Commands.Click(GameObject.Find("GemAndCoinBuyView(Clone)").transform.Find("BuyBtn").gameObject);
            Until(() => false, 1);
            Assert.Equal(diamonds, Me.Diamond);

            // Only a test's own call pays: then the server gives the pack, and the player has paid once.
            JavaPlugins.Pk2Pay.Paid("gempack_2");
            Until(() => Me.Diamond != diamonds && StoreManager.Instance.HaveRecharge);
            Assert.Equal(diamonds + 280, Me.Diamond);
            Assert.True(StoreManager.Instance.HaveRecharge);
        }
    }
}
