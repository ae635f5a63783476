// Stand-in for the game's server: rewarded ads, each with its daily count of views and its reward.
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using IndexType = Pk2Proto.ECSIndexes.Types.IndexType;

namespace GameServer
{
    public partial class Server
    {
        // Views a day of each ad id (AdsManager's ids 1 to 11: skill, equipment, the match result's coins, fans and
        // double coins, energy, the main menu's coins and diamonds, the match result's points, the task refresh).
        static readonly int[] adsADay = { 0, 3, 3, 5, 5, 5, 3, 5, 5, 5, 5, 3 };

        readonly Dictionary<uint, List<AdsRecord>> adsOf = new Dictionary<uint, List<AdsRecord>>();

        /// <summary>What the match result's ads give back: the coins and fans won and lost in the player's last match.</summary>
        readonly Dictionary<uint, int[]> lastMatchOf = new Dictionary<uint, int[]>();

        /// <summary>The match area tells the coins and fans won and lost in a match, which its result's ads then give.</summary>
        public void AdsMatchResult(Session s, int coinsWon, int coinsLost, int fansWon, int fansLost)
        {
            lastMatchOf[s.Player.Id] = new[] { coinsWon, coinsLost, fansWon, fansLost };
        }

        List<AdsRecord> AdsOf(PlayerData player)
        {
            List<AdsRecord> records;
            if (!adsOf.TryGetValue(player.Id, out records))
            {
                records = new List<AdsRecord>();
                for (uint id = 1; id < adsADay.Length; id++)
                    records.Add(new AdsRecord { AdsId = id });
                adsOf[player.Id] = records;
            }
            foreach (var record in records)
            {
                if (record.NextResetTime <= Now())
                {
                    record.RemainCount = adsADay[record.AdsId];
                    record.NextResetTime = NextMidnight();
                    record.RewardGlobalId = AdsRewardId(player, record.AdsId);
                }
            }
            return records;
        }

        // The item an ad gives: a skill or an equipment of the catalogue whose cards the player can use, drawn each day; coins,
        // diamonds or energy.
        uint AdsRewardId(PlayerData player, uint adsId)
        {
            switch (adsId)
            {
                case AdsManager.SkillAdsId: return DrawOf(IndexType.Skill);
                case AdsManager.EquipAdsId: return DrawOf(IndexType.Equipment, CardEquips(player).Select(e => e.EquipId));
                case AdsManager.MatchRewardCoinAdsId: case AdsManager.MatchRewardDoubleCoinAdsId: case AdsManager.MainCoinAdsId: return Ecs(IndexType.Coin, 0);
                case AdsManager.TicketAdsId: return Ecs(IndexType.Energy, 0);
                case AdsManager.MainDiamondAdsId: return Ecs(IndexType.Diamond, 0);
                default: return 0;
            }
        }

        // One registered item of a kind (of those listed, if any are), by the day; 0 when the catalogue has none.
        uint DrawOf(IndexType type, IEnumerable<uint> only = null)
        {
            var all = ecs.Indexes.Where(e => e.IndexType == type && (only == null || only.Contains(e.Index))).ToArray();
            return all.Length == 0 ? 0 : all[(int)(Now() / 86400 % all.Length)].GlobalId;
        }

        partial void LoginStore(Session s)
        {
            var all = new AdsAllRecords();
            all.Records.Add(AdsOf(s.Player).Select(r => r.Clone()));
            s.Send(all);
            LoginShop(s);
        }

        /// <summary>A watched ad gives its reward while it has views left today, and counts one down.</summary>
        void On(Session s, AdsReward m)
        {
            if (s.Player == null)
                return;
            var record = AdsOf(s.Player).FirstOrDefault(r => r.AdsId == m.AdsId);
            if (record == null)
                return;
            var reply = new AdsReward { AdsId = m.AdsId };
            if (record.RemainCount > 0)
            {
                record.RemainCount--;
                reply.Successed = true;
                var p = s.Player;
                int lv = (int)StadiumsOf(p).MaxStaNum;
                int[] match;
                if (!lastMatchOf.TryGetValue(p.Id, out match))
                    match = new int[4];
                switch (m.AdsId)
                {
                    case AdsManager.SkillAdsId:
                    case AdsManager.EquipAdsId:
                        if (record.RewardGlobalId != 0)
                            Reward(s, reply, record.RewardGlobalId, 1);
                        break;
                    case AdsManager.MatchRewardCoinAdsId: Reward(s, reply, Ecs(IndexType.Coin, 0), match[1]); break;
                    case AdsManager.MatchRewardDoubleCoinAdsId: Reward(s, reply, Ecs(IndexType.Coin, 0), match[0]); break;
                    case AdsManager.MatchRewardFansAdsId:
                    case AdsManager.MatchRewardPointsAdsId: Add(s, PLAYER_DATA.PpFans, match[3]); break;
                    case AdsManager.MatchRewardTriplePointsAdsId: Add(s, PLAYER_DATA.PpFans, match[2]); break;
                    // The energy window's ad fills the energy, as its gem button does.
                    case AdsManager.TicketAdsId: Reward(s, reply, Ecs(IndexType.Energy, 0), Math.Max(0, Win_Energy.MaxEnergy - (int)p.Energy)); break;
                    case AdsManager.MainCoinAdsId: Reward(s, reply, Ecs(IndexType.Coin, 0), 100 * lv); break;
                    case AdsManager.MainDiamondAdsId: Reward(s, reply, Ecs(IndexType.Diamond, 0), 5); break;
                }
            }
            reply.RemainCount = record.RemainCount;
            s.Send(reply);
        }

        void Reward(Session s, AdsReward reply, uint globalId, int count)
        {
            Give(s, globalId, count);
            reply.RewardGlobalId.Add(globalId);
            reply.RewardCount.Add(count);
        }

        /// <summary>An ad's views come back at midnight, UTC; the client asks once the time has passed.</summary>
        void On(Session s, AdsResetTime m)
        {
            if (s.Player == null)
                return;
            var record = AdsOf(s.Player).FirstOrDefault(r => r.AdsId == m.AdsId);
            if (record != null)
                s.Send(new AdsResetTime { AdsId = record.AdsId, RemainCount = record.RemainCount, NextResetTime = record.NextResetTime, RewardGlobalId = record.RewardGlobalId });
        }

        // The client tells when a video starts and ends; nothing to answer.
        void On(Session s, StartWatchVideo m)
        {
        }
    }
}
