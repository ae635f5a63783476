// Stand-in for the game's server: the store's tabs (chests, discounts, gem and coin packs, gift packs), buying with
// coins and diamonds, the free chest's timer, the league chest's goal difference, slot chests, and what billing pays for.
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using IndexType = Pk2Proto.ECSIndexes.Types.IndexType;

namespace GameServer
{
    public partial class Server
    {
        // The gem and coin packs, sold for cash through billing (PayManager's ids and SKUs): diamonds, then coins.
        static readonly int[] gemPackAmounts = { 100, 280, 600, 1300, 3500, 7500 };
        static readonly int[] coinPackAmounts = { 5000, 14000, 60000 };

        // The chests for diamonds (green, purple, gold); the blue chest costs coins, by stadium.
        static readonly Dictionary<ChestQuality, uint> chestGemPrices = new Dictionary<ChestQuality, uint>
        {
            { ChestQuality.Green, 60 }, { ChestQuality.Purple, 180 }, { ChestQuality.Gold, 480 },
        };

        static uint ChestCoinPrice(uint lv)
        {
            return 500 * lv;
        }

        // A card is worth what one costs in the chest for coins at a level: its price over its cards (500 × level / 5 = 100 × level).
        static int CardCoinPrice(uint lv)
        {
            return (int)ChestCoinPrice(lv) / ChestOf(ChestType.Normal, ChestQuality.Blue).Drops.First(d => d.Level == lv).CardCount;
        }

        // League chests that the goal difference can fill a day.
        const int leagueChestsADay = 3;

        class Shop
        {
            public DiscountStoreMsg Discount;
            public NewGiftBag StartPack;
            public RefreshDailyPack Daily;
            public bool Recharged;
            public bool AdsRemoved;
        }

        readonly Dictionary<uint, Shop> shopOf = new Dictionary<uint, Shop>();

        Shop ShopOf(PlayerData player)
        {
            Shop shop;
            if (!shopOf.TryGetValue(player.Id, out shop))
                shopOf[player.Id] = shop = new Shop();
            return shop;
        }

        static Chest ChestOf(ChestType type, ChestQuality quality = ChestQuality.NoQuality)
        {
            return ChestConfig().Chest.FirstOrDefault(c => c.Type == type && (quality == ChestQuality.NoQuality || c.Quality == quality));
        }

        static Chest ChestById(uint id)
        {
            return ChestConfig().Chest.FirstOrDefault(c => c.Id == id);
        }

        // A chest level id is the chest's id * 100 + the stadium it drops for; its global id is of the ChestDrop kind.
        uint ChestLvId(Chest chest, uint lv)
        {
            return Ecs(IndexType.ChestDrop, chest.Id * 100 + lv);
        }

        ChestStoreMsg ChestStore(PlayerData player)
        {
            uint lv = StadiumsOf(player).MaxStaNum;
            var store = new ChestStoreMsg();
            store.ChestsData.Add(new ChSChestData { ChestLvId = ChestLvId(ChestOf(ChestType.Free), lv) });
            store.ChestsData.Add(new ChSChestData { ChestLvId = ChestLvId(ChestOf(ChestType.League), lv) });
            store.ChestsData.Add(new ChSChestData { ChestLvId = ChestLvId(ChestOf(ChestType.Normal, ChestQuality.Blue), lv), CoinPrice = ChestCoinPrice(lv) });
            foreach (var price in chestGemPrices)
                store.ChestsData.Add(new ChSChestData { ChestLvId = ChestLvId(ChestOf(ChestType.Normal, price.Key), lv), GemPrice = price.Value });
            foreach (var data in store.ChestsData)
                data.Introduce = ChestById(EcsEntry(data.ChestLvId).Index / 100).Name + "_Introduce";
            for (uint level = 1; level <= Stadiums().Count; level++)
                store.ChestCoinPriceData.Add(new StoreChestPrice { Lv = level, Price = ChestCoinPrice(level) });
            return store;
        }

