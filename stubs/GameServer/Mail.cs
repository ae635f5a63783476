// Stand-in for the game's server: each player's mail (with attachments) and the daily login reward. This area's
// other parts are in Tasks.cs, Lottery.cs and Energy.cs; InitMail and LoginMail start and push them all.
using System;
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using IndexType = Pk2Proto.ECSIndexes.Types.IndexType;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>A mail is kept 30 days; the client's mailbox shows at most 50.</summary>
        const long MailDays = 30;
        const int MailMax = 50;

        readonly Dictionary<uint, List<Email>> mailOf = new Dictionary<uint, List<Email>>();
        uint nextMailId = 1;

        // The daily login reward runs in rounds of 14 days (Win_DailyLogin shows a round's start and end).
        const int LoginDays = 14;
        readonly List<loginAwardDatas> loginAwards = new List<loginAwardDatas>();

        partial void InitMail()
        {
            // Day d gives coins, lottery chips or diamonds in turn, more as the round goes on; an ad doubles it.
            uint coin = Ecs(IndexType.Coin, 0), chip = Ecs(IndexType.LotteryChip, 0), diamond = Ecs(IndexType.Diamond, 0);
            for (uint day = 1; day <= LoginDays; day++)
            {
                var award = new loginAwardDatas { AdsMultiplier = 2 };
                switch (day % 3)
                {
                    case 1: award.LoginAwardGlobalId = coin; award.LoginAwardNum = 100 * day; break;
                    case 2: award.LoginAwardGlobalId = chip; award.LoginAwardNum = 50 * day; break;
                    default: award.LoginAwardGlobalId = diamond; award.LoginAwardNum = 2 * day; break;
                }
                loginAwards.Add(award);
            }
            InitLottery();
            InitEnergy();
        }

        partial void LoginMail(Session s)
        {
            var now = Now();
            MailOf(s.Player).RemoveAll(m => m.DelTime <= now);
            var all = new AllEmailDataMsg();
            all.Emails.Add(MailOf(s.Player).Select(m => m.Clone()));
            s.Send(all);
            LoginDaily(s);
            LoginTasks(s);
            LoginLottery(s);
            LoginEnergy(s);
        }

        List<Email> MailOf(PlayerData player)
        {
            List<Email> mails;
            if (!mailOf.TryGetValue(player.Id, out mails))
                mailOf[player.Id] = mails = new List<Email>();
            return mails;
        }

        /// <summary>
        /// Sends a mail by the server's rules: extra names the kind that the client knows ("match_reward",
        /// "league_reward"), whose title and content are text keys. A player online gets it at once.
        /// </summary>
        public Email SendMail(uint playerId, string extra, string title, string content, IEnumerable<Attachment> attachments)
        {
            var player = PlayerById(playerId);
            if (player == null)
                return null;
            var mails = MailOf(player);
            if (mails.Count >= MailMax)
                mails.RemoveAt(0);
            var now = Now();
            var email = new Email { Id = nextMailId++, Title = title, Content = content, Extra = extra, RecTime = now, DelTime = now + MailDays * 24 * 3600 };
            var list = attachments.ToList();
            if (list.Count > 0)
            {
                email.Attachment = new EmailAttachment();
                email.Attachment.Attach.Add(list);
            }
            mails.Add(email);
            var s = SessionOf(playerId);
            if (s != null)
                s.Send(new NewEmailMsg { Email = email.Clone() });
            return email;
        }

        void On(Session s, ReadEmailMsg m)
        {
            if (s.Player == null)
                return;
            var email = MailOf(s.Player).FirstOrDefault(x => x.Id == m.Id);
            if (email != null)
                email.Readed = true;
            s.Send(new ReadEmailMsg { Id = m.Id, Succeeded = email != null });
        }

        // Each named mail whose attachment is still there gives it once, and is then read; what each gave goes back,
        // one EmailAttachContent a mail.
        void On(Session s, GetAttachmentMsg m)
        {
            if (s.Player == null)
                return;
            var reply = new GetAttachmentMsg();
            foreach (var id in m.Id)
            {
                var email = MailOf(s.Player).FirstOrDefault(x => x.Id == id);
                if (email == null || email.Attachment == null || email.Geted)
                    continue;
                var content = new EmailAttachContent();
                foreach (var a in email.Attachment.Attach)
                {
                    var entry = EcsEntry(a.GlobalId);
                    if (entry == null)
                        continue;
                    Give(s, a.GlobalId, a.Count);
                    switch (entry.IndexType)
                    {
                        case IndexType.Coin: content.CoinCount += a.Count; break;
                        case IndexType.Diamond: content.DiamondCount += a.Count; break;
                        case IndexType.LotteryChip: content.LotteryChip += a.Count; break;
                    }
                }
                email.Geted = true;
                email.Readed = true;
                reply.Id.Add(id);
                reply.Attachments.Add(content);
            }
            reply.Succeeded = reply.Id.Count > 0;
            s.Send(reply);
        }

        // A mail that the client asks to delete goes: one with its attachment waiting only after the player has confirmed
        // (VC_toolTipImage); the client asks for the expired ones too.
        void On(Session s, DeleteEmailMsg m)
        {
            if (s.Player == null)
                return;
            var reply = new DeleteEmailMsg();
            var mails = MailOf(s.Player);
            foreach (var id in m.Id)
            {
                var email = mails.FirstOrDefault(x => x.Id == id);
                if (email == null)
                    continue;
                mails.Remove(email);
                reply.Id.Add(id);
            }
            reply.Succeeded = reply.Id.Count > 0;
            s.Send(reply);
        }

        // The index is the day to take today (Win_DailyLogin) and, once taken, the last day taken (the activities'
        // calendar): it moves on at the first login of a day after its day was taken. A new round starts when none ran,
        // when the last ended or when its days are all taken. A reward not yet taken today is shown at login, with the
        // profile's DailyAward pushed first.
        readonly HashSet<uint> dailyTaken = new HashSet<uint>();

        void LoginDaily(Session s)
        {
            var award = s.Player.DailyAwards;
            long now = Now();
            long today = now - now % (24 * 3600);
            if (award.Loginlastawardtime >= today)
                return;
            if (dailyTaken.Remove(s.Player.Id))
                award.Loginlastawardindex++;
            if (award.Loginlastawardindex == 0 || award.Loginlastawardindex > LoginDays || now >= award.StartAwardTime + LoginDays * 24 * 3600)
            {
                award.Loginlastawardindex = 1;
                award.StartAwardTime = (uint)today;
                award.LoginAwardDatas.Clear();
                award.LoginAwardDatas.Add(loginAwards.Select(x => x.Clone()));
            }
            Push(s, PLAYER_DATA.PpDailyAward);
            s.Send(new ShowLoginReward());
        }

        // The day's reward, once a day; after a video it is multiplied by the day's ads multiplier.
        void On(Session s, GetReward m)
        {
            if (s.Player == null)
                return;
            var award = s.Player.DailyAwards;
            long now = Now();
            int index = (int)award.Loginlastawardindex;
            if (award.Loginlastawardtime >= now - now % (24 * 3600) || index < 1 || index > award.LoginAwardDatas.Count || !dailyTaken.Add(s.Player.Id))
                return;
            var day = award.LoginAwardDatas[index - 1];
            uint count = day.LoginAwardNum * (m.VideoPlayed ? Math.Max(1, day.AdsMultiplier) : 1);
            Give(s, day.LoginAwardGlobalId, (int)count);
            award.Loginlastawardtime = (uint)now;
            s.Send(new GetReward { VideoPlayed = m.VideoPlayed, LoginAwardId = day.LoginAwardGlobalId, LoginAwardNum = count });
            // After the answer, whose handler moves the client's index on for the window's own claim look.
            Push(s, PLAYER_DATA.PpDailyAward);
        }
    }
}
