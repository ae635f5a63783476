// Stand-in for the game's server: clubs in memory (create, join, approve, roles, settings, leave, dissolve), club chat,
// the club leaderboard, and a player's details and looks for a tapped head.
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>One club: its record, members, open join requests and chat.</summary>
        class Club
        {
            public ClubRecord Record;
            public readonly List<ClubMemberRecord> Members = new List<ClubMemberRecord>();
            public readonly List<JoinClubRequestMsg> Requests = new List<JoinClubRequestMsg>();
            public readonly List<ClubChatSysMsg> SysChat = new List<ClubChatSysMsg>();
            public readonly List<ClubChatMsg> Chat = new List<ClubChatMsg>();
            public uint Version;
        }

        readonly Dictionary<uint, Club> clubs = new Dictionary<uint, Club>();
        readonly Dictionary<uint, Club> clubOf = new Dictionary<uint, Club>();
        readonly Dictionary<uint, ClubState> clubStateOf = new Dictionary<uint, ClubState>();
        uint nextClubId = 1;

        /// <summary>What a club costs and holds; the club match is not run, so its settlement is the league's.</summary>
        static readonly ClubConfigMsg clubConfig = new ClubConfigMsg
        {
            CreateClubCost = 100, ClubNameLength = 16, ClubDescLength = 60, MaxClubMemberCount = 30, MaxViceCdrCount = 2,
            MaxClubGroupMemberCount = 10, ClubMatchMinMemberCount = 5, FirstJoinClubCoinAward = 100,
        };

        partial void InitClub()
        {
            InitLeague();
        }

        partial void LoginClub(Session s)
        {
            var config = clubConfig.Clone();
            config.MatchRemainSettleTime = LeagueRemainSettleTime();
            s.Send(config);
            s.Send(MyClub(s.Player));
            Club club;
            if (clubOf.TryGetValue(s.Player.Id, out club))
                s.Send(ChatInit(club));
            LoginLeague(s);
        }

        ClubState StateOf(uint playerId)
        {
            ClubState state;
            return clubStateOf.TryGetValue(playerId, out state) ? state : ClubState.NeverBefore;
        }

        MyClubDataMsg MyClub(PlayerData player)
        {
            var msg = new MyClubDataMsg { State = StateOf(player.Id) };
            Club club;
            if (clubOf.TryGetValue(player.Id, out club))
            {
                msg.Club = Record(club);
                msg.Members.AddRange(MemberRecords(club));
                msg.Version = club.Version;
            }
            return msg;
        }

        ClubChatInitMsg ChatInit(Club club)
        {
            var msg = new ClubChatInitMsg();
            msg.ChatSysList.AddRange(club.SysChat);
            msg.ChatList.AddRange(club.Chat);
            return msg;
        }

        /// <summary>The club's record with its members' fans summed now.</summary>
        ClubRecord Record(Club club)
        {
            var record = club.Record.Clone();
            record.MemberCount = club.Members.Count;
            record.MemberMaxCount = clubConfig.MaxClubMemberCount;
            record.TotalFans = club.Members.Sum(m => (int)(PlayerById(m.UserId) ?? new PlayerData()).Fans);
            return record;
        }

        IEnumerable<ClubMemberRecord> MemberRecords(Club club)
        {
            int num = 0;
            foreach (var m in club.Members.OrderByDescending(m => m.JobPos).ThenBy(m => m.JoinTime))
            {
                var record = m.Clone();
                var p = PlayerById(m.UserId);
                record.Num = ++num;
                record.UserName = p.Nickname;
                record.HeadIcon = p.HeadIcon;
                record.Nation = p.Nation;
                record.CurrentFans = (int)p.Fans;
                record.Male = p.Gender == "male";
                record.Appearances = Appearance(p);
                yield return record;
            }
        }

        /// <summary>What a player wears, as the client dresses a model or draws a head from it, with the sum of his
        /// attributes (AttributesOf, as PushAttributes pushes them to him) that Win_ClubMemberInfo shows divided by 5, as EquipManager.GetTotalAttr.</summary>
        EquipedAppearanceData Appearance(PlayerData p)
        {
            var equip = EquipOf(p);
            var look = new EquipedAppearanceData
            {
                UserId = p.Id, Male = p.Gender == "male", BaseAppearanceDatas = equip.UsingBaseAppearance, EquipedCostume = new EquipedCostume(),
                TotalAttr = (int)Math.Round(EquipManager.GetTotalAttr(AttributesOf(p)) * 5),
            };
            foreach (var e in equip.OwnedEquips.Where(e => e.IsEquiping))
                look.EquipDatas.Add(new IsEquipingData { Id = e.EquipId, Rank = (uint)e.Rank });
            look.JerseyRecords.AddRange(JerseysOf(p).Jerseys.Where(j => j.Equiped));
            return look;
        }

        ClubMemberRecord Member(Club club, uint playerId)
        {
            return club.Members.FirstOrDefault(m => m.UserId == playerId);
        }

        IEnumerable<Session> SessionsOf(Club club)
        {
            return club.Members.Select(m => SessionOf(m.UserId)).Where(x => x != null).ToArray();
        }

        /// <summary>Sends a message to every member online.</summary>
        void ToMembers(Club club, Google.Protobuf.IMessage message)
        {
            foreach (var member in SessionsOf(club))
                member.Send(message);
        }

        /// <summary>A line of the club's system chat, kept and sent to the members.</summary>
        ClubChatSysMsg SysChat(Club club, ClubBroadCastType type, string operatorName, string targetName = "", ClubJobPos jobPos = ClubJobPos.NormalMember)
        {
            var sys = new ClubChatSysMsg { Type = type, SendTime = Now(), OperatorName = operatorName, TargetName = targetName, JobPos = jobPos };
            club.SysChat.Add(sys);
            ToMembers(club, sys);
            return sys;
        }

        /// <summary>The club's data changed: each member online gets it again.</summary>
        void PushClub(Club club)
        {
            club.Version++;
            foreach (var member in SessionsOf(club))
                member.Send(MyClub(member.Player));
        }

        void AddMember(Club club, PlayerData p, ClubJobPos jobPos)
        {
            club.Members.Add(new ClubMemberRecord { UserId = p.Id, JobPos = jobPos, JoinTime = Now() });
            clubOf[p.Id] = club;
            foreach (var other in clubs.Values)
                other.Requests.RemoveAll(r => r.UserId == p.Id);
        }

        /// <summary>A player joins: the first club ever gives the first-join coins (FIRST_JOIN until the club is next opened).</summary>
        void Join(Club club, PlayerData p)
        {
            bool first = StateOf(p.Id) == ClubState.NeverBefore;
            AddMember(club, p, ClubJobPos.NormalMember);
            clubStateOf[p.Id] = first ? ClubState.FirstJoin : ClubState.HaveClub;
            // The joiner gets the club's chat so far, then the join line as the other members do.
            var joiner = SessionOf(p.Id);
            if (joiner != null)
                joiner.Send(ChatInit(club));
            var sys = SysChat(club, ClubBroadCastType.CctJoinUs, p.Nickname);
            ToMembers(club, new JoinClubMsg { Succeeded = true, ClubName = club.Record.ClubName, ClubId = club.Record.ClubId, UserId = p.Id, SysMsg = sys });
            if (joiner != null && first)
            {
                Add(joiner, PLAYER_DATA.PpCoin, clubConfig.FirstJoinClubCoinAward);
                joiner.Send(new FirstJoinClubAwardMsg { CoinCount = clubConfig.FirstJoinClubCoinAward });
            }
            PushClub(club);
        }

        /// <summary>A player leaves the club (exit or kick); the last member out ends the club.</summary>
        void Leave(Club club, uint playerId, ClubState state)
        {
            club.Members.RemoveAll(m => m.UserId == playerId);
            clubOf.Remove(playerId);
            clubStateOf[playerId] = state;
            if (club.Members.Count == 0)
                clubs.Remove(club.Record.ClubId);
        }

        // Joinable clubs for a player without one: open ones, by their fans, from the offset.
        void On(Session s, NextCanJoinClubsMsg m)
        {
            if (s.Player == null)
                return;
            var reply = new NextCanJoinClubsMsg { OffsetIndex = m.OffsetIndex, Count = m.Count };
            reply.Clubs.AddRange(clubs.Values.Where(c => c.Record.JoinSwitch != JoinSwitch.JoinOff && c.Members.Count < clubConfig.MaxClubMemberCount)
                .Select(Record).OrderByDescending(r => r.TotalFans).ThenBy(r => r.ClubId).Skip(Math.Max(0, m.OffsetIndex)).Take(m.Count));
            s.Send(reply);
        }

        // Creating costs diamonds; a player in a club, an empty or taken name, or too few diamonds is refused.
        void On(Session s, CreateClubMsg m)
        {
            var p = s.Player;
            if (p == null)
                return;
            bool ok = !clubOf.ContainsKey(p.Id) && !string.IsNullOrWhiteSpace(m.ClubName) && m.ClubName.Length <= clubConfig.ClubNameLength
                && !clubs.Values.Any(c => c.Record.ClubName == m.ClubName) && Spend(s, PLAYER_DATA.PpDiamond, (uint)clubConfig.CreateClubCost);
            s.Send(new CreateClubMsg { Succeeded = ok, ClubName = m.ClubName });
            if (!ok)
                return;
            var club = new Club
            {
                Record = new ClubRecord
                {
                    ClubId = nextClubId++, ClubName = m.ClubName, NoticeBoard = m.ClubDesc, JoinSwitch = m.Switch, JoinCondition = m.JoinCondition,
                    Flag1 = m.Flag1, Flag1Color = m.Flag1Color, Flag2 = m.Flag2, Flag2Color = m.Flag2Color, Nation = p.Nation,
                    CreationTime = Now(), ClubMatchGroupId = -1,
                },
            };
            clubs[club.Record.ClubId] = club;
            AddMember(club, p, ClubJobPos.Cdr);
            clubStateOf[p.Id] = ClubState.HaveClub;
            PushClub(club);
            s.Send(ChatInit(club));
        }

        // An open club takes the player at once; one that needs approval passes the request to its president and vice
        // presidents; a closed club, a full one or too few fans is refused without an answer, as the client takes any
        // JoinClubMsg about itself for a join.
        void On(Session s, JoinClubMsg m)
        {
            var p = s.Player;
            Club club;
            if (p == null || clubOf.ContainsKey(p.Id) || !clubs.TryGetValue(m.ClubId, out club) || club.Record.JoinSwitch == JoinSwitch.JoinOff
                || club.Members.Count >= clubConfig.MaxClubMemberCount || p.Fans < club.Record.JoinCondition)
                return;
            if (club.Record.JoinSwitch == JoinSwitch.JoinOn)
            {
                Join(club, p);
                return;
            }
            if (club.Requests.Any(r => r.UserId == p.Id))
                return;
            var request = new JoinClubRequestMsg { UserId = p.Id, UserName = p.Nickname, HeadIcon = p.HeadIcon, CurrentFans = (int)p.Fans, Nation = p.Nation, RequestTime = Now() };
            club.Requests.Add(request);
            foreach (var officer in club.Members.Where(x => x.JobPos != ClubJobPos.NormalMember))
            {
                var o = SessionOf(officer.UserId);
                if (o != null)
                    o.Send(request);
            }
        }

        void On(Session s, AllJoinClubRequestsMsg m)
        {
            Club club;
            if (s.Player == null)
                return;
            var reply = new AllJoinClubRequestsMsg();
            if (clubOf.TryGetValue(s.Player.Id, out club) && Member(club, s.Player.Id).JobPos != ClubJobPos.NormalMember)
                reply.Requests.AddRange(club.Requests);
            s.Send(reply);
        }

        // An officer accepts (Succeeded) or refuses a request; a request that is gone, or a full club, answers not succeeded.
        void On(Session s, JoinClubPassMsg m)
        {
            Club club;
            if (s.Player == null || !clubOf.TryGetValue(s.Player.Id, out club) || Member(club, s.Player.Id).JobPos == ClubJobPos.NormalMember)
                return;
            var request = club.Requests.FirstOrDefault(r => r.UserId == m.UserId);
            var applicant = PlayerById(m.UserId);
            bool ok = request != null && applicant != null && !clubOf.ContainsKey(m.UserId) && club.Members.Count < clubConfig.MaxClubMemberCount;
            club.Requests.RemoveAll(r => r.UserId == m.UserId);
            s.Send(new JoinClubPassMsg { UserId = m.UserId, Succeeded = ok && m.Succeeded });
            if (ok && m.Succeeded)
                Join(club, applicant);
        }

        // The president renames the club.
        void On(Session s, ClubChangeNameMsg m)
        {
            Club club;
            if (s.Player == null || !clubOf.TryGetValue(s.Player.Id, out club))
                return;
            bool ok = Member(club, s.Player.Id).JobPos == ClubJobPos.Cdr && !string.IsNullOrWhiteSpace(m.Name) && m.Name.Length <= clubConfig.ClubNameLength
                && !clubs.Values.Any(c => c != club && c.Record.ClubName == m.Name);
            if (!ok || m.Name == club.Record.ClubName)
            {
                // The settings window sends the name again each time it closes; the same name changes nothing.
                s.Send(new ClubChangeNameMsg { Succeeded = ok, Name = club.Record.ClubName });
                return;
            }
            club.Record.ClubName = m.Name;
            var sys = SysChat(club, ClubBroadCastType.CctName, s.Player.Nickname, m.Name);
            ToMembers(club, new ClubChangeNameMsg { Succeeded = true, Name = m.Name, SysMsg = sys });
            PushClub(club);
        }

        // The officers change the join rule, notice board, nation or flag; each part that comes is applied.
        void On(Session s, ClubChangeBaseSetMsg m)
        {
            Club club;
            if (s.Player == null || !clubOf.TryGetValue(s.Player.Id, out club))
                return;
            if (Member(club, s.Player.Id).JobPos == ClubJobPos.NormalMember)
            {
                s.Send(new ClubChangeBaseSetMsg { Succeeded = false });
                return;
            }
            var r = club.Record;
            var before = r.Clone();
            if (m.JoinSwitch != null)
            {
                r.JoinSwitch = m.JoinSwitch.JoinSwitch;
                r.JoinCondition = m.JoinSwitch.JoinCondition;
            }
            if (m.NoticeBoard != null)
                r.NoticeBoard = m.NoticeBoard.NoticeBoard;
            if (m.Nation != null)
                r.Nation = m.Nation.Nation;
            if (m.Flag != null)
            {
                r.Flag1 = m.Flag.Flag1;
                r.Flag1Color = m.Flag.Flag1Color;
                r.Flag2 = m.Flag.Flag2;
                r.Flag2Color = m.Flag.Flag2Color;
            }
            var reply = m.Clone();
            reply.Succeeded = true;
            // The settings window sends every setting each time it closes; when none changed, only the sender hears.
            if (r.Equals(before))
            {
                s.Send(reply);
                return;
            }
            reply.SysMsg = SysChat(club, ClubBroadCastType.CctBaseSet, s.Player.Nickname);
            ToMembers(club, reply);
            PushClub(club);
        }

        // The president names a vice president (up to the most allowed), makes a member again, or hands over the club.
        void On(Session s, ClubChangeJobPos m)
        {
            Club club;
            if (s.Player == null || !clubOf.TryGetValue(s.Player.Id, out club))
                return;
            var me = Member(club, s.Player.Id);
            var target = Member(club, m.UserId);
            bool ok = me.JobPos == ClubJobPos.Cdr && target != null && target != me
                && (m.JobPos != ClubJobPos.ViceCdr || club.Members.Count(x => x.JobPos == ClubJobPos.ViceCdr) < clubConfig.MaxViceCdrCount);
            if (!ok)
            {
                s.Send(new ClubChangeJobPos { Succeeded = false, UserId = m.UserId, JobPos = m.JobPos });
                return;
            }
            target.JobPos = m.JobPos;
            var type = ClubBroadCastType.CctJobPos;
            if (m.JobPos == ClubJobPos.Cdr)
            {
                me.JobPos = ClubJobPos.NormalMember;
                type = ClubBroadCastType.CctTransferClubCdr;
            }
            var sys = SysChat(club, type, s.Player.Nickname, PlayerById(m.UserId).Nickname, m.JobPos);
            ToMembers(club, new ClubChangeJobPos { Succeeded = true, UserId = m.UserId, JobPos = m.JobPos, SysMsg = sys });
            PushClub(club);
        }

        // An officer puts out a member of a lower rank.
        void On(Session s, KickOutClubMemberMsg m)
        {
            Club club;
            if (s.Player == null || !clubOf.TryGetValue(s.Player.Id, out club))
                return;
            var me = Member(club, s.Player.Id);
            var target = Member(club, m.UserId);
            if (target == null || me.JobPos <= target.JobPos)
            {
                s.Send(new KickOutClubMemberMsg { Succeeded = false, UserId = m.UserId });
                return;
            }
            var sys = SysChat(club, ClubBroadCastType.CctKickOut, s.Player.Nickname, PlayerById(m.UserId).Nickname);
            ToMembers(club, new KickOutClubMemberMsg { Succeeded = true, UserId = m.UserId, SysMsg = sys });
            Leave(club, m.UserId, ClubState.KickedOut);
            PushClub(club);
        }

        // A member leaves; the president must first hand over the club unless alone in it.
        void On(Session s, ExitClubMsg m)
        {
            Club club;
            if (s.Player == null || !clubOf.TryGetValue(s.Player.Id, out club))
                return;
            if (Member(club, s.Player.Id).JobPos == ClubJobPos.Cdr && club.Members.Count > 1)
            {
                s.Send(new ExitClubMsg { Succeeded = false, ClubId = club.Record.ClubId, UserId = s.Player.Id });
                return;
            }
            var sys = SysChat(club, ClubBroadCastType.CctExit, s.Player.Nickname);
            ToMembers(club, new ExitClubMsg { Succeeded = true, ClubId = club.Record.ClubId, UserId = s.Player.Id, SysMsg = sys });
            Leave(club, s.Player.Id, ClubState.NoClub);
            PushClub(club);
        }

        // The president ends the club; every member is out of it.
        void On(Session s, DissolveClubMsg m)
        {
            Club club;
            if (s.Player == null || !clubOf.TryGetValue(s.Player.Id, out club) || Member(club, s.Player.Id).JobPos != ClubJobPos.Cdr)
            {
                s.Send(new DissolveClubMsg { ClubId = m.ClubId, Succeeded = false });
                return;
            }
            SysChat(club, ClubBroadCastType.CctDissolve, s.Player.Nickname);
            ToMembers(club, new DissolveClubMsg { ClubId = club.Record.ClubId, Succeeded = true });
            foreach (var member in club.Members.ToArray())
            {
                clubOf.Remove(member.UserId);
                clubStateOf[member.UserId] = ClubState.Dissolved;
            }
            club.Members.Clear();
            clubs.Remove(club.Record.ClubId);
        }

        // The player's own club again; opening it ends the first-join state.
        void On(Session s, MyClubDataMsg m)
        {
            if (s.Player == null)
                return;
            s.Send(MyClub(s.Player));
            if (StateOf(s.Player.Id) == ClubState.FirstJoin)
                clubStateOf[s.Player.Id] = ClubState.HaveClub;
        }

        void On(Session s, OtherClubDataMsg m)
        {
            Club club;
            if (s.Player == null || !clubs.TryGetValue(m.ClubId, out club))
                return;
            var reply = new OtherClubDataMsg { ClubId = m.ClubId, Club = Record(club), Version = club.Version };
            reply.Members.AddRange(MemberRecords(club));
            s.Send(reply);
        }

        // The club match is not played here, so a club is in no match group.
        void On(Session s, ClubMatchGroupMsg m)
        {
            if (s.Player != null)
                s.Send(new ClubMatchGroupMsg());
        }

        // Every club by its members' fans; MyRank is the own club's place counted from 1, or -1.
        void On(Session s, ClubLeaderBoardMsg m)
        {
            if (s.Player == null)
                return;
            var ranks = clubs.Values.Select(Record).OrderByDescending(r => r.TotalFans).ThenBy(r => r.ClubId).ToList();
            var reply = new ClubLeaderBoardMsg { MyRank = -1 };
            reply.AllClubsRanks.AddRange(ranks);
            Club club;
            if (clubOf.TryGetValue(s.Player.Id, out club))
            {
                reply.MyRank = ranks.FindIndex(r => r.ClubId == club.Record.ClubId) + 1;
                reply.MyClubLeaderboardInfo = ranks[reply.MyRank - 1];
            }
            s.Send(reply);
        }

        // A line of club chat goes to every member online and stays for those who log in later.
        void On(Session s, ClubChatMsg m)
        {
            Club club;
            if (s.Player == null || !clubOf.TryGetValue(s.Player.Id, out club) || string.IsNullOrEmpty(m.MessageContent))
                return;
            var line = new ClubChatMsg
            {
                UserId = s.Player.Id, HeadIcon = s.Player.HeadIcon, Name = s.Player.Nickname, ClubName = club.Record.ClubName, ClubId = club.Record.ClubId,
                MessageContent = m.MessageContent, SendTime = Now(), Appearances = Appearance(s.Player),
            };
            club.Chat.Add(line);
            if (club.Chat.Count > 100)
                club.Chat.RemoveAt(0);
            ToMembers(club, line);
        }

        // A player's details for a tapped head: profile, league, matches and ranking (KickDataOf, Info.cs), club.
        void On(Session s, PlayerDetailedInfoMsg m)
        {
            var p = PlayerById(m.UserId);
            if (s.Player == null)
                return;
            if (p == null)
            {
                s.Send(new PlayerDetailedInfoMsg { UserId = m.UserId, Succeeded = false });
                return;
            }
            var info = new PlayerDetailedInfo
            {
                UserId = p.Id, Nickname = p.Nickname, CurrentFans = (int)p.Fans, CoinCount = (int)p.CoinCount, LeagueLv = LeagueOf(p).Lv,
                Nation = p.Nation, HeadIcon = p.HeadIcon, KickData = KickDataOf(p), Appearances = Appearance(p),
            };
            info.ClubData = ClubDataOf(p);
            s.Send(new PlayerDetailedInfoMsg { UserId = p.Id, Succeeded = true, DetailedInfo = info });
        }

        // The player's club as a player's details show it; null without a club.
        PlayerClubData ClubDataOf(PlayerData p)
        {
            Club club;
            if (!clubOf.TryGetValue(p.Id, out club))
                return null;
            var member = Member(club, p.Id);
            return new PlayerClubData
            {
                ClubId = club.Record.ClubId, ClubName = club.Record.ClubName, ClubFlag1 = club.Record.Flag1, ClubFlag1Color = club.Record.Flag1Color,
                ClubFlag2 = club.Record.Flag2, ClubFlag2Color = club.Record.Flag2Color, ClubJobPos = member.JobPos, ClubFans = p.Fans, JoinTime = member.JoinTime,
            };
        }

        void On(Session s, EquipedAppearanceData m)
        {
            var p = PlayerById(m.UserId);
            if (s.Player != null && p != null)
                s.Send(Appearance(p));
        }
    }
}
