// Stand-in for the game's server: a match against a robot opponent. The entry (energy and fee), match-making, the
// rounds, the result and its rewards, by the Stadiums table and the rules that src/SinglePlayerSever.cs and the
// client's result view (VC_Result.CalFansByMatchResult) show. The robot itself plays in the client (RobotServerAgent).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>Real seconds that match-making takes before the robot is found (the client's shuffle runs meanwhile).</summary>
        public float MatchMakingSeconds = 2f;

        /// <summary>The robot's player id: no real player has it (they count from 1).</summary>
        const uint RobotId = 0;

        /// <summary>A match in progress: the stadium, what was paid, whose turn, the goals and the shots of each side (0: the player, 1: the robot).</summary>
        public class Match
        {
            public StadiumItem Stadium;
            public bool Paid;
            public uint RobotFans;
            public System.Threading.Timer MakingTimer;
            public bool Started, Over;
            public int Shooter;
            public int[] Score = new int[2];
            public int[] Shots = new int[2];
        }

        readonly Dictionary<uint, Match> matchOf = new Dictionary<uint, Match>();
        readonly Random matchRandom = new Random();
        static List<StadiumItem> stadiumTable;

        /// <summary>The rows of DataDesign/Stadiums, read as the client's VC_Load.LoadDefaultStadiums reads them.</summary>
        static List<StadiumItem> Stadiums()
        {
            if (stadiumTable != null)
                return stadiumTable;
            var rows = ExcelDataSet.Parser.ParseFrom(File.ReadAllBytes(ResourcePath("DataDesign/Stadiums.bytes"))).Tables[0].Rows;
            stadiumTable = new List<StadiumItem>();
            for (int i = 1; i < rows.Count; i++)
            {
                var c = rows[i].Cells;
                var stadium = new StadiumItem
                {
                    Id = uint.Parse(c[0]), Name = c[1], FansRequirement = uint.Parse(c[2]), WinLossRatio = float.Parse(c[3]),
                    MaxFansAvaliable = uint.Parse(c[4]), EntryFees = uint.Parse(c[5]), Awards = uint.Parse(c[6]),
                    MinRobotLv = uint.Parse(c[8]), MaxRobotLv = uint.Parse(c[9]), ReactionNeeded = uint.Parse(c[10]),
                    EnduranceNeeded = uint.Parse(c[11]), FansWinNum = uint.Parse(c[12]), RoundCount = uint.Parse(c[13]),
                };
                stadium.KickSpotList.AddRange(c[7].Split(';').Select(uint.Parse));
                stadiumTable.Add(stadium);
            }
            return stadiumTable;
        }

        /// <summary>
        /// Whether a match is decided: neither side can catch up with the shots it has left. Each side has the stadium's
        /// round count of shots; past them (sudden death) a side has one more only while it has shot fewer times than the other.
        /// </summary>
        public static bool MatchDecided(int roundCount, int[] score, int[] shots)
        {
            int playerLeft = roundCount > shots[0] ? roundCount - shots[0] : shots[1] > shots[0] ? 1 : 0;
            int robotLeft = roundCount > shots[1] ? roundCount - shots[1] : shots[0] > shots[1] ? 1 : 0;
            return score[0] > score[1] + robotLeft || score[1] > score[0] + playerLeft;
        }

        /// <summary>The fans a match wins (more than 0) or loses (less than 0), as the client counts them for its robot.</summary>
        public static int FansByMatchResult(StadiumItem stadium, bool won, int myFans, int oppFans)
        {
            float w = oppFans > myFans ? 1.5f : -1.5f;
            if (won)
                return Math.Max(1, Math.Min((int)(stadium.FansWinNum + w * Math.Sqrt(Math.Abs(myFans - oppFans))), (int)stadium.FansWinNum * 2));
            int lost = (int)((-(int)stadium.FansWinNum + w * (float)Math.Sqrt(Math.Abs(oppFans - myFans))) / stadium.WinLossRatio);
            return Math.Min(-1, Math.Max(lost, -(int)stadium.FansWinNum * 2));
        }

        // Entering a stadium that is open: one energy and the entry fee, pushed; with no energy left the match is played
        // for nothing (the client's Win_Energy.isEnergyNotEnough path).
        void On(Session s, HandleStadiumsMsg m)
        {
            if (s.Player == null || m.StadiumId < 1 || m.StadiumId > Stadiums().Count || m.StadiumId > StadiumsOf(s.Player).MaxStaNum)
                return;
            var stadium = Stadiums()[(int)m.StadiumId - 1];
            var match = new Match { Stadium = stadium };
            if (s.Player.CoinCount >= stadium.EntryFees && Spend(s, PLAYER_DATA.PpEnergy, 1))
            {
                Spend(s, PLAYER_DATA.PpCoin, stadium.EntryFees);
                match.Paid = true;
            }
            matchOf[s.Player.Id] = match;
        }

        // Match-making: after a while a robot of the stadium's level is found; its profile goes first, then the start.
        void On(Session s, ChallengeMsg m)
        {
            Match match;
            if (s.Player == null || !matchOf.TryGetValue(s.Player.Id, out match) || match.Started)
                return;
            match.MakingTimer = new System.Threading.Timer(_ =>
            {
                lock (state)
                {
                    if (match.Started || !matchOf.ContainsValue(match))
                        return;
                    match.Started = true;
                    StartMatch(s, match);
                }
            }, null, (int)(MatchMakingSeconds * 1000), System.Threading.Timeout.Infinite);
        }

        // The robot: the stadium's robot level, fans around the player's, the reaction and endurance that the stadium asks for
        // (the other attributes as SinglePlayerSever gives them), dressed as the player is, in the player's own gender.
        void StartMatch(Session s, Match match)
        {
            var stadium = match.Stadium;
            var player = s.Player;
            bool male = player.Gender != "female";
            match.RobotFans = Math.Max(stadium.FansRequirement, player.Fans + (uint)matchRandom.Next(0, 2 * (int)stadium.FansWinNum + 1));
            var equip = EquipOf(player);
            var robot = new PlayerData
            {
                Id = RobotId, IsRobot = true, Nickname = "Robot" + matchRandom.Next(1000, 10000), Gender = male ? "male" : "female",
                HeadIcon = male ? "Icon_AvatarMale1" : "Icon_AvatarFemale2", Fans = match.RobotFans, Nation = player.Nation,
                RobotGrade = (uint)matchRandom.Next((int)stadium.MinRobotLv, (int)stadium.MaxRobotLv + 1),
                BaseAppearance = equip.UsingBaseAppearance.Clone(),
                Attributes = new FinalAttr
                {
                    Power = 10, Reaction = (int)stadium.ReactionNeeded, Accuracy = 80, LeftCurl = 50, RightCurl = 50, Elevation = 20,
                    SideStep = 0, Diving = 30, BallHolding = 50, Endurance = (int)stadium.EnduranceNeeded, PassionIncrease = 5,
                },
            };
            foreach (var worn in equip.OwnedEquips.Where(e => e.IsEquiping))
                robot.EquipDatas.Add(new IsEquipingData { Id = worn.EquipId, Rank = (uint)worn.Rank });
            foreach (var jersey in JerseysOf(player).Jerseys.Where(j => j.Equiped))
                robot.EquipedJersey.Add(jersey.Clone());
            s.Send(new PushPlayerDataMsg
            {
                Data = robot,
                PushMask = ProfileMask(PLAYER_DATA.PpIsRobot, PLAYER_DATA.PpNickname, PLAYER_DATA.PpHeadicon, PLAYER_DATA.PpGender,
                    PLAYER_DATA.PpFans, PLAYER_DATA.PpNation, PLAYER_DATA.PpAttributes, PLAYER_DATA.PpEquipments, PLAYER_DATA.PpJerseys),
            });
            s.Send(new StartGameMsg { HomeType = matchRandom.Next(2) == 0 ? HomeType.Home : HomeType.Visit });
        }

        // A cancel before the robot is found gives back what the entry took.
        void On(Session s, CancelChallengeMsg m)
        {
            Match match;
            if (s.Player == null || !matchOf.TryGetValue(s.Player.Id, out match) || match.Started)
                return;
            match.MakingTimer?.Dispose();
            matchOf.Remove(s.Player.Id);
            if (match.Paid)
            {
                Add(s, PLAYER_DATA.PpEnergy, 1);
                Add(s, PLAYER_DATA.PpCoin, (int)match.Stadium.EntryFees);
            }
            s.Send(new ChallengeCanceledMsg());
        }

        // Both sides have been shown: the first round, the player shooting first.
        void On(Session s, PlayerIntroFinishedMsg m)
        {
            Match match;
            if (s.Player == null || !matchOf.TryGetValue(s.Player.Id, out match) || !match.Started)
                return;
            match.Shooter = 1;
            match.Score = new int[2];
            match.Shots = new int[2];
            NextTurn(s, match);
        }

        void On(Session s, ShootingResultMsg m)
        {
            RoundResult(s, 0, m.IsGoal);
        }

        void On(Session s, KeepingResultMsg m)
        {
            RoundResult(s, 1, m.IsGoal);
        }

        // A result counts only from the side whose turn it is.
        void RoundResult(Session s, int shooter, bool isGoal)
        {
            Match match;
            if (s.Player == null || !matchOf.TryGetValue(s.Player.Id, out match) || match.Over || match.Shooter != shooter)
                return;
            if (isGoal)
                match.Score[shooter]++;
            s.Send(new RoundFinishedMsg { RoundRet = new RoundResult { IsGoal = isGoal, MyScore = (uint)match.Score[0], OppScore = (uint)match.Score[1] } });
        }

        void On(Session s, ReadyForNextTurnMsg m)
        {
            Match match;
            if (s.Player != null && matchOf.TryGetValue(s.Player.Id, out match) && match.Started && !match.Over)
                NextTurn(s, match);
        }

        // The other side's turn from a kick spot of the stadium, or the end once the match is decided.
        void NextTurn(Session s, Match match)
        {
            if (MatchDecided((int)match.Stadium.RoundCount, match.Score, match.Shots))
            {
                MatchOver(s, match);
                return;
            }
            match.Shooter = 1 - match.Shooter;
            match.Shots[match.Shooter]++;
            var spots = match.Stadium.KickSpotList;
            int spot = (int)spots[matchRandom.Next(spots.Count)];
            if (match.Shooter == 0)
                s.Send(new StartShootingMsg { ShooterPos = spot });
            else
                s.Send(new StartKeepingMsg { ShooterPos = spot });
        }

        // The result: fans won or lost by the client's own rule, the stadium's award for a win. The result goes first: the
        // client's result view reads the fans before the match from its own data, which the push then changes.
        void MatchOver(Session s, Match match)
        {
            match.Over = true;
            matchOf.Remove(s.Player.Id);
            var stadium = match.Stadium;
            bool won = match.Score[0] > match.Score[1];
            int myFans = (int)s.Player.Fans, robotFans = (int)match.RobotFans;
            uint robotAfter = (uint)Math.Max(0, robotFans + FansByMatchResult(stadium, !won, robotFans, myFans));
            int fans = match.Paid ? FansByMatchResult(stadium, won, myFans, robotFans) : 0;
            uint myAfter = (uint)Math.Max(0, myFans + fans);
            CountMatch(s.Player, won);
            if (won)
                s.Send(new YouWinMsg { WinerFans = myAfter, LoserFans = robotAfter, GdCount = match.Score[0] - match.Score[1], WinnerLeaguePoints = (int)stadium.LeaguePoints });
            else
                s.Send(new YouLoseMsg { WinerFans = robotAfter, LoserFans = myAfter, LoserLeaguePoints = -(int)stadium.LeaguePoints });
            if (match.Paid)
            {
                Add(s, PLAYER_DATA.PpFans, fans);
                if (won)
                    Add(s, PLAYER_DATA.PpCoin, (int)stadium.Awards);
                AdsMatchResult(s, won ? (int)stadium.Awards : 0, won ? 0 : (int)stadium.EntryFees, Math.Max(0, fans), Math.Max(0, -fans));
                if (won)
                    GainGoalDiff(s, match.Score[0] - match.Score[1]);
            }
        }

        // A keeper's second dive and a skill are seen by the other side; the robot plays in the client, so they come back, the skill
        // naming what the groove held (Skills.SkillUsed).
        void On(Session s, RediveMsg m)
        {
            s.Send(m);
        }

        void On(Session s, UseSkillMsg m)
        {
            Match match;
            bool shooting = s.Player != null && matchOf.TryGetValue(s.Player.Id, out match) && match.Shooter == 0;
            s.Send(SkillUsed(s, m, shooting) ?? m);
        }

        void On(Session s, TwoPlayerPing m)
        {
            s.Send(new TwoPlayerPong());
        }

        // The player's shot goes to the robot through the client's own RobotServerAgent; no other player is to be told.
        void On(Session s, SyncShootingCmdMsg m)
        {
        }

        // The shot version in use and the player's tiredness are the client's to keep; nothing answers them.
        void On(Session s, ShootInfo m)
        {
        }

        void On(Session s, UpdateTiredValueMsg m)
        {
        }

        // The robot never takes a raise of the stake.
        void On(Session s, RaiseMoneyMsg m)
        {
            if (s.Player != null)
                s.Send(new RaiseResultMsg { Money = m.Money, Succeeded = false });
        }

        // After a match the player's own league group is sent again, as the league view's own request answers it (League.cs).
        void On(Session s, LeagueGroupChangedMsg m)
        {
            if (s.Player != null)
                s.Send(new LeagueGroupChangedMsg { Group = GroupMsg(s.Player) });
        }
    }
}
