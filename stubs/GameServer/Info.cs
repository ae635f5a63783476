// Stand-in for the game's server: the player's detailed info, name, gender, nation and language, the fans' letters
// and their gifts, and the sign-in accounts bound to a player (Facebook, Google, Game Center) that another device can
// switch to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pk2Proto;
using IndexType = Pk2Proto.ECSIndexes.Types.IndexType;

namespace GameServer
{
    public partial class Server
    {
        /// <summary>How long a player waits between two renames, in seconds.</summary>
        public const long RenameCooldown = 7 * 24 * 3600;

        /// <summary>The letter levels, in order: the fans each needs and its gifts.</summary>
        readonly LetterFromFans letters = new LetterFromFans();

        readonly Dictionary<uint, long> renamedAt = new Dictionary<uint, long>();
        readonly Dictionary<uint, string> languageOf = new Dictionary<uint, string>();

        /// <summary>A player's finished matches (robot and duel) as the info window shows them, and its wins in a row now.</summary>
        readonly Dictionary<uint, PlayerKickData> kickDataOf = new Dictionary<uint, PlayerKickData>();
        readonly Dictionary<uint, int> winningStreakOf = new Dictionary<uint, int>();

        /// <summary>The player that each sign-in account is bound to, by account kind and account id.</summary>
        readonly Dictionary<string, PlayerData> boundAccounts = new Dictionary<string, PlayerData>();

        /// <summary>
        /// The letter levels are those of the Content_LetterFromFans table (its column 2); the letter of level N comes
        /// with the fans that stadium N asks for and brings that stadium's award in coins (Stadiums table).
        /// </summary>
        partial void InitInfo()
        {
            var stadiums = Stadiums().ToDictionary(r => r.Id);
            var levels = Table("Content_LetterFromFans").Skip(1).Where(r => r.Length > 2 && r[2] != "")
                .Select(r => uint.Parse(r[2])).Distinct().OrderBy(l => l);
            uint coin = Ecs(IndexType.Coin, 0);
            foreach (uint level in levels)
            {
                StadiumItem stadium;
                if (!stadiums.TryGetValue(level, out stadium))
                    continue;
                var data = new CartasDatas { LevelId = level, NeedFans = stadium.FansRequirement };
                data.AttachAwardDatas.Add(new AttachAwardData { AttachAwardid = coin, AttachAwardNum = stadium.Awards });
                letters.CartasDatas.Add(data);
            }
        }

        // The letters, the letter ready by the player's fans now (the profile went before) and the rename wait.
        partial void LoginInfo(Session s)
        {
            s.Send(letters);
            UpdateLetter(s.Player);
            Push(s, PLAYER_DATA.PpLastCartasLevelid, PLAYER_DATA.PpCurrentCartasLevelid);
            s.Send(new ChangeNameRemainTime { RemainTime = RenameRemain(s.Player) });
        }

        /// <summary>The rows of a design table (Assets/Resources/DataDesign/NAME.bytes), header first.</summary>
        static List<string[]> Table(string name)
        {
            return ExcelDataSet.Parser.ParseFrom(File.ReadAllBytes(ResourcePath("DataDesign/" + name + ".bytes")))
                .Tables[0].Rows.Select(r => r.Cells.ToArray()).ToList();
        }

        // A letter comes ready as soon as the fans reach it, and is pushed; so do the skill grooves of a stadium reached (Skills.cs).
        partial void FansChanged(Session s)
        {
            OpenGrooves(s);
            uint before = s.Player.CurrentCartaslevelId;
            UpdateLetter(s.Player);
            if (s.Player.CurrentCartaslevelId != before)
                Push(s, PLAYER_DATA.PpLastCartasLevelid, PLAYER_DATA.PpCurrentCartasLevelid);
        }

        /// <summary>The letter ready to open is the one after the last taken, once the player's fans reach it; else 0.</summary>
        void UpdateLetter(PlayerData p)
        {
            int next = (int)p.LastCartasLevelId;
            p.CurrentCartaslevelId = next < letters.CartasDatas.Count && p.Fans >= letters.CartasDatas[next].NeedFans
                ? letters.CartasDatas[next].LevelId : 0;
        }