        // Three discounts a day, by the day: a purple chest and a coin bag for diamonds, and an equipment of the
        // catalogue whose cards the player can use for coins (another coin bag while there is none). The time is when the next ones come.
        DiscountStoreMsg DiscountOf(PlayerData player)
        {
            var shop = ShopOf(player);
            if (shop.Discount != null && shop.Discount.LastRefreshTime > Now())
                return shop.Discount;
            uint lv = StadiumsOf(player).MaxStaNum;
            var chest = ChestOf(ChestType.Normal, ChestQuality.Purple);
            var d = new DiscountStoreMsg { LastRefreshTime = NextMidnight(), Id = (uint)(Now() / 86400) };
            d.Type1 = 1;
            d.Type1Id = ChestLvId(chest, lv);
            d.Type1Count = 1;
            d.Type1OriginalPrice = (int)chestGemPrices[ChestQuality.Purple];
            d.Type1DiscountRate = 30;
            d.Type1GemPrice = d.Type1OriginalPrice * 70 / 100;
            d.Type2 = 9;
            d.Type2Id = Ecs(IndexType.Coin, 0);
            d.Type2Count = 2000 * (int)lv;
            d.Type2OriginalPrice = 40;
            d.Type2DiscountRate = 50;
            d.Type2GemPrice = 20;
            uint equip = DrawOf(IndexType.Equipment, CardEquips(player).Select(e => e.EquipId));
            if (equip != 0)
            {
                // The card's kind follows the item's rarity: 2 common, 3 rare, 4 epic.
                var data = EquipDataOf(EcsEntry(equip).Index);
                var rarity = data == null ? Rarity.COMMON : (Rarity)data.Rarity;
                d.Type3 = rarity == Rarity.EPIC ? 4 : rarity == Rarity.RARE ? 3 : 2;
                d.Type3Id = equip;
                d.Type3Count = 5;
                d.Type3OriginalPrice = 5 * 400;
                d.Type3DiscountRate = 25;
                d.Type3CoinPrice = 300;
            }
            else
            {
                d.Type3 = 9;
                d.Type3Id = d.Type2Id;
                d.Type3Count = 5000 * (int)lv;
                d.Type3OriginalPrice = 90;
                d.Type3DiscountRate = 40;
                d.Type3GemPrice = 54;
            }
            shop.Discount = d;
            return d;
        }

        // The first place is the first purchase's ads removal (RemoveAds), until it is taken; then the packs, named as the
        // diamonds (TXT_00035) and coins (TXT_00034) that the store's reward view shows for them.
        StoreGemMsg GemStore(PlayerData player)
        {
            var store = new StoreGemMsg();
            if (!ShopOf(player).AdsRemoved)
                store.GemPacks.Add(new GemContentData());
            for (int i = 0; i < gemPackAmounts.Length; i++)
                store.GemPacks.Add(new GemContentData { Id = (uint)i + 1, Icon = (i + 1).ToString(), Amount = gemPackAmounts[i], Name = "TXT_00035", Iscash = true, Bestvalue = i == 5 ? 1u : 0, MostPopular = i == 2 ? 1u : 0 });
            for (int i = 0; i < coinPackAmounts.Length; i++)
                store.GemPacks.Add(new GemContentData { Id = (uint)(gemPackAmounts.Length + i + 1), Icon = (i + 1).ToString(), Amount = coinPackAmounts[i], Name = "TXT_00034" });
            return store;
        }

        // The start pack (PayManager's 10001, for sale from the second stadium for three days from its first offer)
        // and the daily packs (20001, 20002, until midnight): diamonds, coins and a chest, each with what it is worth. Their
        // names are the titles of the activity panels that show them in the tabs' order (VC_HatActivityPack TXT_01028,
        // VC_ChestActivityPack, VC_FundsActivityPack TXT_01030, VC_ChampionActivityPack TXT_01031): the chest's is TXT_01029.
        NewGiftBag StartPackOf(PlayerData player)
        {
            var shop = ShopOf(player);
            if (shop.StartPack == null)
            {
                long now = Now();
                var bag = new NewGiftBag { Packid = 10001, PackName = "TXT_01028", PackPrice = 6.99f, StartTime = now, EndTime = now + 3 * 86400 };
                bag.Gifts.Add(new Pk2Proto.GiftItem { ItemId = Ecs(IndexType.Diamond, 0), Count = 500, Price = 9.99f });
                bag.Gifts.Add(new Pk2Proto.GiftItem { ItemId = Ecs(IndexType.Coin, 0), Count = 20000, Price = 4.99f });
                bag.Gifts.Add(new Pk2Proto.GiftItem { ItemId = ChestLvId(ChestOf(ChestType.Normal, ChestQuality.Gold), 2), Count = 1, Price = 9.99f });
                shop.StartPack = bag;
            }
            return shop.StartPack;
        }

