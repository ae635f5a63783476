// Stand-in for the game's server: the league (levels from the game's League table, a group per level placed by fans,
// the weekly settlement up and down by the table's ratios), its coin award and level rewards, and the rankings.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>A player's league: level now, before the last settlement, highest, the last place and the coin award.</summary>
        public class LeagueState
        {
            public uint Lv = 1, LastLv = 1, MaxLv = 1;
            public int LastPlace, LastFans;
            public long LastCoinTime;
            public readonly HashSet<uint> LvRewardsTaken = new HashSet<uint>();
        }

        readonly Dictionary<uint, LeagueState> leagueOf = new Dictionary<uint, LeagueState>();
        readonly List<LeagueData> leagues = new List<LeagueData>();
        System.Threading.Timer settleTimer;

        // The coin award accrues by the minute, for at most four hours (Win_LeagueReward's maxTime).
        const int coinAwardMaxMinutes = 240;

        /// <summary>The League table's rows, as the client reads them: 0 level, 1 name, 2 group size, 3 up and 4 down ratios, 14 icon,
        /// 15 coins a minute, 16 the diamonds for first reaching the level.</summary>
        void InitLeague()
        {
            var table = LeagueTable();
            for (int i = 1; i < table.Rows.Count; i++)
            {
                var row = table.Rows[i];
                uint lv;
                if (!uint.TryParse(row[0].ToString(), out lv))
                    continue;
                leagues.Add(new LeagueData
                {
                    LeagueLv = lv, Name = row[1].ToString(), PerGroupMaxCount = int.Parse(row[2].ToString()),
                    PerGroupUpRatio = float.Parse(row[3].ToString(), System.Globalization.CultureInfo.InvariantCulture),
                    PerGroupDownRatio = float.Parse(row[4].ToString(), System.Globalization.CultureInfo.InvariantCulture),
                    Icon = row[14].ToString(), CoinAwardPerM = float.Parse(row[15].ToString(), System.Globalization.CultureInfo.InvariantCulture),
                    DivisionGemprize = int.Parse(row[16].ToString()),
                });
            }
            ScheduleSettlement();
        }

        static DataTable LeagueTable()
        {
            return ExcelUtils.ConvertDataSet(ExcelDataSet.Parser.ParseFrom(File.ReadAllBytes(ResourcePath("DataDesign/League.bytes")))).Tables[0];
        }

        /// <summary>The league of a player; a new one starts in the first level with the coin award counting from now.</summary>
        public LeagueState LeagueOf(PlayerData player)
        {
            LeagueState league;
            if (!leagueOf.TryGetValue(player.Id, out league))
                leagueOf[player.Id] = league = new LeagueState { LastCoinTime = Now() };
            return league;
        }

        LeagueData LeagueData(uint lv)
        {
            return leagues.FirstOrDefault(l => l.LeagueLv == lv) ?? leagues[0];
        }

        // The week settles each Monday, 00:00 UTC.
        static DateTime NextSettlement()
        {
            var now = DateTime.UtcNow;
            return now.Date.AddDays(((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7 + (now.DayOfWeek == DayOfWeek.Monday ? 7 : 0));
        }

        static int LeagueRemainSettleTime()
        {
            return (int)(NextSettlement() - DateTime.UtcNow).TotalSeconds;
        }

        void ScheduleSettlement()
        {
            var due = NextSettlement() - DateTime.UtcNow + TimeSpan.FromSeconds(1);
            settleTimer = new System.Threading.Timer(_ =>
            {
                lock (state)
                    SettleLeague();
                ScheduleSettlement();
            }, null, (long)Math.Min(due.TotalMilliseconds, int.MaxValue), Timeout.Infinite);
        }

        /// <summary>The players of a level, placed by fans (then by who came first).</summary>
        List<PlayerData> Group(uint lv)
        {
            return players.Values.Where(p => LeagueOf(p).Lv == lv).OrderByDescending(p => p.Fans).ThenBy(p => p.Id).ToList();
        }

        LeagueGroupMsg GroupMsg(PlayerData player)
        {
            var league = LeagueOf(player);
            var reply = new LeagueGroupMsg
            {
                LeagueLv = league.Lv, LastLeagueLv = league.LastLv, MaxLeagueLv = league.MaxLv, LastPlace = league.LastPlace, LastFans = league.LastFans,
                RemainSettleTime = LeagueRemainSettleTime(),
            };
            int place = 0;
            foreach (var p in Group(league.Lv))
            {
                var row = new LeagueSameOfGroupPlayerData
                {
                    UserId = p.Id, Place = ++place, Fans = (int)p.Fans, HeadIcon = p.HeadIcon, Nickname = p.Nickname, Nation = p.Nation, Appearances = Appearance(p),
                };
                Club club;
                if (clubOf.TryGetValue(p.Id, out club))
                {
                    row.ClubId = club.Record.ClubId;
                    row.ClubName = club.Record.ClubName;
                    row.ClubFlag1 = club.Record.Flag1;
                    row.ClubFlag1Color = club.Record.Flag1Color;
                    row.ClubFlag2 = club.Record.Flag2;
                    row.ClubFlag2Color = club.Record.Flag2Color;
                }
                reply.Players.Add(row);
                if (p == player)
                    reply.CurrentPlace = place;
            }
            return reply;
        }

        void LoginLeague(Session s)
        {
            var configs = new LeagueConfigsMsg();
            configs.Configs.AddRange(leagues);
            s.Send(configs);
            s.Send(CoinAward(s.Player));
            s.Send(LvRewards(s.Player));
            s.Send(Integrals());
            // A new player joins the first group: the others there see their places change.
            if (!leagueOf.ContainsKey(s.Player.Id))
            {
                LeagueOf(s.Player);
                foreach (var other in Online().Where(o => o != s && LeagueOf(o.Player).Lv == 1))
                    other.Send(new LeagueGroupChangedMsg { Group = GroupMsg(other.Player) });
            }
        }

        void On(Session s, LeagueGroupMsg m)
        {
            if (s.Player != null)
                s.Send(GroupMsg(s.Player));
        }

        /// <summary>
        /// The week's end: in each level, the first places by the level's up ratio go one level up and the last places by its
        /// down ratio one down (none past the first or last level); each player online is told.
        /// </summary>
        public void SettleLeague()
        {
            uint top = leagues.Max(l => l.LeagueLv);
            var moves = new Dictionary<PlayerData, uint>();
            foreach (var data in leagues)
            {
                var group = Group(data.LeagueLv);
                int n = group.Count;
                int up = (int)Math.Floor(n * data.PerGroupUpRatio);
                int down = (int)Math.Floor(n * data.PerGroupDownRatio);
                for (int i = 0; i < n; i++)
                {
                    var league = LeagueOf(group[i]);
                    league.LastLv = league.Lv;
                    league.LastPlace = i + 1;
                    league.LastFans = (int)group[i].Fans;
                    uint lv = league.Lv;
                    if (i < up && lv < top)
                        lv++;
                    else if (i >= n - down && lv > 1)
                        lv--;
                    moves[group[i]] = lv;
                }
            }
            foreach (var move in moves)
            {
                var league = LeagueOf(move.Key);
                league.Lv = move.Value;
                league.MaxLv = Math.Max(league.MaxLv, league.Lv);
            }
            foreach (var s in Online())
            {
                s.Send(new LeagueSettledMsg { Group = GroupMsg(s.Player) });
                s.Send(LvRewards(s.Player));
            }
        }

        LeagueCoinAward CoinAward(PlayerData player)
        {
            long since = Now() - LeagueOf(player).LastCoinTime;
            return new LeagueCoinAward { LastSettleTime = LeagueOf(player).LastCoinTime, NextSettleRemainTime = (int)Math.Max(0, 60 - since) };
        }

        // The coins earned since the last take, by the minute at the level's rate, doubled after an ad.
        void On(Session s, GetLeagueReward m)
        {
            if (s.Player == null)
                return;
            var league = LeagueOf(s.Player);
            long minutes = Math.Min(coinAwardMaxMinutes, (Now() - league.LastCoinTime) / 60);
            int coins = (int)Math.Floor(minutes * LeagueData(league.Lv).CoinAwardPerM) * (m.IsDouble ? 2 : 1);
            if (minutes == 0)
            {
                s.Send(new GetLeagueReward { IsDouble = m.IsDouble, LeagueCoinAward = CoinAward(s.Player) });
                return;
            }
            league.LastCoinTime = Now();
            Add(s, PLAYER_DATA.PpCoin, coins);
            s.Send(new GetLeagueReward { IsDouble = m.IsDouble, LeagueCoinAward = CoinAward(s.Player) });
        }

        LeagueLvReward LvRewards(PlayerData player)
        {
            var league = LeagueOf(player);
            var msg = new LeagueLvReward();
            foreach (var data in leagues)
                msg.Items.Add(new LeagueLvRewardItem { LeagueLv = data.LeagueLv, Getted = league.LvRewardsTaken.Contains(data.LeagueLv) });
            return msg;
        }

        // The diamonds of a level reached, once.
        void On(Session s, GetLeagueLvReward m)
        {
            if (s.Player == null)
                return;
            var league = LeagueOf(s.Player);
            var data = leagues.FirstOrDefault(l => l.LeagueLv == m.LeagueLv);
            bool ok = data != null && m.LeagueLv <= league.MaxLv && data.DivisionGemprize > 0 && league.LvRewardsTaken.Add(m.LeagueLv);
            if (ok)
                Add(s, PLAYER_DATA.PpDiamond, data.DivisionGemprize);
            s.Send(new GetLeagueLvReward { LeagueLv = m.LeagueLv, Succeeded = ok });
        }

        /// <summary>The global ranking: every player by fans; the asker's own row too.</summary>
        void On(Session s, LeaderBoardMsg m)
        {
            if (s.Player == null)
                return;
            var reply = new LeaderBoardMsg();
            uint rank = 0;
            foreach (var p in players.Values.OrderByDescending(p => p.Fans).ThenBy(p => p.Id))
            {
                var cell = new LeaderBoardCell { UserId = p.Id, Name = p.Nickname, HeadIcon = p.HeadIcon, Fans = p.Fans, Rank = ++rank, Nation = p.Nation, Appearances = Appearance(p) };
                Club club;
                if (clubOf.TryGetValue(p.Id, out club))
                    cell.ClubRecord = Record(club);
                reply.LeaderboardInfo.Add(cell);
                if (p == s.Player)
                    reply.MyLeaderboardInfo = cell;
            }
            s.Send(reply);
        }

        /// <summary>The integral ranking, pushed at login: no integral is counted here (matches would earn it), so the players follow by fans.</summary>
        IntegralDatas Integrals()
        {
            var msg = new IntegralDatas();
            foreach (var p in players.Values.OrderByDescending(p => p.Fans).ThenBy(p => p.Id))
            {
                var row = new IntegralData
                {
                    UserId = (int)p.Id, Nickname = p.Nickname, HeadIcon = p.HeadIcon, Nation = p.Nation, Appearances = Appearance(p),
                };
                Club club;
                if (clubOf.TryGetValue(p.Id, out club))
                {
                    row.ClubId = club.Record.ClubId;
                    row.ClubName = club.Record.ClubName;
                    row.ClubColor1 = club.Record.Flag1Color;
                    row.ClubColor2 = club.Record.Flag2Color;
                }
                msg.IntegralData.Add(row);
            }
            return msg;
        }
    }
}
