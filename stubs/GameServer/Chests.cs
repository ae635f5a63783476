// Stand-in for the game's server: the chest catalogue and each player's chest record.
using System;
using System.Collections.Generic;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        readonly Dictionary<uint, ChestRecordMsg> chestsOf = new Dictionary<uint, ChestRecordMsg>();

        // One normal chest of each quality (ChestManager.getNormalChestIdRandom draws among them), then the
        // guide, free and league chests; a chest unlocks in an hour a quality and drops 5 cards a quality.
        static ChestAndConfigMsg ChestConfig()
        {
            var config = new ChestAndConfigMsg
            {
                Config = new chest_config { OwnedFreeMaxCount = 2, FreeMaxCount = 2, LeagueGoalDiffCost = 10, RightawayCostCoefficient = 1f },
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
            var chest = new Chest { Id = id, Name = type + " " + quality, Type = type, Quality = quality, UnlockTime = 3600 * (uint)quality };
            chest.Drops.Add(new ChestDrop { Level = 1, CardCount = 5 * (int)quality });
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
                record = new ChestRecordMsg { FreeOwnedCount = 2, NextResetFreeTime = NextMidnight() };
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
    }
}
