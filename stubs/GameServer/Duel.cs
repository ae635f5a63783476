// Stand-in for the game's server: a match between two players, started by an accepted invite (Chat.cs). Each side plays
// in its own client; the server introduces them to each other, relays the frame-stamped match messages, counts the
// rounds as Match.cs counts them against the robot, and ends the match.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Google.Protobuf;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>A match between two players: the invite it came from, the stadium, both sides (0: the inviter, Home, shooting first; 1: the responder).</summary>
        public class Duel
        {
            public string InviteId;
            public StadiumItem Stadium;
            public Session[] Sides = new Session[2];
            public bool[] Introduced = new bool[2];
            public bool[] Ready = new bool[2];
            public bool[] Reported = new bool[2];
            public bool? RoundGoal;
            public bool Over;
            public int Shooter;
            public int[] Score = new int[2];
            public int[] Shots = new int[2];
        }

        readonly Dictionary<uint, Duel> duelOf = new Dictionary<uint, Duel>();
        readonly Dictionary<Type, MethodInfo> robotHandlers = new Dictionary<Type, MethodInfo>();
        System.Threading.Timer duelWatch;

        // The match messages that a player in a duel sends take this file's way; from a player against the robot they
        // go on to Match.cs's handlers. The dispatcher's table is keyed by message type, so each is taken over here.
        static readonly Type[] duelMessages =
        {
            typeof(SyncMovingCmdMsg), typeof(SyncShootingCmdMsg), typeof(SyncGKeepingCmdMsg), typeof(EmojiMsg), typeof(UseSkillMsg),
            typeof(RediveMsg), typeof(KeepingResultMsg), typeof(ShootingResultMsg), typeof(TwoPlayerPing), typeof(TwoPlayerPong),
            typeof(RaiseMoneyMsg), typeof(RaiseResultMsg), typeof(PlayerIntroFinishedMsg), typeof(ReadyForNextTurnMsg),
            typeof(CancelChallengeMsg),
        };

        void InitDuel()
        {
            var relay = typeof(Server).GetMethod("DuelOrRobot", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (var type in duelMessages)
            {
                MethodInfo robot;
                if (handlers.TryGetValue(type, out robot))
                    robotHandlers[type] = robot;
                handlers[type] = relay;
            }
        }

        void DuelOrRobot(Session s, IMessage m)
        {
            Duel duel;
            if (s.Player != null && duelOf.TryGetValue(s.Player.Id, out duel) && duel.Sides.Contains(s))
            {
                DuelMessage(s, duel, m);
                return;
            }
            MethodInfo robot;
            if (robotHandlers.TryGetValue(m.GetType(), out robot))
                robot.Invoke(this, new object[] { s, m });
        }

        // Both players are sent to the highest stadium that both have opened; after the match-making's while, each gets
        // the other's profile and the start (the inviter at home).
        void StartDuel(InviteFightMsg invite, Session inviter, Session responder)
        {
            uint stadiumId = Math.Min(StadiumsOf(inviter.Player).MaxStaNum, StadiumsOf(responder.Player).MaxStaNum);
            var duel = new Duel { InviteId = invite.MessageId, Stadium = Stadiums()[(int)stadiumId - 1], Sides = new[] { inviter, responder } };
            foreach (var side in duel.Sides)
            {
                duelOf[side.Player.Id] = duel;
                side.Send(new StartInviteMatch { StadiumId = stadiumId });
            }
            // While matches are played, a side whose connection dropped is looked for every second.
            if (duelWatch == null)
                duelWatch = new System.Threading.Timer(_ =>
                {
                    lock (state)
                        WatchDuels();
                }, null, 1000, 1000);
            System.Threading.Timer timer = null;
            timer = new System.Threading.Timer(_ =>
            {
                lock (state)
                {
                    timer.Dispose();
                    if (duel.Over)
                        return;
                    for (int i = 0; i < 2; i++)
                    {
                        duel.Sides[i].Send(new PushPlayerDataMsg
                        {
                            Data = DuelProfile(duel.Sides[1 - i].Player),
                            PushMask = ProfileMask(PLAYER_DATA.PpIsRobot, PLAYER_DATA.PpNickname, PLAYER_DATA.PpHeadicon, PLAYER_DATA.PpGender,
                                PLAYER_DATA.PpFans, PLAYER_DATA.PpNation, PLAYER_DATA.PpAttributes, PLAYER_DATA.PpEquipments, PLAYER_DATA.PpJerseys),
                        });
                        duel.Sides[i].Send(new StartGameMsg { HomeType = i == 0 ? HomeType.Home : HomeType.Visit });
                    }
                }
            }, null, (int)(MatchMakingSeconds * 1000), System.Threading.Timeout.Infinite);
        }

        /// <summary>A player as the other side sees it: its profile, dressed as it is (as Match.cs dresses the robot).</summary>
        PlayerData DuelProfile(PlayerData player)
        {
            var data = player.Clone();
            var equip = EquipOf(player);
            data.IsRobot = false;
            data.BaseAppearance = equip.UsingBaseAppearance.Clone();
            data.EquipDatas.Clear();
            foreach (var worn in equip.OwnedEquips.Where(e => e.IsEquiping))
                data.EquipDatas.Add(new IsEquipingData { Id = worn.EquipId, Rank = (uint)worn.Rank });
            data.EquipedJersey.Clear();
            foreach (var jersey in JerseysOf(player).Jerseys.Where(j => j.Equiped))
                data.EquipedJersey.Add(jersey.Clone());
            return data;
        }

        void DuelMessage(Session s, Duel duel, IMessage m)
        {
            int side = Array.IndexOf(duel.Sides, s);
            var opp = duel.Sides[1 - side];
            if (duel.Over)
                return;
            if (m is PlayerIntroFinishedMsg)
            {
                duel.Introduced[side] = true;
                if (duel.Introduced.All(x => x))
                {
                    duel.Shooter = 1;
                    NextDuelTurn(duel);
                }
            }
            else if (m is ReadyForNextTurnMsg)
            {
                duel.Ready[side] = true;
                if (duel.Ready.All(x => x))
                    NextDuelTurn(duel);
            }
            else if (m is ShootingResultMsg || m is KeepingResultMsg)
            {
                // The keeper's result is frame-stamped: both sides play it. The round counts from the side whose part it
                // is (the shooter's shot or the keeper's keeping), whichever comes first; it ends once both sides have
                // sent theirs (the shooter's comes after its client has played the keeper's result).
                if (m is KeepingResultMsg)
                {
                    s.Send(m);
                    opp.Send(m);
                }
                bool shooter = m is ShootingResultMsg;
                if (duel.Reported[side] || (duel.Shooter == side) != shooter)
                    return;
                duel.Reported[side] = true;
                duel.RoundGoal = duel.RoundGoal ?? (shooter ? ((ShootingResultMsg)m).IsGoal : ((KeepingResultMsg)m).IsGoal);
                if (!duel.Reported.All(x => x))
                    return;
                bool isGoal = duel.RoundGoal.Value;
                if (isGoal)
                    duel.Score[duel.Shooter]++;
                for (int i = 0; i < 2; i++)
                    duel.Sides[i].Send(new RoundFinishedMsg { RoundRet = new RoundResult { IsGoal = isGoal, MyScore = (uint)duel.Score[i], OppScore = (uint)duel.Score[1 - i] } });
            }
            else if (m is UseSkillMsg || m is RediveMsg)
            {
                // Frame-stamped and not played at once by the sender: both sides get it.
                s.Send(m);
                opp.Send(m);
            }
            else if (m is CancelChallengeMsg)
            {
                // A side that leaves before the match: it is let go, the other side is told.
                if (duel.Introduced.All(x => x))
                    return;
                DuelOver(duel);
                s.Send(new ChallengeCanceledMsg());
                opp.Send(new OppCancelGameMsg());
                InviteMatchOver(duel.InviteId, 0, 0, side == 0 ? InviteFightError.GiveUp : InviteFightError.ResponerDisconnect);
            }
            else
            {
                // The sender's own moves, emojis and its ping, pong and raise: to the other side unchanged.
                opp.Send(m);
            }
        }

        // The next turn (the other side shooting, from a kick spot of the stadium), or the end once it is decided.
        void NextDuelTurn(Duel duel)
        {
            duel.Ready = new bool[2];
            duel.Reported = new bool[2];
            duel.RoundGoal = null;
            if (MatchDecided((int)duel.Stadium.RoundCount, duel.Score, duel.Shots))
            {
                DuelOver(duel);
                int winner = duel.Score[0] > duel.Score[1] ? 0 : 1;
                var won = duel.Sides[winner].Player;
                var lost = duel.Sides[1 - winner].Player;
                CountMatch(won, true);
                CountMatch(lost, false);
                duel.Sides[winner].Send(new YouWinMsg { WinerFans = won.Fans, LoserFans = lost.Fans, GdCount = duel.Score[winner] - duel.Score[1 - winner] });
                duel.Sides[1 - winner].Send(new YouLoseMsg { WinerFans = won.Fans, LoserFans = lost.Fans });
                InviteMatchOver(duel.InviteId, duel.Score[0], duel.Score[1], InviteFightError.Normal);
                return;
            }
            duel.Shooter = 1 - duel.Shooter;
            duel.Shots[duel.Shooter]++;
            var spots = duel.Stadium.KickSpotList;
            int spot = (int)spots[matchRandom.Next(spots.Count)];
            duel.Sides[duel.Shooter].Send(new StartShootingMsg { ShooterPos = spot });
            duel.Sides[1 - duel.Shooter].Send(new StartKeepingMsg { ShooterPos = spot });
        }

        void DuelOver(Duel duel)
        {
            duel.Over = true;
            foreach (var side in duel.Sides)
            {
                Duel own;
                if (duelOf.TryGetValue(side.Player.Id, out own) && own == duel)
                    duelOf.Remove(side.Player.Id);
            }
        }

        // A side no longer connected: the match ends and the other side is told (OpOppDisconnected).
        void WatchDuels()
        {
            if (duelOf.Count == 0)
            {
                duelWatch.Dispose();
                duelWatch = null;
                return;
            }
            var online = Online().ToList();
            foreach (var duel in duelOf.Values.Distinct().ToList())
            {
                int gone = Array.FindIndex(duel.Sides, x => !online.Contains(x));
                if (gone < 0)
                    continue;
                DuelOver(duel);
                duel.Sides[1 - gone].Send(new OppDisconnectedMsg());
                InviteMatchOver(duel.InviteId, duel.Score[0], duel.Score[1], gone == 0 ? InviteFightError.InviterDisconnect : InviteFightError.ResponerDisconnect);
            }
        }
    }
}