        RefreshDailyPack DailyOf(PlayerData player)
        {
            var shop = ShopOf(player);
            if (shop.Daily == null || shop.Daily.DailyPack[0].EndTime <= Now())
            {
                uint lv = StadiumsOf(player).MaxStaNum;
                var daily = new RefreshDailyPack { Sucess = true };
                var first = new NewGiftBag { Packid = 20001, PackName = "TXT_01029", PackPrice = 6.99f, StartTime = NextMidnight() - 86400, EndTime = NextMidnight() };
                first.Gifts.Add(new Pk2Proto.GiftItem { ItemId = Ecs(IndexType.Diamond, 0), Count = 300, Price = 5.99f });
                first.Gifts.Add(new Pk2Proto.GiftItem { ItemId = ChestLvId(ChestOf(ChestType.Normal, ChestQuality.Purple), lv), Count = 1, Price = 3.99f });
                var second = first.Clone();
                second.Packid = 20002;
                second.PackName = "TXT_01030";
                second.Gifts[0].ItemId = Ecs(IndexType.Coin, 0);
                second.Gifts[0].Count = 30000;
                daily.DailyPack.Add(first);
                daily.DailyPack.Add(second);
                shop.Daily = daily;
            }
            return shop.Daily;
        }

        InitStoreMsg InitStore(PlayerData player)
        {
            return new InitStoreMsg
            {
                DailyStore = new DailyStore(),
                ActivityStore = new RefreshActivityPack(),
                ChestStoreMsg = ChestStore(player),
                ItemStoreMsg = new ItemStoreMsg(),
                CoinStoreMsg = new CoinStoreMsg(),
                DiamondStoreMsg = new DiamondStoreMsg(),
                StoreGemMsg = GemStore(player),
                StoreDiscountMsg = DiscountOf(player),
            };
        }

        // At login: the store, the daily packs, the league chest's day, whether the player has paid and removed ads.
        void LoginShop(Session s)
        {
            var shop = ShopOf(s.Player);
            s.Send(InitStore(s.Player));
            s.Send(DailyOf(s.Player));
            s.Send(new FirstRechargeMsg { Sucess = shop.Recharged });
            s.Send(new RemoveAdsReward { Playerid = s.Player.Id, Removeadscard = shop.AdsRemoved });
            LeagueDay(s.Player);
            s.Send(GoalDiff(s.Player, 0));
        }

        // The start pack is offered from the second stadium on (VC_MainMenu asks again there) until bought or over.
        void On(Session s, OpenStartPack m)
        {
            if (s.Player == null)
                return;
            bool open = StadiumsOf(s.Player).MaxStaNum >= 2;
            var pack = open ? StartPackOf(s.Player) : null;
            open = open && pack.EndTime > Now();
            s.Send(new OpenStartPack { Sucess = open, NewPack = open ? pack : null });
        }

        void On(Session s, RefreshDailyPack m)
        {
            if (s.Player != null)
                s.Send(DailyOf(s.Player));
        }

        void On(Session s, DiscountStoreMsg m)
        {
            if (s.Player != null)
                s.Send(DiscountOf(s.Player));
        }

