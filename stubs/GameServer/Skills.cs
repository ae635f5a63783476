// Stand-in for the game's server: the skill catalogue, each player's skills and grooves.
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using IndexType = Pk2Proto.ECSIndexes.Types.IndexType;

namespace GameServer
{
    public partial class Server
    {
        // The skills that the code names (SkillName), with the turn they serve and the stadium that unlocks them, as the
        // rows of DataDesign/Skill hold them, and their name as its text key. Each has five levels; a level costs 200 coins a
        // level reached. Its price buys a bundle of three uses, as many as a new player starts with.
        static readonly Dictionary<SkillName, (SkillType turn, int stadium)> skillCatalogue = new Dictionary<SkillName, (SkillType, int)>
        {
            { SkillName.PowerBall, (SkillType.ShootSkill, 1) },
            { SkillName.BannaBall, (SkillType.ShootSkill, 1) },
            { SkillName.FastMove, (SkillType.KeepSkill, 1) },
            { SkillName.PlayerWall, (SkillType.KeepSkill, 1) },
            { SkillName.EnergyBar, (SkillType.CommonSkill, 2) },
            { SkillName.EnergyDrink, (SkillType.CommonSkill, 2) },
            { SkillName.ShrinkGoal, (SkillType.ShootSkill, 2) },
            { SkillName.Tomato, (SkillType.KeepSkill, 2) },
            { SkillName.Streaker, (SkillType.ShootSkill, 3) },
            { SkillName.Smoke, (SkillType.ShootSkill, 3) },
            { SkillName.IgnoreWindBall, (SkillType.ShootSkill, 3) },
            { SkillName.BigMan, (SkillType.KeepSkill, 3) },
            { SkillName.BreakShoe, (SkillType.KeepSkill, 3) },
            { SkillName.ToughSkill, (SkillType.CommonSkill, 4) },
            { SkillName.PracticedSkill, (SkillType.CommonSkill, 4) },
            { SkillName.KarateBoardSkill, (SkillType.CommonSkill, 4) },
        };
        const int skillMaxLevel = 5;
        const int skillBundle = 3;

        // The grooves (SkillManager.GrooveCount): each opens once the player reaches its stadium, which is all that a locked
        // groove shows (VC_NotUnlockGroove, TXT_00460); no client code asks for one (UnlockGrooveMsg).
        static readonly GrooveUnlockData[] grooveUnlocks =
        {
            new GrooveUnlockData { GroovePos = 0, StadiumLv = 1 },
            new GrooveUnlockData { GroovePos = 1, StadiumLv = 2 },
            new GrooveUnlockData { GroovePos = 2, StadiumLv = 3 },
        };

        static SkillConfigMsg SkillConfig()
        {
            var config = new SkillConfigMsg();
            foreach (var kv in skillCatalogue)
            {
                uint id = (uint)kv.Key;
                var skill = new Pk2Proto.Skill
                {
                    SkillId = id,
                    SkillData = new SkillData
                    {
                        SkillId = id, Name = kv.Key.ToString(), Description = kv.Key + "_Description", MaxLevel = skillMaxLevel, TurnType = kv.Value.turn,
                        StadiumLv = kv.Value.stadium, PriceCoin = 100 * kv.Value.stadium, Bundle = skillBundle,
                    },
                };
                for (int level = 1; level <= skillMaxLevel; level++)
                    skill.Enhancements.Add(new SkillEnhancement { SkillId = id, SkillLevel = level, CoinCost = (int)SkillLevelCost(level), UpgradeValue = (5 * level).ToString() });
                config.Skills.Add(skill);
            }
            config.GrooveUnlockData.AddRange(grooveUnlocks);
            return config;
        }

        static uint SkillLevelCost(int level)
        {
            return 200 * (uint)(level - 1);
        }

        readonly Dictionary<uint, MySkillRecordMsg> skillsOf = new Dictionary<uint, MySkillRecordMsg>();

        // A new player has a bundle each of a shoot and a keep skill of the first stadium, and the grooves of its stadium open.
        MySkillRecordMsg SkillsOf(PlayerData player)
        {
            MySkillRecordMsg record;
            if (!skillsOf.TryGetValue(player.Id, out record))
            {
                record = new MySkillRecordMsg();
                record.Skills.Add(new SkillInfo { SkillId = (uint)SkillName.PowerBall, SkillLevel = 1, OwnedCount = skillBundle });
                record.Skills.Add(new SkillInfo { SkillId = (uint)SkillName.FastMove, SkillLevel = 1, OwnedCount = skillBundle });
                foreach (var unlock in grooveUnlocks)
                    record.Grooves.Add(new SkillGroove { GroovePos = (uint)unlock.GroovePos, GrooveState = unlock.StadiumLv <= StadiumsOf(player).MaxStaNum ? GrooveState.Opened : GrooveState.Locked });
                skillsOf[player.Id] = record;
            }
            return record;
        }

        void InitSkills()
        {
            foreach (var id in skillCatalogue.Keys)
                Ecs(IndexType.Skill, (uint)id);
            gainers[IndexType.Skill] = GainSkill;
        }

        void LoginSkills(Session s)
        {
            s.Send(SkillConfig());
            s.Send(SkillsOf(s.Player));
        }

