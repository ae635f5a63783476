// Stand-in for the game's server: the chest catalogue, each player's chest record, the chests' ids and their opening.
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using IndexType = Pk2Proto.ECSIndexes.Types.IndexType;

namespace GameServer
{
    public partial class Server
    {
        readonly Dictionary<uint, ChestRecordMsg> chestsOf = new Dictionary<uint, ChestRecordMsg>();

        // A player holds at most 2 free chests and gets 3 a day (VC_FreeChest counts opened and owned against 3).
        // One normal chest of each quality (ChestManager.getNormalChestIdRandom draws among them), then the
        // guide, free and league chests; a chest unlocks in an hour a quality and drops 5 cards a quality, at each
        // level (a chest's level is the stadium, as ChestManager.getCardNum takes it).
        static ChestAndConfigMsg ChestConfig()
        {
            var config = new ChestAndConfigMsg
            {
                Config = new chest_config { OwnedFreeMaxCount = 2, FreeMaxCount = 3, LeagueGoalDiffCost = 10, RightawayCostCoefficient = 1f },
            };
            foreach (ChestQuality quality in new[] { ChestQuality.Blue, ChestQuality.Green, ChestQuality.Purple, ChestQuality.Gold })
                config.Chest.Add(Chest((uint)quality, ChestType.Normal, quality));
            config.Chest.Add(Chest(5, ChestType.Guide, ChestQuality.Blue));
            config.Chest.Add(Chest(6, ChestType.Free, ChestQuality.Blue));
            config.Chest.Add(Chest(7, ChestType.League, ChestQuality.Purple));
            return config;
        }

        static Chest Chest(uint id, ChestType type, ChestQuality quality)
        {
            // The icon of its quality; the league chest's is the one that the client's prize view names for chest 7. The name is
            // a text key (ChestManager.getChestName looks it up).
            string icon = type == ChestType.League ? "Icon_Chest02_2" : "Icon_Chest0" + (int)quality;
            var chest = new Chest { Id = id, Name = type + "_" + quality, Icon = icon, Type = type, Quality = quality, UnlockTime = 3600 * (uint)quality };
            for (uint level = 1; level <= Stadiums().Count; level++)
                chest.Drops.Add(new ChestDrop { Level = level, CardCount = 5 * (int)quality });
            return chest;
        }

