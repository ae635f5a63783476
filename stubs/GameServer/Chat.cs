// Stand-in for the game's server: world chat (its history at login, each line to every player online) and the invite
// to a match through its phases (InviteFightMsg), up to the start of the match between the two players (Duel.cs).
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>World invites a player may send a day (PpInviteFightTimes, given again on a player's first login of a day).</summary>
        public uint InviteFightTimesPerDay = 5;

        /// <summary>Real seconds that an invite waits for a player to take it before it runs out (TimeOut).</summary>
        public float InviteSeconds = 60f;

        /// <summary>The world chat lines and invites kept for the history sent at login; as many as the client keeps.</summary>
        const int ChatHistory = 100;

        readonly List<ChatMsg> worldChat = new List<ChatMsg>();
        readonly List<InviteFightMsg> invites = new List<InviteFightMsg>();
        readonly Dictionary<string, System.Threading.Timer> inviteTimers = new Dictionary<string, System.Threading.Timer>();
        readonly Dictionary<uint, System.DateTime> inviteTimesDay = new Dictionary<uint, System.DateTime>();

        partial void InitChat()
        {
            InitDuel();
        }

        // The day's invites, then the world chat's history with the world invites.
        partial void LoginChat(Session s)
        {
            System.DateTime day;
            if (!inviteTimesDay.TryGetValue(s.Player.Id, out day) || day != System.DateTime.UtcNow.Date)
            {
                inviteTimesDay[s.Player.Id] = System.DateTime.UtcNow.Date;
                s.Player.InviteFightRemainTimes = InviteFightTimesPerDay;
                Push(s, PLAYER_DATA.PpInviteFightTimes);
            }
            var init = new InitChatMsg();
            init.ChatMsgList.AddRange(worldChat);
            init.InviteFightList.AddRange(invites.Where(i => !i.IsClubFight));
            s.Send(init);
        }

        // A line goes to every player online, the sender too (the client shows its own line when it comes back), with the
        // sender's own name, head, nation and the server's time.
        void On(Session s, ChatMsg m)
        {
            if (s.Player == null || string.IsNullOrEmpty(m.MessageContent))
                return;
            var line = m.Clone();
            line.UserId = s.Player.Id;
            line.Name = s.Player.Nickname;
            line.HeadIcon = s.Player.HeadIcon;
            line.Nation = s.Player.Nation;
            line.SendTime = Now();
            worldChat.Add(line);
            if (worldChat.Count > ChatHistory)
                worldChat.RemoveAt(0);
            foreach (var online in Online())
                online.Send(line);
        }

        /// <summary>Who sees an invite's updates: a club invite the inviter's club members, a world invite every player online.</summary>
        IEnumerable<Session> InviteAudience(InviteFightMsg invite)
        {
            Club club;
            if (invite.IsClubFight && clubOf.TryGetValue(invite.InviterId, out club))
                return SessionsOf(club);
            return Online();
        }

        void ToAudience(InviteFightMsg invite)
        {
            foreach (var online in InviteAudience(invite))
                online.Send(invite);
        }

        /// <summary>Sends an invite's state to its inviter and responder only (the phases in which the others have nothing to see).</summary>
        void ToBothSides(InviteFightMsg invite)
        {
            foreach (var id in new[] { invite.InviterId, invite.ResponseUserId })
                SessionOf(id)?.Send(invite);
        }

        void On(Session s, InviteFightMsg m)
        {
            if (s.Player == null || m.InviteFightGameState == null)
                return;
            switch (m.InviteFightGameState.FightPhase)
            {
                case InviteFightPhase.Invite: Invite(s, m); break;
                case InviteFightPhase.RequestFight: RequestFight(s, m); break;
                case InviteFightPhase.InviterConfirmed: InviterAnswer(s, m, true); break;
                case InviteFightPhase.InviterGiveUp: InviterAnswer(s, m, false); break;
            }
        }

        // A new invite: a world invite takes one of the day's invites (none left: RemainTimeZero, not sent); a player in
        // a match may not invite. It runs out when nobody takes it in time.
        void Invite(Session s, InviteFightMsg m)
        {
            var p = s.Player;
            var invite = m.Clone();
            invite.InviterId = p.Id;
            invite.InviterName = p.Nickname;
            invite.InviterHeadIcon = p.HeadIcon;
            invite.InviterNation = p.Nation;
            invite.SendTime = Now();
            if (!invite.IsClubFight && p.InviteFightRemainTimes == 0)
            {
                invite.Sucess = false;
                invite.InviteFightGameState.FightPhase = InviteFightPhase.RemainTimeZero;
                s.Send(invite);
                return;
            }
            if (matchOf.ContainsKey(p.Id) || duelOf.ContainsKey(p.Id))
            {
                invite.Sucess = false;
                invite.Error = InviteFightError.InviterIsMatching;
                s.Send(invite);
                return;
            }
            if (!invite.IsClubFight)
            {
                p.InviteFightRemainTimes--;
                Push(s, PLAYER_DATA.PpInviteFightTimes);
            }
            invite.MessageId = System.Guid.NewGuid().ToString("N");
            invite.Sucess = true;
            invite.Error = InviteFightError.Normal;
            invites.Add(invite);
            if (invites.Count > ChatHistory)
                invites.RemoveAt(0);
            ToAudience(invite);
            var id = invite.MessageId;
            inviteTimers[id] = new System.Threading.Timer(_ =>
            {
                lock (state)
                {
                    var open = InviteById(id);
                    if (open != null && open.InviteFightGameState.FightPhase == InviteFightPhase.Invite)
                        EndInvite(open, InviteFightError.TimeOut);
                }
            }, null, (int)(InviteSeconds * 1000), System.Threading.Timeout.Infinite);
        }

        InviteFightMsg InviteById(string messageId)
        {
            return invites.FirstOrDefault(i => i.MessageId == messageId);
        }

        /// <summary>The invite's new state, kept in place of the old one (the client replaces its copy by MessageId).</summary>
        InviteFightMsg Update(InviteFightMsg invite, InviteFightPhase phase)
        {
            var next = invite.Clone();
            next.InviteFightGameState.FightPhase = phase;
            next.Sucess = true;
            invites[invites.IndexOf(invite)] = next;
            return next;
        }

        /// <summary>An invite that ends without a match (AbnormalExit with its error), to everyone who sees it.</summary>
        void EndInvite(InviteFightMsg invite, InviteFightError error)
        {
            var end = Update(invite, InviteFightPhase.AbnormalExit);
            end.Error = error;
            System.Threading.Timer timer;
            if (inviteTimers.TryGetValue(end.MessageId, out timer))
            {
                timer.Dispose();
                inviteTimers.Remove(end.MessageId);
            }
            ToAudience(end);
        }

        // A player takes an open invite of another: the inviter is asked to confirm (its toast), the responder waits.
        // An invite that is taken, ended or not open is refused to the responder alone.
        void RequestFight(Session s, InviteFightMsg m)
        {
            var invite = InviteById(m.MessageId);
            if (invite == null || invite.InviterId == s.Player.Id)
                return;
            if (invite.InviteFightGameState.FightPhase != InviteFightPhase.Invite || matchOf.ContainsKey(s.Player.Id) || duelOf.ContainsKey(s.Player.Id))
            {
                var refused = m.Clone();
                refused.Sucess = false;
                s.Send(refused);
                return;
            }
            if (SessionOf(invite.InviterId) == null)
            {
                EndInvite(invite, InviteFightError.InviterDisconnect);
                return;
            }
            var p = s.Player;
            var wait = Update(invite, InviteFightPhase.WaitInviterConfirm);
            wait.ResponseUserId = p.Id;
            wait.ResponerName = p.Nickname;
            wait.ResponerHeadIcon = p.HeadIcon;
            wait.ResponerFans = p.Fans;
            wait.ResponerNation = p.Nation;
            wait.ResponerClubName = m.ResponerClubName;
            ToBothSides(wait);
        }

        // The inviter's answer to the responder: the match starts (Fighting, StartInviteMatch to both) or the invite
        // ends (GiveUp). A responder who has gone meanwhile ends it too.
        void InviterAnswer(Session s, InviteFightMsg m, bool confirmed)
        {
            var invite = InviteById(m.MessageId);
            if (invite == null || invite.InviterId != s.Player.Id || invite.InviteFightGameState.FightPhase != InviteFightPhase.WaitInviterConfirm)
                return;
            var responder = SessionOf(invite.ResponseUserId);
            if (!confirmed || responder == null)
            {
                EndInvite(invite, confirmed ? InviteFightError.ResponerDisconnect : InviteFightError.GiveUp);
                return;
            }
            System.Threading.Timer timer;
            if (inviteTimers.TryGetValue(invite.MessageId, out timer))
            {
                timer.Dispose();
                inviteTimers.Remove(invite.MessageId);
            }
            var fighting = Update(invite, InviteFightPhase.Fighting);
            ToAudience(fighting);
            StartDuel(fighting, s, responder);
        }

        /// <summary>The end of an invite's match: NormalExit with both scores, or AbnormalExit when a side left.</summary>
        void InviteMatchOver(string messageId, int inviterScore, int responderScore, InviteFightError error)
        {
            var invite = InviteById(messageId);
            if (invite == null)
                return;
            var end = Update(invite, error == InviteFightError.Normal ? InviteFightPhase.NormalExit : InviteFightPhase.AbnormalExit);
            end.Error = error;
            end.InviteFightGameState.InviterScore = (uint)inviterScore;
            end.InviteFightGameState.ResponserScore = (uint)responderScore;
            ToAudience(end);
        }
    }
}