        /// <summary>
        /// A discount is bought once, by its item's global id, with diamonds or coins as priced; a store that has
        /// changed meanwhile or too few diamonds or coins is refused with FaildInfoMsg. The item comes as the store
        /// view waits for its kind, then the discounts again with it bought.
        /// </summary>
        void On(Session s, BuyDiscountItemMsg m)
        {
            if (s.Player == null)
                return;
            var d = DiscountOf(s.Player);
            int slot = m.Id == d.Type1Id && d.Type1BoughtCount == 0 ? 1 : m.Id == d.Type2Id && d.Type2BoughtCount == 0 ? 2 : m.Id == d.Type3Id && d.Type3BoughtCount == 0 ? 3 : 0;
            if (slot == 0)
            {
                s.Send(new FaildInfoMsg { Faildinfo = FaildInfo.HaveRefresh });
                return;
            }
            int type = slot == 1 ? d.Type1 : slot == 2 ? d.Type2 : d.Type3;
            int count = slot == 1 ? d.Type1Count : slot == 2 ? d.Type2Count : d.Type3Count;
            float gem = slot == 1 ? d.Type1GemPrice : slot == 2 ? d.Type2GemPrice : d.Type3GemPrice;
            int coin = slot == 1 ? d.Type1CoinPrice : slot == 2 ? d.Type2CoinPrice : d.Type3CoinPrice;
            // As the store shows them: a coin bag costs its gem price, other items their price times their count.
            uint gemCost = type == 9 ? (uint)gem : (uint)Math.Floor(gem * count);
            uint coinCost = type == 9 ? 0 : (uint)(coin * count);
            var p = s.Player;
            if (p.Diamond < gemCost || p.CoinCount < coinCost)
            {
                s.Send(new FaildInfoMsg { Faildinfo = p.Diamond < gemCost ? FaildInfo.LackDiamond : FaildInfo.LackCoin });
                return;
            }
            Spend(s, PLAYER_DATA.PpDiamond, gemCost);
            Spend(s, PLAYER_DATA.PpCoin, coinCost);
            if (slot == 1) d.Type1BoughtCount = 1;
            else if (slot == 2) d.Type2BoughtCount = 1;
            else d.Type3BoughtCount = 1;
            var entry = EcsEntry(m.Id);
            switch (type)
            {
                case 1:
                    var reply = new ChSShopChestMsg { ChestLvId = m.Id, Count = 1, Type = BuyType.Gem, Succeeded = true };
                    reply.Contents.Add(GiveChest(s, entry.Index));
                    s.Send(reply);
                    break;
                case 2: case 3: case 4:
                    Give(s, m.Id, count);
                    s.Send(new BuyEquip { Id = m.Id, ShopedCount = count, Price = (int)coinCost, IsSucceed = true });
                    break;
                case 5:
                    Give(s, m.Id, count);
                    s.Send(new ISShopItemMsg { ItemId = entry.Index, Count = count, Type = BuyType.Coin, Succeeded = true });
                    break;
                case 6: case 7: case 8:
                    Give(s, m.Id, count);
                    s.Send(new BuyFacede { Id = m.Id, Count = count, Succeeded = true });
                    break;
                case 9:
                    Add(s, PLAYER_DATA.PpCoin, count);
                    s.Send(new CoinPackMsg { Count = count, Succeeded = true });
                    break;
            }
            s.Send(d);
        }

        /// <summary>
        /// A chest of the store, for diamonds or coins at its price and the player's stadium, or the guide's chest once;
        /// each chest bought is opened at once at the player's stadium and its contents come in the reply. Too few is
        /// refused (Succeeded false).
        /// </summary>
        void On(Session s, ChSShopChestMsg m)
        {
            if (s.Player == null)
                return;
            var reply = new ChSShopChestMsg { ChestLvId = m.ChestLvId, Count = m.Count, Type = m.Type };
            uint lv = StadiumsOf(s.Player).MaxStaNum;
            uint count = Math.Max(1, m.Count);
            Chest chest;
            if (m.Type == BuyType.NewGuide)
            {
                var record = ChestsOf(s.Player);
                chest = ChestOf(ChestType.Guide);
                if (record.GuideOpenedCount > 0)
                {
                    s.Send(reply);
                    return;
                }
                record.GuideOpenedCount++;
                count = 1;
            }
            else
            {
                // A chest of the store by its id, at any level (the store the client holds may be from a lower stadium).
                var entry = EcsEntry(m.ChestLvId);
                chest = entry != null && entry.IndexType == IndexType.ChestDrop ? ChestById(entry.Index / 100) : null;
                var data = chest == null ? null : ChestStore(s.Player).ChestsData.FirstOrDefault(c => EcsEntry(c.ChestLvId).Index / 100 == chest.Id && (c.GemPrice != 0 || c.CoinPrice != 0));
                bool paid = data != null && (m.Type == BuyType.Gem && data.GemPrice != 0 ? Spend(s, PLAYER_DATA.PpDiamond, (uint)data.GemPrice * count)
                    : m.Type == BuyType.Coin && data.GemPrice == 0 && Spend(s, PLAYER_DATA.PpCoin, ChestCoinPrice(lv) * count));
                if (!paid)
                {
                    s.Send(reply);
                    return;
                }
            }
            for (int i = 0; i < count; i++)
                reply.Contents.Add(GiveChest(s, chest.Id * 100 + lv));
            reply.Succeeded = true;
            s.Send(reply);
        }

