/*
 * Runs the booted game's equipment and skill screens by clicks and frame steps through
 * PlayerHost.Commands, while changing the player's state directly on the server held by the shared
 * BootedGame fixture. The helpers are used in order: OpenEquipView builds the view, OpenRareBall
 * needs that view's cells, and ClickUpgrade needs the window that OpenRareBall opened. Server
 * grants such as Add and Give are followed by frames, so their pushes reach DataCenter before
 * client values are read. Dispose puts the game back at the main menu after each test.
 */
using System.Linq;
using System.Reflection;
using Pk2Proto;
using UnityEngine;
using Xunit;
using IndexType = Pk2Proto.ECSIndexes.Types.IndexType;

namespace Tests
{
    /// <summary>
    /// The equipment view of the booted game at stadium 2, and its skills, against the fixture's server.
    /// </summary>
    public class EquipTests : IClassFixture<BootedGame>, System.IDisposable
    {
        readonly GameServer.Server server;
        readonly GameServer.Session session;

        public EquipTests(BootedGame game)
        {
            // Reads the fixture's non-public "server" field. The flags cover both instance and
            // static fields, so the field is found either way.
            server = (GameServer.Server)typeof(BootedGame).GetField("server", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(game);
            // This is the session of the client's own player, so the server changes below apply to
            // the player the UI shows.
            session = server.SessionOf(DataCenter.Instance.MyId);
        }

        // Each test leaves the game at the main menu, where the next one starts.
        public void Dispose()
        {
            ViewManager.Instance.CloseAllWindow();
            ViewManager.Instance.SwitchView("Main/MainView");
            // One second of frames lets the main view build before the next test looks up its
            // objects.
            PlayerHost.Commands.Frames(1f);
        }

        static Transform Find(string path)
        {
            // Paths are relative to the "Canvas" object. A missing path gives null, and callers
            // then fail on .gameObject.
            return GameObject.Find("Canvas").transform.Find(path);
        }

        // The equipment view opens from stadium 2: the player gains the fans that it asks for, the main menu, shown again,
        // asks for the stadium, and once more sets its buttons by it.
        void OpenEquipView()
        {
            // The fans still needed for the second stadium (index 1). Example: a requirement of
            // 500 with 300 fans adds 200. The subtraction is done in int, so a surplus gives a
            // negative need and fans are never lowered.
            int need = (int)DataCenter.Instance.AllStadiumsData.Stadiums[1].FansRequirement - (int)session.Player.Fans;
            if (need > 0)
                server.Add(session, PLAYER_DATA.PpFans, need);
            for (int i = 0; i < 2; i++)
            {
                ViewManager.Instance.CloseAllWindow();
                ViewManager.Instance.SwitchView("Main/MainView");
                PlayerHost.Commands.Frames(1f);
            }
            // Clicking EquipButton opens the equipment view, and the next second of frames lets it
            // fill its list.
            PlayerHost.Commands.Click(Find("ViewRoot/MainView/EquipButton").gameObject);
            PlayerHost.Commands.Frames(1f);
        }

        // The rare ball that a new player owns, its window opened from its cell in the list.
        Equipment OpenRareBall()
        {
            // Takes the first ball-part equipment whose rarity is RARE. First throws if the player
            // owns none, so the test fails here.
            var ball = EquipManager.Instance.GetEquipIdsWithPart(Part.Ball).Select(EquipManager.Instance.GetEquipment).First(e => e.rarity == Rarity.RARE);
            // Finds the list cell whose id matches the ball's, among the VC_EquipIcon objects in
            // the scene.
            var cell = Object.FindObjectsOfType<VC_EquipIcon>().First(c => c.id == ball.id);
            PlayerHost.Commands.Click(cell.gameObject);
            PlayerHost.Commands.Frames(0.5f);
            return ball;
        }

        void ClickUpgrade()
        {
            // UpButton lives in the cloned EquipShowWindow, which exists only after OpenRareBall.
            PlayerHost.Commands.Click(GameObject.Find("EquipShowWindow(Clone)").transform.Find("SelectPanel/UpButton").gameObject);
            PlayerHost.Commands.Frames(1f);
        }

        [Fact]
        public void UpgradingAPartTakesItsCostAndRaisesItsLevel()
        {
            OpenEquipView();
            var ball = OpenRareBall();
            // Rank and costs are captured before the upgrade, since the asserts compare against
            // them after the rank has changed.
            int rank = ball.rank, coinCost = ball.GetUpCoinCost(), cardCost = ball.GetUpCardCost();
            // Grants exactly the card and coin costs, looked up by their global ids through Ecs,
            // so the upgrade is affordable.
            server.Give(session, server.Ecs(IndexType.Equipment, ball.id), cardCost);
            server.Give(session, server.Ecs(IndexType.Coin, 0), coinCost);
            PlayerHost.Commands.Frames(0.5f);
            // Coins are read after the frames, so the total already includes the granted coins.
            uint coins = DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount;

            ClickUpgrade();

            Assert.Equal(rank + 1, ball.rank);
            // Example: 1000 coins with a cost of 300 must leave 700.
            Assert.Equal(coins - coinCost, DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount);
            Assert.NotNull(GameObject.Find("EquipUpgradeWindow(Clone)"));
            // The level text is TXT_00115 followed by the new rank. For example, rank 2 upgrades
            // to the text plus "3".
            Assert.Equal((string)TextManager.Instance["TXT_00115"] + (rank + 1), GameObject.Find("EquipShowWindow(Clone)").transform.Find("LvText").GetComponent<UnityEngine.UI.Text>().text);
        }

        // The rare ball, worn from its window and upgraded, raises the power that the match takes (DataCenter.MyAttributes,
        // pushed by the server) by its rank's; the basic ball is worn again after.
        [Fact]
        public void UpgradingTheWornBallRaisesThePowerThatTheMatchTakes()
        {
            OpenEquipView();
            // Keeps the currently worn ball's id so it can be worn again at the end.
            uint basic = EquipManager.Instance.GetEquipmentWithPart(Part.Ball).id;
            var ball = OpenRareBall();
            // SelectButton wears the rare ball. The frames after the grants cover both the wear
            // and the pushes.
            PlayerHost.Commands.Click(GameObject.Find("EquipShowWindow(Clone)").transform.Find("SelectPanel/SelectButton").gameObject);
            server.Give(session, server.Ecs(IndexType.Equipment, ball.id), ball.GetUpCardCost());
            server.Give(session, server.Ecs(IndexType.Coin, 0), ball.GetUpCoinCost());
            PlayerHost.Commands.Frames(1f);
            Assert.True(ball.isEquiping);
            int power = DataCenter.Instance.MyAttributes.Power, ballPower = EquipManager.Instance.GetEquipAttribute(ball.id).power;

            ClickUpgrade();

            Assert.True(EquipManager.Instance.GetEquipAttribute(ball.id).power > ballPower);
            // Expected total = old total − old ball power + new ball power. Example: 120 − 20 + 25
            // = 125.
            Assert.Equal(power - ballPower + EquipManager.Instance.GetEquipAttribute(ball.id).power, DataCenter.Instance.MyAttributes.Power);
            EquipManager.Instance.ReplaceEquip(basic);
            PlayerHost.Commands.Frames(1f);
            // With the basic ball worn again, the total is the same base plus the basic ball's
            // power.
            Assert.Equal(power - ballPower + EquipManager.Instance.GetEquipAttribute(basic).power, DataCenter.Instance.MyAttributes.Power);
        }

        [Fact]
        public void UpgradingWithTooFewCoinsIsRefused()
        {
            OpenEquipView();
            var ball = OpenRareBall();
            server.Give(session, server.Ecs(IndexType.Equipment, ball.id), ball.GetUpCardCost());
            // Leaves coins at exactly one below the cost. Example: a cost of 300 with 1000 coins
            // adds −701, leaving 299.
            server.Add(session, PLAYER_DATA.PpCoin, ball.GetUpCoinCost() - 1 - (int)session.Player.CoinCount);
            PlayerHost.Commands.Frames(0.5f);
            int rank = ball.rank;
            uint coins = DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount;

            ClickUpgrade();

            // A refused upgrade opens BuyEquipWindow, and both rank and coins stay unchanged.
            Assert.NotNull(GameObject.Find("BuyEquipWindow(Clone)"));
            Assert.Equal(rank, ball.rank);
            Assert.Equal(coins, DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount);
        }
    
        [Fact]
        public void ASkillPutInAGrooveFillsIt()
        {
            ViewManager.Instance.SwitchView("Main/MainView");
            PlayerHost.Commands.Frames(1f);
            // PowerButton opens SkillView. KeepButton is clicked there before the skill items are
            // looked up.
            PlayerHost.Commands.Click(Find("ViewRoot/MainView/PowerButton").gameObject);
            PlayerHost.Commands.Frames(1f);
            PlayerHost.Commands.Click(Find("ViewRoot/SkillView/KeepButton").gameObject);
            PlayerHost.Commands.Frames(0.5f);
            uint speedUp = (uint)SkillFuncy.SpeedUpSkill;
            // isActiveAndEnabled skips items that are inactive, so only a shown item is clicked.
            var item = Object.FindObjectsOfType<VC_SkillItem>().First(i => i.isActiveAndEnabled && i.GetSkillId() == speedUp);
            PlayerHost.Commands.Click(item.transform.Find("SkillIcon").gameObject);
            PlayerHost.Commands.Frames(0.5f);
            // The SelectButton of the popup that the icon opened puts the skill into a groove.
            PlayerHost.Commands.Click(GameObject.Find("PopUpMenu(Clone)").transform.Find("SelectButton").gameObject);
            PlayerHost.Commands.Frames(1f);

            Assert.Equal(0u, SkillManager.Instance.OnGroove(speedUp, GrooveType.KeepGroove));
            // The first groove position must now hold a VC_SkillGroove.
            Assert.NotNull(Find("ViewRoot/SkillView/SkillGrooveBG/GroovePos1").GetComponentInChildren<VC_SkillGroove>());
        }

        [Fact]
        public void TheNumbersListShowsThePlayersNumbersEachTimeItOpens()
        {
            // The list of a rarity, opened from the number tab, closed and opened again.
            OpenEquipView();
            PlayerHost.Commands.Click(Find("ViewRoot/PlayerShowView/SwitchButtons/NumberButton").gameObject);
            PlayerHost.Commands.Frames(1f);
            // The number of owned numbers of rarity 1 must be positive, or the count check below
            // would pass on an empty list.
            int owned = EquipManager.Instance.GetNumberWithRarity(1).Count;
            Assert.True(owned > 0);
            // Opens the list twice, so the second opening must show the same count as the first.
            for (int i = 0; i < 2; i++)
            {
                // The rarity panel's first child opens that rarity's list.
                PlayerHost.Commands.Click(Object.FindObjectOfType<VC_NumberRarityPanel>().transform.GetChild(0).gameObject);
                PlayerHost.Commands.Frames(1f);
                var window = GameObject.Find("NumbersShowWindow(Clone)");
                Assert.Equal(owned, window.GetComponentsInChildren<VC_Number>().Length);
                // The window is closed so the next pass opens it afresh.
                PlayerHost.Commands.Click(window.transform.Find("CloseButton").gameObject);
                PlayerHost.Commands.Frames(1f);
            }
        }

        // The speed chart's share of its maximum, as the stat bars take it: its maximum is the setting's, as the others' are.
        [Fact]
        public void TheSpeedChartRatioIsTakenOfItsSetMaximum()
        {
            var attr = new EquipUpAttr { speedChart = 50 };
            // A speedChart of 50 against the set maximum of 100 gives 0.5.
            Assert.Equal(0.5f, attr.currentRatio(EquipUpAttr.AttrName.SPEED_CHART));
            Assert.Equal(100, EquipUpAttr.maxAttr(EquipUpAttr.AttrName.SPEED_CHART));
        }

        [Fact]
        public void TheSecondGrooveOpensAtStadiumTwo()
        {
            // A new player's second groove is locked; the fans of stadium 2 open it, and the skill view shows it empty.
            int need = (int)DataCenter.Instance.AllStadiumsData.Stadiums[1].FansRequirement - (int)session.Player.Fans;
            // This is the same fan top-up as OpenEquipView, but the main menu is shown once.
            if (need > 0)
                server.Add(session, PLAYER_DATA.PpFans, need);
            ViewManager.Instance.SwitchView("Main/MainView");
            PlayerHost.Commands.Frames(1f);
            PlayerHost.Commands.Click(Find("ViewRoot/MainView/PowerButton").gameObject);
            PlayerHost.Commands.Frames(1f);

            var groove = Find("ViewRoot/SkillView/SkillGrooveBG/GroovePos2");
            // GroovePos2 must have no locked marker and an empty-groove marker instead.
            Assert.Null(groove.GetComponentInChildren<VC_NotUnlockGroove>());
            Assert.NotNull(groove.GetComponentInChildren<VC_NoSkillGroove>());
        }
    }
}