        long RenameRemain(PlayerData p)
        {
            long at;
            if (!renamedAt.TryGetValue(p.Id, out at))
                return 0;
            return Math.Max(0, RenameCooldown - (Now() - at));
        }

        /// <summary>A finished match, against the robot or another player, counted into the player's statistics.</summary>
        public void CountMatch(PlayerData p, bool won)
        {
            PlayerKickData kick;
            if (!kickDataOf.TryGetValue(p.Id, out kick))
                kickDataOf[p.Id] = kick = new PlayerKickData();
            int streak;
            winningStreakOf.TryGetValue(p.Id, out streak);
            winningStreakOf[p.Id] = streak = won ? streak + 1 : 0;
            kick.TotalMatchCount++;
            kick.TotalWins += won ? 1 : 0;
            kick.MaxWinningStreak = Math.Max(kick.MaxWinningStreak, streak);
        }

        // The player's league level and club (League.cs, Club.cs), its finished matches (CountMatch); the best ranking is
        // the place by fans among all players. No integral is counted (League.cs Integrals), so the history's is 0.
        void On(Session s, MyDetailedInfo m)
        {
            if (s.Player == null)
                return;
            var p = PlayerById(m.UserId) ?? s.Player;
            var info = new MyDetailedInfo
            {
                UserId = p.Id,
                Nickname = p.Nickname,
                CurrentFans = (int)p.Fans,
                CoinCount = (int)p.CoinCount,
                LeagueLv = LeagueOf(p).Lv,
                Nation = p.Nation,
                HeadIcon = p.HeadIcon,
            };
            info.KickData = KickDataOf(p);
            info.ClubData = ClubDataOf(p);
            s.Send(info);
        }

        // The player's finished matches (CountMatch) and its place by fans among all players as the best ranking.
        PlayerKickData KickDataOf(PlayerData p)
        {
            PlayerKickData counted;
            var kick = kickDataOf.TryGetValue(p.Id, out counted) ? counted.Clone() : new PlayerKickData();
            kick.MaxGlobalRanking = players.Values.OrderByDescending(x => x.Fans).ThenBy(x => x.Id).ToList().IndexOf(p) + 1;
            return kick;
        }

        /// <summary>
        /// A new name is taken unless it is blank, another player's, or the last rename is too recent; the gender is
        /// taken as it comes. The answer carries what the player then has, with the wait until the next rename.
        /// </summary>
        void On(Session s, ChangePlayerDataMSg m)
        {
            var p = s.Player;
            if (p == null)
                return;
            if (m.Gender == "male" || m.Gender == "female")
                p.Gender = m.Gender;
            if (m.Nickname != "" && m.Nickname != p.Nickname && m.Nickname.Trim() != "" && RenameRemain(p) == 0
                && !players.Values.Any(x => x.Nickname == m.Nickname))
            {
                p.Nickname = m.Nickname;
                renamedAt[p.Id] = Now();
            }
            s.Send(new ChangePlayerDataMSg { Gender = p.Gender, Nickname = p.Nickname, HeadIcon = p.HeadIcon, RemainTime = RenameRemain(p) });
            Push(s, PLAYER_DATA.PpNickname, PLAYER_DATA.PpGender);
        }

        void On(Session s, ChangeUserNation m)
        {
            if (s.Player == null)
                return;
            s.Player.Nation = m.NationName;
            Push(s, PLAYER_DATA.PpNation);
        }

        // The player's data has no language field: the language is kept here.
        void On(Session s, ChangeLangeuageMsg m)
        {
            if (s.Player == null)
                return;
            languageOf[s.Player.Id] = m.Language;
        }

        /// <summary>
        /// The ready letter's gifts are given once: the player's own letter level decides them, not the request. The
        /// next letter then waits for its fans.
        /// </summary>
        void On(Session s, GetAttachedGift m)
        {
            var p = s.Player;
            if (p == null)
                return;
            UpdateLetter(p);
            if (p.CurrentCartaslevelId == 0)
                return;
            var letter = letters.CartasDatas[(int)p.LastCartasLevelId];
            var reply = new GetAttachedGift();
            foreach (var gift in letter.AttachAwardDatas)
            {
                Give(s, gift.AttachAwardid, (int)gift.AttachAwardNum);
                reply.AttachAwardDatas.Add(gift.Clone());
            }
            p.LastCartasLevelId++;
            UpdateLetter(p);
            s.Send(reply);
            Push(s, PLAYER_DATA.PpLastCartasLevelid, PLAYER_DATA.PpCurrentCartasLevelid);
        }