        /// <summary>
        /// A skill of the item tab (the skill catalogue's, up to the player's stadium) for its diamond price, else its coin
        /// price, gives its bundle (one at the least); too few is refused with FaildInfoMsg.
        /// </summary>
        void On(Session s, ISShopItemMsg m)
        {
            if (s.Player == null)
                return;
            var skill = SkillConfig().Skills.FirstOrDefault(k => k.SkillId == m.ItemId);
            if (skill == null || skill.SkillData.StadiumLv > StadiumsOf(s.Player).MaxStaNum)
            {
                s.Send(new ISShopItemMsg { ItemId = m.ItemId, Type = m.Type });
                return;
            }
            var data = skill.SkillData;
            bool gem = data.PriceDiamond != 0;
            if (!(gem ? Spend(s, PLAYER_DATA.PpDiamond, (uint)data.PriceDiamond) : Spend(s, PLAYER_DATA.PpCoin, (uint)data.PriceCoin)))
            {
                s.Send(new FaildInfoMsg { Faildinfo = gem ? FaildInfo.LackDiamond : FaildInfo.LackCoin });
                return;
            }
            int count = Math.Max(1, data.Bundle);
            Give(s, Ecs(IndexType.Skill, m.ItemId), count);
            s.Send(new ISShopItemMsg { ItemId = m.ItemId, Count = count, Type = gem ? BuyType.Gem : BuyType.Coin, Succeeded = true });
        }

        /// <summary>
        /// The free chest comes back on its timer: one more owned (two at most) once its unlock time has passed since
        /// the last, while today's owned and opened are fewer than three (VC_FreeChest's rule).
        /// </summary>
        void On(Session s, GainChestMsg m)
        {
            if (s.Player == null)
                return;
            var record = ChestsOf(s.Player);
            var chest = ChestById(m.Id);
            long now = Now();
            var reply = new GainChestMsg { Id = m.Id, Pos = -1 };
            if (chest != null && chest.Type == ChestType.Free && record.FreeOwnedCount < ChestConfig().Config.OwnedFreeMaxCount
                && record.FreeOpenedCount + record.FreeOwnedCount < 3 && now - record.FreeLastTime >= chest.UnlockTime)
            {
                record.FreeOwnedCount++;
                record.FreeLastTime = now;
                reply.Succeeded = true;
            }
            reply.FreeOpenedCount = record.FreeOpenedCount;
            reply.FreeOwnedCount = record.FreeOwnedCount;
            reply.FreeLastTime = record.FreeLastTime;
            reply.GuideOpenedCount = record.GuideOpenedCount;
            s.Send(reply);
        }

        // The slots hold no chest (nothing on the client puts one there): unlocking or opening one at once is refused.
        void On(Session s, UnlockChestMsg m)
        {
            s.Send(new UnlockChestMsg { ChestId = m.ChestId, Pos = m.Pos });
        }

        void On(Session s, UnlockedChestMsg m)
        {
            s.Send(new UnlockedChestMsg { Pos = m.Pos });
        }

        void On(Session s, RightAwayUnlockMsg m)
        {
            s.Send(new RightAwayUnlockMsg { Pos = m.Pos });
        }

        // A new day gives the league chest its chests to fill again.
        void LeagueDay(PlayerData player)
        {
            var record = ChestsOf(player);
            if (record.LeagueNextTime <= Now())
            {
                record.LeagueTodayCanGainedCount = leagueChestsADay;
                record.LeagueNextTime = NextMidnight();
            }
        }

        GainGoalDiffMsg GoalDiff(PlayerData player, int gained)
        {
            var record = ChestsOf(player);
            return new GainGoalDiffMsg
            {
                GainedBallCount = gained, StadiumLv = (int)StadiumsOf(player).MaxStaNum, GoalDiffCount = record.LeagueGoalDiffCount,
                OwnedCount = record.LeagueOwnedCount, TodayCanGainedCount = record.LeagueTodayCanGainedCount, NextTime = record.LeagueNextTime,
            };
        }