        // Uses of a skill; a skill not yet owned comes at level 1.
        void GainSkill(Session s, uint skillId, int count)
        {
            if (!skillCatalogue.ContainsKey((SkillName)skillId))
                return;
            var skills = SkillsOf(s.Player).Skills;
            var info = skills.FirstOrDefault(i => i.SkillId == skillId);
            if (info == null)
                skills.Add(info = new SkillInfo { SkillId = skillId, SkillLevel = 1 });
            info.OwnedCount += count;
            var gain = new AcquireSkillsMsg();
            gain.SkillInfos.Add(info.Clone());
            s.Send(gain);
        }

        // An owned skill of the groove's turn goes into an open groove, or leaves it; a skill sits in one groove a turn.
        void On(Session s, ChangeSkillGrooveMsg m)
        {
            var reply = m.Clone();
            reply.Succeeded = false;
            if (s.Player != null && m.GroovePos < grooveUnlocks.Length)
            {
                var record = SkillsOf(s.Player);
                var groove = record.Grooves.First(g => g.GroovePos == m.GroovePos);
                bool shoot = m.GrooveType == GrooveType.ShootGroove;
                if (m.ChangeType == ChangeGrooveType.RemoveSkill)
                {
                    if (shoot) groove.ShootSkillId = 0; else groove.KeepSkillId = 0;
                    reply.Succeeded = true;
                }
                else if (groove.GrooveState == GrooveState.Opened && record.Skills.Any(i => i.SkillId == m.SkillId && i.OwnedCount > 0)
                    && skillCatalogue.TryGetValue((SkillName)m.SkillId, out var entry)
                    && (entry.turn == SkillType.CommonSkill || entry.turn == (shoot ? SkillType.ShootSkill : SkillType.KeepSkill))
                    && !record.Grooves.Any(g => (shoot ? g.ShootSkillId : g.KeepSkillId) == m.SkillId))
                {
                    if (shoot) groove.ShootSkillId = m.SkillId; else groove.KeepSkillId = m.SkillId;
                    reply.Succeeded = true;
                }
            }
            s.Send(reply);
        }

        // The next level of an owned skill, for its coins; the answer carries the level the skill has.
        void On(Session s, UpgradeSkillMsg m)
        {
            if (s.Player == null)
                return;
            var info = SkillsOf(s.Player).Skills.FirstOrDefault(i => i.SkillId == m.SkillId);
            if (info != null && info.SkillLevel < skillMaxLevel && Spend(s, PLAYER_DATA.PpCoin, SkillLevelCost(info.SkillLevel + 1)))
                info.SkillLevel++;
            s.Send(new UpgradeSkillMsg { SkillId = m.SkillId, SkillLevel = info != null ? info.SkillLevel : 0 });
        }

        /// <summary>
        /// A skill used in a round (the client sends only the groove): the groove's skill of the player's turn spends a use,
        /// or with none left its coin price buys its bundle of which one is used; the echo that the match sends back names
        /// the skill, its level and the player, as VC_Skill and SkillManager read it. Null when nothing can be used; a message
        /// that already names its skill goes back as it is.
        /// </summary>
        public UseSkillMsg SkillUsed(Session s, UseSkillMsg m, bool shooting)
        {
            if (m.SkillId != 0)
                return m;
            var record = SkillsOf(s.Player);
            var groove = record.Grooves.FirstOrDefault(g => g.GroovePos == m.GroovePos && g.GrooveState == GrooveState.Opened);
            uint skillId = groove == null ? 0 : shooting ? groove.ShootSkillId : groove.KeepSkillId;
            var info = record.Skills.FirstOrDefault(i => i.SkillId == skillId);
            if (info == null)
                return null;
            if (info.OwnedCount == 0)
            {
                var data = SkillConfig().Skills.First(k => k.SkillId == skillId).SkillData;
                if (!Spend(s, PLAYER_DATA.PpCoin, (uint)data.PriceCoin))
                    return null;
                info.OwnedCount += System.Math.Max(1, data.Bundle);
            }
            info.OwnedCount--;
            s.Send(new ReviseSkillInfoMsg { SkillInfo = info.Clone() });
            var echo = m.Clone();
            echo.SkillId = (int)skillId;
            echo.SkillLevel = info.SkillLevel;
            echo.PlayerId = (int)s.Player.Id;
            return echo;
        }

        /// <summary>Opens each locked groove whose stadium the player has reached, and pushes it (SkillManager.HandleUnlockGrooveMsg).</summary>
        void OpenGrooves(Session s)
        {
            foreach (var groove in SkillsOf(s.Player).Grooves)
            {
                if (groove.GrooveState != GrooveState.Opened && grooveUnlocks[groove.GroovePos].StadiumLv <= StadiumsOf(s.Player).MaxStaNum)
                {
                    groove.GrooveState = GrooveState.Opened;
                    s.Send(new UnlockGrooveMsg { GroovePos = groove.GroovePos, Succeeded = true });
                }
            }
        }

        // A locked groove opens at its stadium when asked.
        void On(Session s, UnlockGrooveMsg m)
        {
            var reply = new UnlockGrooveMsg { GroovePos = m.GroovePos };
            if (s.Player != null && m.GroovePos < grooveUnlocks.Length)
            {
                var unlock = grooveUnlocks[m.GroovePos];
                var groove = SkillsOf(s.Player).Grooves.First(g => g.GroovePos == m.GroovePos);
                if (groove.GrooveState != GrooveState.Opened && StadiumsOf(s.Player).MaxStaNum >= unlock.StadiumLv)
                {
                    groove.GrooveState = GrooveState.Opened;
                    reply.Succeeded = true;
                }
            }
            s.Send(reply);
        }
    }
}