        static string AccountKey(AccontType type, string id)
        {
            return type + ":" + id;
        }

        /// <summary>The device token by which a player logs in.</summary>
        string TokenOf(PlayerData p)
        {
            return players.First(kv => kv.Value == p).Key;
        }

        /// <summary>Binds an account id to the player, in place of its account of that kind, unless another player has it; false then.</summary>
        bool Bind(PlayerData p, AccontType type, string id)
        {
            PlayerData owner;
            string key = AccountKey(type, id);
            if (string.IsNullOrEmpty(id) || boundAccounts.TryGetValue(key, out owner) && owner != p)
                return false;
            foreach (var old in boundAccounts.Where(kv => kv.Value == p && kv.Key.StartsWith(type + ":")).Select(kv => kv.Key).ToList())
                boundAccounts.Remove(old);
            boundAccounts[key] = p;
            return true;
        }

        // The player keeps its name, which the answer carries (the info window shows it); a first binding brings 10
        // diamonds, as the binding window shows.
        void On(Session s, BindFacebookMsg m)
        {
            var p = s.Player;
            uint id;
            if (p == null)
                return;
            if (!uint.TryParse(m.Id, out id) || id == 0 || !Bind(p, AccontType.FaceBook, m.Id))
            {
                s.Send(new BindFacebookMsg { Id = m.Id, Name = m.Name, Success = false });
                return;
            }
            bool first = p.FacebookId == 0;
            p.FacebookId = id;
            Push(s, PLAYER_DATA.PpFacebookid);
            if (first)
                Add(s, PLAYER_DATA.PpDiamond, 10);
            s.Send(new BindFacebookMsg { Id = m.Id, Name = p.Nickname, Success = true });
        }

        // The device keeps its token, which the answer repeats.
        void On(Session s, BindGooglegameMsg m)
        {
            var p = s.Player;
            if (p == null)
                return;
            bool ok = Bind(p, AccontType.Google, m.GooglegameId);
            if (ok)
            {
                p.GooglegamesId = m.GooglegameId;
                Push(s, PLAYER_DATA.PpGooglegamesid);
            }
            s.Send(new BindGooglegameResultMsg { Successed = ok, GooglegameId = ok ? m.GooglegameId : "" });
            if (ok)
                s.Send(new GetGoogleGameToken { IsSuccessed = true, DeviceToken = TokenOf(p) });
        }

        // The player that a Google account is bound to (0: none) and its fans.
        void On(Session s, GetGoogleAccountInfo m)
        {
            PlayerData owner;
            boundAccounts.TryGetValue(AccountKey(AccontType.Google, m.Googlegamesid), out owner);
            s.Send(new GetGoogleAccountInfo { Googlegamesid = m.Googlegamesid, PLayerId = owner == null ? 0 : owner.Id, Fans = owner == null ? 0 : (int)owner.Fans });
        }

        void On(Session s, GetGamecenterAccountInfo m)
        {
            PlayerData owner;
            boundAccounts.TryGetValue(AccountKey(AccontType.GameCenter, m.Gamecenterid), out owner);
            s.Send(new GetGamecenterAccountInfo { Gamecenterid = m.Gamecenterid, PLayerId = owner == null ? 0 : owner.Id, Fans = owner == null ? 0 : (int)owner.Fans });
        }

        // A bound account gives its player's device token, with which the game logs in again.
        void On(Session s, SwitchAccount m)
        {
            PlayerData owner;
            bool ok = boundAccounts.TryGetValue(AccountKey(m.AccountType, m.AccountId), out owner);
            s.Send(new SwitchAccount { AccountType = m.AccountType, AccountId = m.AccountId, Sucess = ok, DeviceToken = ok ? TokenOf(owner) : "" });
        }
    }
}