        // The free chests come back at the next midnight, UTC, in seconds as TimeHelper.utcNow counts.
        static long NextMidnight()
        {
            return (long)(DateTime.UtcNow.Date.AddDays(1) - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        ChestRecordMsg ChestsOf(PlayerData player)
        {
            ChestRecordMsg record;
            if (!chestsOf.TryGetValue(player.Id, out record))
            {
                // A new player's two free chests came as it registered.
                record = new ChestRecordMsg { FreeOwnedCount = 2, FreeLastTime = TimeHelper.utcNow, NextResetFreeTime = NextMidnight() };
                chestsOf[player.Id] = record;
            }
            return record;
        }

        void On(Session s, ChestRecordMsg m)
        {
            if (s.Player != null)
                s.Send(ChestsOf(s.Player));
        }

        void On(Session s, ResetMsg m)
        {
            if (s.Player == null || m.Type != ResetMsg.Types.Type.FreeChest)
                return;
            var record = ChestsOf(s.Player);
            if (record.NextResetFreeTime <= NextMidnight() - 24 * 3600)
            {
                record.FreeOpenedCount = 0;
                record.FreeOwnedCount = 2;
            }
            record.NextResetFreeTime = NextMidnight();
            s.Send(new ResetMsg { Type = m.Type, ResetTime = (ulong)record.NextResetFreeTime });
        }
    
        // A chest at a level is the item chest id * 100 + level (ChestManager.getChestIdFromLvId); a chest given as an
        // item is opened at once.
        void InitChests()
        {
            foreach (var chest in ChestConfig().Chest)
            {
                for (uint level = 1; level <= Stadiums().Count; level++)
                    Ecs(IndexType.ChestDrop, chest.Id * 100 + level);
            }
            gainers[IndexType.ChestDrop] = (s, index, count) =>
            {
                for (int i = 0; i < count; i++)
                    GiveChest(s, index);
            };
        }

        /// <summary>
        /// What a chest at a level holds: the cards of its drop at that level, the rare and epic equipment it guarantees
        /// first, the others each of a kind that OpenChestShow shows (equipment, jersey, costume part, base look) or a
        /// number card, drawn among the kind's items of the catalogue that cards still make or raise: no item that costs
        /// no cards (the basic looks), none at its last rank (the basic ball, gloves and boots that every player owns), no
        /// jersey or base look already made.
        /// </summary>
        List<Tuple<IndexType, uint>> ChestCards(Session s, Chest chest, uint level)
        {
            var drop = chest.Drops.FirstOrDefault(d => d.Level == level) ?? chest.Drops.Last();
            var equips = CardEquips(s.Player);
            var jerseys = JerseysOf(s.Player).Jerseys;
            var looks = EquipOf(s.Player).OwnedBaseAppearance;
            var pools = new[]
            {
                equips.Select(e => Tuple.Create(IndexType.Equipment, e.EquipId)),
                Jerseys().JerseyBaseData.Where(j => j.CardsCost > 0 && !jerseys.Any(r => r.JerseyId == j.Id && r.FragCount == -1)).Select(j => Tuple.Create(IndexType.Jersey, j.Id)),
                Costume().Parts.Select(p => Tuple.Create(IndexType.CostumePart, p.PartId)),
                Numbers().JerseyNumbers.Where(n => n.Rank == 1).Select(n => Tuple.Create(IndexType.JerseyNumber, n.NumberId)),
                equipCatalogue.BaseAppearance.Where(b => b.CardCost > 0 && !looks.Any(o => o.AppearanceId == b.BaseAppearanceId && o.FragCount == -1)).Select(b => Tuple.Create(IndexType.Appearance, b.BaseAppearanceId)),
            }.Select(p => p.ToList()).Where(p => p.Count > 0).ToList();
            var cards = new List<Tuple<IndexType, uint>>();
            foreach (var guarantee in new[] { Tuple.Create(Rarity.RARE, drop.RareGarentee), Tuple.Create(Rarity.EPIC, drop.EpicGarentee) })
            {
                var pool = equips.Where(e => e.Rarity == (int)guarantee.Item1).ToList();
                for (int i = 0; i < guarantee.Item2 && pool.Count > 0; i++)
                    cards.Add(Tuple.Create(IndexType.Equipment, pool[random.Next(pool.Count)].EquipId));
            }
            while (cards.Count < drop.CardCount && pools.Count > 0)
            {
                var pool = pools[random.Next(pools.Count)];
                cards.Add(pool[random.Next(pool.Count)]);
            }
            return cards;
        }

        // The equipment whose cards the player can still use: it costs cards and is not owned at its last rank.
        List<EquipData> CardEquips(PlayerData player)
        {
            var owned = EquipOf(player).OwnedEquips;
            return Equips().EquipDatas.Where(e => AttributeOf(e.EquipId, 1).CardCost > 0
                && !owned.Any(o => o.EquipId == e.EquipId && o.Rank == (e.Rarity == (int)Rarity.BASIC ? 1 : Equipment.maxEquipRank))).ToList();
        }

        readonly Random random = new Random();

        /// <summary>
        /// Opens a chest at a level (chest id * 100 + level) for the player: its cards, each item's given and pushed, and
        /// the contents as OpenChestShow reads them, each item with what the player had of it before and has after. The
        /// cards beyond what made a jersey or base look turn into coins, at what a card costs at the chest's level
        /// (CardCoinPrice); those that went to a costume part's time (GainCostumePart) show as that time.
        /// </summary>
        ChestContent GiveChest(Session s, uint lvId)
        {
            var chest = ChestConfig().Chest.First(c => c.Id == lvId / 100);
            var content = new ChestContent { ChestLvId = (int)lvId };
            foreach (var group in ChestCards(s, chest, lvId % 100).GroupBy(card => card))
            {
                uint id = group.Key.Item2;
                int count = group.Count();
                switch (group.Key.Item1)
                {
                    case IndexType.Equipment:
                        var owned = EquipOf(s.Player).OwnedEquips.FirstOrDefault(e => e.EquipId == id);
                        content.Equips.Add(new EquipFrag
                        {
                            EquipId = id, FragCount = count, LastFragCount = owned == null ? 0 : owned.FragmentCount,
                        });
                        break;
                    case IndexType.Jersey:
                        var jersey = JerseysOf(s.Player).Jerseys.FirstOrDefault(j => j.JerseyId == id);
                        content.Jerseys.Add(new JerseyFrag { JerseyId = id, FragCount = count, LastFragCount = jersey == null ? 0 : jersey.FragCount });
                        break;
                    case IndexType.CostumePart:
                        var part = CostumeOf(s.Player).Records.Costumes.FirstOrDefault(d => d.PartId == id);
                        content.CostumeParts.Add(new CostumePartFrag
                        {
                            PartId = id, Part = Costume().Parts.First(p => p.PartId == id).Part, FragCount = count,
                            LastFragCount = part == null ? 0 : part.FragCount, IsNew = part == null || !part.Combined,
                        });
                        break;
                    case IndexType.JerseyNumber:
                        content.JerseyNumbers.Add(new JerseyNumberFrag { NumberId = id, Count = count, LastCount = NumberRecord(s.Player, id).Count });
                        break;
                    case IndexType.Appearance:
                        var look = EquipOf(s.Player).OwnedBaseAppearance.FirstOrDefault(o => o.AppearanceId == id);
                        content.Appearances.Add(new AppearanceFrag { AppearanceId = id, FragCount = count, LastFragCount = look == null ? 0 : look.FragCount });
                        break;
                }
                Give(s, Ecs(group.Key.Item1, id), count);
            }
            // What each made item is after the gain; one made by these cards is new.
            int coins = 0, rate = CardCoinPrice(lvId % 100);
            foreach (var frag in content.Equips)
            {
                frag.Equip = EquipOf(s.Player).OwnedEquips.First(e => e.EquipId == frag.EquipId).Clone();
                frag.IsNew = frag.Equip.IsNew;
            }
            foreach (var frag in content.Jerseys)
            {
                frag.Jersey = JerseysOf(s.Player).Jerseys.First(j => j.JerseyId == frag.JerseyId).Clone();
                frag.IsNew = frag.Jersey.FragCount == -1;
                frag.Frag2CoinCount = frag.IsNew ? frag.LastFragCount + frag.FragCount - Jerseys().JerseyBaseData.First(j => j.Id == frag.JerseyId).CardsCost : 0;
                coins += frag.TotalCoinCount = frag.Frag2CoinCount * rate;
            }
            foreach (var frag in content.CostumeParts)
            {
                frag.CostumeData = CostumeOf(s.Player).Records.Costumes.First(d => d.PartId == frag.PartId).Clone();
                frag.IsNew = frag.IsNew && frag.CostumeData.Combined;
                var part = Costume().Parts.First(p => p.PartId == frag.PartId);
                frag.Frag2Time = (frag.LastFragCount + frag.FragCount - frag.CostumeData.FragCount - (frag.IsNew ? part.CardsCost : 0)) / part.CardsCost * part.ValidTime;
            }
            foreach (var frag in content.JerseyNumbers)
                frag.NumberRecord = NumberRecord(s.Player, frag.NumberId).Clone();
            foreach (var frag in content.Appearances)
            {
                frag.Appearance = EquipOf(s.Player).OwnedBaseAppearance.First(o => o.AppearanceId == frag.AppearanceId).Clone();
                frag.IsNew = frag.Appearance.FragCount == -1;
                frag.Frag2CoinCount = frag.IsNew ? frag.LastFragCount + frag.FragCount - equipCatalogue.BaseAppearance.First(b => b.BaseAppearanceId == frag.AppearanceId).CardCost : 0;
                coins += frag.TotalCoinCount = frag.Frag2CoinCount * rate;
            }
            if (coins > 0)
                Add(s, PLAYER_DATA.PpCoin, coins);
            return content;
        }

        /// <summary>Opens a chest at the player's stadium.</summary>
        ChestContent OpenChest(Session s, Chest chest)
        {
            return GiveChest(s, chest.Id * 100 + StadiumsOf(s.Player).MaxStaNum);
        }

        // The store's file opens the other chests (league, slots): it fills in the reply, which fails unless it does.
        partial void OpenStoreChest(Session s, OpenChestMsg m, OpenChestMsg reply);

        // A free chest opens while the player owns one (after the ad that VC_FreeChest shows); the others go to the store.
        void On(Session s, OpenChestMsg m)
        {
            if (s.Player == null)
                return;
            var reply = new OpenChestMsg { Id = m.Id, Pos = m.Pos };
            var chest = ChestConfig().Chest.FirstOrDefault(c => c.Id == m.Id);
            if (m.Pos < 0 && chest != null && chest.Type == ChestType.Free)
            {
                var record = ChestsOf(s.Player);
                if (record.FreeOwnedCount > 0)
                {
                    record.FreeOwnedCount--;
                    record.FreeOpenedCount++;
                    reply.Succeeded = true;
                    reply.Content = OpenChest(s, chest);
                }
            }
            else
                OpenStoreChest(s, m, reply);
            s.Send(reply);
        }
    }
}