        /// <summary>
        /// The match area hands over a won match's goal difference: it fills the league chest, which is owned each time
        /// the chest config's cost is reached, while today's chests last.
        /// </summary>
        public void GainGoalDiff(Session s, int goalDiff)
        {
            LeagueDay(s.Player);
            var record = ChestsOf(s.Player);
            int cost = ChestConfig().Config.LeagueGoalDiffCost;
            if (record.LeagueTodayCanGainedCount > 0)
                record.LeagueGoalDiffCount += Math.Max(0, goalDiff);
            while (record.LeagueGoalDiffCount >= cost && record.LeagueTodayCanGainedCount > 0)
            {
                record.LeagueGoalDiffCount -= cost;
                record.LeagueOwnedCount++;
                record.LeagueTodayCanGainedCount--;
            }
            if (record.LeagueTodayCanGainedCount == 0)
                record.LeagueGoalDiffCount = 0;
            s.Send(GoalDiff(s.Player, goalDiff));
        }

        // The league chest opens while the player owns one; the slots hold no chest, so opening one fails.
        partial void OpenStoreChest(Session s, OpenChestMsg m, OpenChestMsg reply)
        {
            var chest = ChestById(m.Id);
            var record = ChestsOf(s.Player);
            if (m.Pos < 0 && chest != null && chest.Type == ChestType.League && record.LeagueOwnedCount > 0)
            {
                record.LeagueOwnedCount--;
                reply.Succeeded = true;
                reply.Content = OpenChest(s, chest);
            }
        }

        /// <summary>Removing ads is a first purchase's reward (30 diamonds); a player who never paid is told no.</summary>
        void On(Session s, RemoveAdsReward m)
        {
            if (s.Player == null)
                return;
            var shop = ShopOf(s.Player);
            if (shop.Recharged && !shop.AdsRemoved)
            {
                shop.AdsRemoved = true;
                Add(s, PLAYER_DATA.PpDiamond, 30);
            }
            s.Send(new RemoveAdsReward { Playerid = s.Player.Id, Removeadscard = shop.AdsRemoved });
        }

        void On(Session s, FirstRechargeMsg m)
        {
            if (s.Player != null)
                s.Send(new FirstRechargeMsg { Sucess = ShopOf(s.Player).Recharged });
        }

        /// <summary>
        /// A purchase that billing has paid (only a test's own call makes the billing stand-in pay): a gem or coin pack
        /// or a gift pack by its SKU, as PayManager names them.
        /// </summary>
        void On(Session s, GoogleBuyItem m)
        {
            if (s.Player == null)
                return;
            var shop = ShopOf(s.Player);
            string sku = m.Sku ?? "";
            int n;
            if (sku.StartsWith("gempack_") && int.TryParse(sku.Substring(8), out n) && n >= 1 && n <= gemPackAmounts.Length)
            {
                Add(s, PLAYER_DATA.PpDiamond, gemPackAmounts[n - 1]);
                s.Send(new GemOrCoinDealMsg { Packid = (uint)n, Iscash = true, Succeeded = true });
            }
            else if (sku.StartsWith("coinpack_") && int.TryParse(sku.Substring(9), out n) && n >= 1 && n <= coinPackAmounts.Length)
            {
                Add(s, PLAYER_DATA.PpCoin, coinPackAmounts[n - 1]);
                s.Send(new CoinPackMsg { Count = coinPackAmounts[n - 1], Succeeded = true });
            }
            else
            {
                var pack = new[] { StartPackOf(s.Player) }.Concat(DailyOf(s.Player).DailyPack)
                    .FirstOrDefault(b => sku == (b.Packid == 10001 ? "package_1" : b.Packid == 20001 ? "package_daily" : b.Packid == 20002 ? "package_daily2" : null));
                if (pack == null || pack.BoughtCount > 0)
                    return;
                pack.BoughtCount++;
                var reply = new NewGiftPackageMsg { PackageId = pack.Packid, Success = true };
                foreach (var gift in pack.Gifts)
                {
                    var content = new GiftPackageContent { Id = gift.ItemId, Count = (uint)gift.Count };
                    var entry = EcsEntry(gift.ItemId);
                    if (entry != null && entry.IndexType == IndexType.ChestDrop)
                        content.Content = GiveChest(s, entry.Index);
                    else
                        Give(s, gift.ItemId, gift.Count);
                    reply.PackageContent.Add(content);
                }
                s.Send(reply);
            }
            if (!shop.Recharged)
            {
                shop.Recharged = true;
                s.Send(new FirstRechargeMsg { Sucess = true });
            }
        }
    }
}
