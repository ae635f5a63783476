// Stand-in for the game's server: the equipment and appearance catalogue and each player's equipment.
using System.Collections.Generic;
using System.Linq;
using Pk2Proto;
using IndexType = Pk2Proto.ECSIndexes.Types.IndexType;

namespace GameServer
{
    public partial class Server
    {
        const uint equipConfigVersion = 5;

        // One basic item of each of the four parts that EquipManager.GetRandomEquips dresses a robot in; a new player
        // wears the boots and the armband, and the jersey and shorts of the jersey catalogue (its numbers need both).
        static readonly Part[] equipParts = { Part.Jersey, Part.Shorts, Part.Boots, Part.Armband };
        static readonly Part[] wornParts = { Part.Boots, Part.Armband };
        static readonly Part[] jerseyParts = { Part.Jersey, Part.Shorts };

        // The parts that the equipment view lists, each with a basic item (worn by a new player, one rank), a rare one
        // (stadium 2) and an epic one (stadium 3) of four ranks, listed rare first; a new player also owns the rare ball,
        // with the fragments of one upgrade.
        static readonly Part[] viewParts = { Part.Ball, Part.Gloves, Part.Boots };
        static readonly Rarity[] viewRarities = { Rarity.RARE, Rarity.BASIC, Rarity.EPIC };

        // The base looks of every player: one default per part that EquipManager collects, for both genders; the skin names
        // its default texture, which the body wears and EntityGenerator.SetDefaultHander reads back for the hands.
        static readonly Part[] baseParts = { Part.SkinColor, Part.HairDecorate, Part.Eyes, Part.EyesDecorate, Part.Mouth, Part.Beard, Part.FaceTattoo };

        // Beside a part's default, a base look of each other shipped model that the settings' bonesConfiger places on the
        // part's dummy, made of ten cards (the next id): the other body and hair. The eyes, mouth and tattoo are textures
        // of the head, and no other beard or eye decoration model is shipped.
        static readonly Dictionary<Part, string> otherLooks = new Dictionary<Part, string>
        {
            { Part.SkinColor, "mesh_bodyfemale_neck;mesh_bodyfemale_arm;mesh_bodyfemale_leg" },
            { Part.HairDecorate, "mesh_hair37" },
        };

        readonly Dictionary<uint, AllEquipDataMsg> equipOf = new Dictionary<uint, AllEquipDataMsg>();

        // Item, look and base look of a part share one id, a jersey is the next; the empty model and texture mean the part's
        // default (a ball, which EntityGenerator.BuildBall builds from its model alone, names the default one). The id is
        // the part's hundred + 1; the ball's and the gloves' hundreds are 11 and 13, as the client's default ball and gloves
        // are 1101 and 1301 (EquipManager.GetDefaultBallId, GetDefaultGlovesId), so the base looks count from 2000.
        static uint LookId(Part part)
        {
            uint hundred = part == Part.Ball ? 11 : part == Part.Gloves ? 13 : (uint)part + 1 + (baseParts.Contains(part) ? 20u : 0u);
            return 100 * hundred + 1;
        }

        // The item of a view part and rarity; the basic one is the part's look.
        static uint EquipId(Part part, Rarity rarity)
        {
            return LookId(part) + (rarity == Rarity.BASIC ? 0u : rarity == Rarity.RARE ? 10u : 20u);
        }

        // Rank r (1..4) of a rare item costs 100 (r - 1)^2 coins and 10 r fragments, an epic one twice that; rank 1's
        // fragments are those that combine into the item. Each rank adds 5 to the part's attribute.
        static EquipAttribute Attribute(Part part, uint id, Rarity rarity, int rank)
        {
            int factor = rarity == Rarity.EPIC ? 2 : 1;
            var a = new EquipAttribute { EquipId = id, Rank = rank, CoinCost = 100 * (rank - 1) * (rank - 1) * factor, CardCost = 10 * rank * factor };
            int value = 5 * rank * factor;
            if (part == Part.Ball) a.Power = value;
            else if (part == Part.Gloves) a.Reaction = value;
            else if (part == Part.Boots) a.Accuracy = value;
            return a;
        }

        static uint JerseyId(Part part)
        {
            return LookId(part) + 1;
        }

        static AppearanceConfig Appearances()
        {
            var config = new AppearanceConfig();
            foreach (var part in equipParts.Except(viewParts))
                config.Appearancs.Add(new Pk2Proto.Appearance { Id = LookId(part), Part = part });
            // The skin's look names its default texture: the body models take it, and the gloves follow it (SetDefaultHander).
            foreach (var part in baseParts)
                config.Appearancs.Add(new Pk2Proto.Appearance { Id = LookId(part), Part = part, Texture = part == Part.SkinColor ? global::Appearance.GetDefaultTexName(part, true)[0] : "" });
            foreach (var part in viewParts)
                foreach (var rarity in viewRarities)
                    config.Appearancs.Add(new Pk2Proto.Appearance { Id = EquipId(part, rarity), Part = part, Model = part == Part.Ball ? global::Appearance.GetDefaultModelName(part, false)[0] : "" });
            foreach (var part in jerseyParts)
                for (uint k = 0; k < 2; k++)
                    config.Appearancs.Add(new Pk2Proto.Appearance { Id = JerseyId(part) + k, Part = part });
            foreach (var part in Costume().Parts)
                config.Appearancs.Add(new Pk2Proto.Appearance { Id = part.AppearanceId, Part = part.Part });
            foreach (var number in Numbers().JerseyNumbers)
                config.Appearancs.Add(new Pk2Proto.Appearance { Id = number.AppearanceId, Part = Part.JerseyNumber, Texture = "number" + number.Number });
            foreach (var look in otherLooks)
                config.Appearancs.Add(new Pk2Proto.Appearance { Id = LookId(look.Key) + 1, Part = look.Key, Model = look.Value, Texture = look.Key == Part.SkinColor ? global::Appearance.GetDefaultTexName(look.Key, true)[0] : "" });
            return config;
        }

        static JerseyBaseDataConfig Jerseys()
        {
            var config = new JerseyBaseDataConfig();
            foreach (var part in jerseyParts)
                for (uint k = 0; k < 2; k++)
                    config.JerseyBaseData.Add(new JerseyBaseData { Id = JerseyId(part) + k, Name = part.ToString(), AppearanceId = JerseyId(part) + k, Part = part, PairId = 1 + k, CardsCost = 10 * (int)k, Sort = (int)k });
            return config;
        }

        static EquipConfigsMsg Equips()
        {
            var config = new EquipConfigsMsg();
            foreach (var part in equipParts.Except(viewParts))
            {
                uint id = LookId(part);
                config.EquipDatas.Add(new EquipData { EquipId = id, Name = part.ToString(), Part = (uint)part, Rarity = (int)Rarity.BASIC, AppearancId = id });
                var attributes = new EquipAtrributeConfig { EquipId = id };
                attributes.EquipAttribute.Add(new EquipAttribute { EquipId = id, Rank = 1 });
                config.AttributeConfig.Add(attributes);
            }
            foreach (var part in viewParts)
            {
                foreach (var rarity in viewRarities)
                {
                    uint id = EquipId(part, rarity);
                    int stadium = rarity == Rarity.BASIC ? 1 : rarity == Rarity.RARE ? 2 : 3;
                    config.EquipDatas.Add(new EquipData { EquipId = id, Name = rarity + "_" + part, Part = (uint)part, Rarity = (int)rarity, AppearancId = id, StadiumLv = stadium, SortValue = stadium });
                    var attributes = new EquipAtrributeConfig { EquipId = id };
                    for (int rank = 1; rank <= (rarity == Rarity.BASIC ? 1 : Equipment.maxEquipRank); rank++)
                        attributes.EquipAttribute.Add(Attribute(part, id, rarity, rank));
                    config.AttributeConfig.Add(attributes);
                }
            }
            config.Costumes.Add(Costume());
            foreach (var part in baseParts)
            {
                config.BaseAppearance.Add(new BaseAppearance
                {
                    BaseAppearanceId = LookId(part), AppearanceId = LookId(part), IsDefault = true, Part = part,
                    Gender = Pk2Proto.Appearance.Types.Gender.Common,
                });
            }
            foreach (var look in otherLooks)
            {
                config.BaseAppearance.Add(new BaseAppearance
                {
                    BaseAppearanceId = LookId(look.Key) + 1, AppearanceId = LookId(look.Key) + 1, Part = look.Key, Rarity = (int)Rarity.RARE, CardCost = 10,
                    Gender = Pk2Proto.Appearance.Types.Gender.Common,
                });
            }
            return config;
        }

        readonly Dictionary<uint, JerseyRecordsMsg> jerseysOf = new Dictionary<uint, JerseyRecordsMsg>();

        JerseyRecordsMsg JerseysOf(PlayerData player)
        {
            JerseyRecordsMsg jerseys;
            if (!jerseysOf.TryGetValue(player.Id, out jerseys))
            {
                jerseys = new JerseyRecordsMsg();
                foreach (var part in jerseyParts)
                    jerseys.Jerseys.Add(new JerseyRecord { JerseyId = JerseyId(part), Equiped = true, FragCount = -1 });
                jerseysOf[player.Id] = jerseys;
            }
            return jerseys;
        }

        AllEquipDataMsg EquipOf(PlayerData player)
        {
            AllEquipDataMsg equip;
            if (!equipOf.TryGetValue(player.Id, out equip))
            {
                equip = new AllEquipDataMsg { UsingBaseAppearance = new Pk2Proto.UsingBaseAppearance() };
                foreach (var part in wornParts)
                    equip.OwnedEquips.Add(new OwnedEquip { EquipId = LookId(part), Rank = 1, IsEquiping = true });
                foreach (var part in viewParts)
                    if (part != Part.Boots)
                        equip.OwnedEquips.Add(new OwnedEquip { EquipId = LookId(part), Rank = 1, IsEquiping = true });
                equip.OwnedEquips.Add(new OwnedEquip { EquipId = EquipId(Part.Ball, Rarity.RARE), Rank = 1, FragmentCount = Attribute(Part.Ball, 0, Rarity.RARE, 2).CardCost });
                foreach (var part in baseParts)
                    equip.OwnedBaseAppearance.Add(new OwnedBaseAppearance { AppearanceId = LookId(part) });
                var used = equip.UsingBaseAppearance;
                used.SkinColor = LookId(Part.SkinColor);
                used.HairDecorate = LookId(Part.HairDecorate);
                used.Eyes = LookId(Part.Eyes);
                used.EyesDecorate = LookId(Part.EyesDecorate);
                used.Mouth = LookId(Part.Mouth);
                used.Beard = LookId(Part.Beard);
                used.FaceTattoo = LookId(Part.FaceTattoo);
                equipOf[player.Id] = equip;
            }
            return equip;
        }

        // The client keeps the catalogue on disk under a version; it is sent when asked with force or
        // when the client's version differs, the appearance parts before the equipment part, which saves the file.
        // The client fills its catalogue anew on each answer, which drops what the player owns, so the player's
        // equipment follows each answer once the profile is loaded (an account switch asks twice).
        void On(Session s, RequestEquipConfig m)
        {
            s.Send(new RequestEquipConfig { Version = equipConfigVersion });
            if (m.Force || m.Version != equipConfigVersion)
            {
                s.Send(Appearances());
                s.Send(Jerseys());
                s.Send(Numbers());
                s.Send(Equips());
            }
            if (s.StatePushed)
                PushEquip(s);
            s.EquipConfigSent = true;
        }

        // What the player wears and owns; the client reads it against the catalogue, so it follows both that and the profile.
        // A new player has no costume or number; a combined jersey (FragCount -1) is owned.
        void PushEquip(Session s)
        {
            s.Send(CostumeOf(s.Player).Equiped);
            s.Send(CostumeOf(s.Player).Records);
            s.Send(JerseysOf(s.Player));
            s.Send(NumbersOf(s.Player));
            s.Send(EquipOf(s.Player));
        }
    

        static readonly EquipConfigsMsg equipCatalogue = Equips();

        static EquipData EquipDataOf(uint id)
        {
            return equipCatalogue.EquipDatas.FirstOrDefault(e => e.EquipId == id);
        }

        // The attribute row of a rank, 1..the item's last; rank 0 reads rank 1's, as the client does.
        static EquipAttribute AttributeOf(uint id, int rank)
        {
            var rows = equipCatalogue.AttributeConfig.First(c => c.EquipId == id).EquipAttribute;
            return rows[System.Math.Min(System.Math.Max(rank, 1), rows.Count) - 1];
        }

        partial void InitEquip()
        {
            foreach (var e in equipCatalogue.EquipDatas)
                Ecs(IndexType.Equipment, e.EquipId);
            foreach (var b in equipCatalogue.BaseAppearance)
                Ecs(IndexType.Appearance, b.BaseAppearanceId);
            foreach (var j in Jerseys().JerseyBaseData)
                Ecs(IndexType.Jersey, j.Id);
            gainers[IndexType.Equipment] = GainEquipFrag;
            gainers[IndexType.Appearance] = GainBaseAppearance;
            gainers[IndexType.Jersey] = GainJersey;
            foreach (var n in Numbers().JerseyNumbers)
                Ecs(IndexType.JerseyNumber, n.NumberId);
            gainers[IndexType.JerseyNumber] = GainNumber;
            foreach (var part in Costume().Parts)
                Ecs(IndexType.CostumePart, part.PartId);
            gainers[IndexType.CostumePart] = GainCostumePart;
            Ecs(IndexType.Costume, Costume().CostumeId);
            gainers[IndexType.Costume] = (s, costumeId, count) =>
            {
                foreach (var part in Costume().Parts.Where(p => costumeId == Costume().CostumeId))
                    GainCostumePart(s, part.PartId, part.CardsCost * count);
            };
            InitSkills();
        }

        partial void LoginEquip(Session s)
        {
            LoginSkills(s);
            PushAttributes(s);
        }

        // The settings' start value of each attribute (p["Stat_..."] in GameConfigurations.txt), as Player.ApplyAttributes
        // names them; the attribute that each number stat (EJerseyNumberStat) raises, and each costume part's StatComment
        // ("All": the five).
        static readonly Dictionary<string, string> startStats = new Dictionary<string, string>
        {
            { "Power", "Stat_Power" }, { "Reaction", "Stat_Reaction" }, { "Accuracy", "Stat_Accuracy" }, { "LeftCurl", "Stat_Curve" },
            { "RightCurl", "Stat_RightCurl" }, { "Elevation", "Stat_Elevation" }, { "SideStep", "Stat_Sidestep" }, { "Diving", "Stat_Diving" },
            { "BallHolding", "Stat_Defense" }, { "Endurance", "Stat_Endurance" }, { "PassionIncrease", "Stat_PassionIncrease" }, { "InitialPassion", "Stat_Agility" },
        };
        static readonly string[] numberStats = { "Power", "Accuracy", "LeftCurl", "InitialPassion", "BallHolding" };
        static readonly string[] costumeStats = { "Power", "Accuracy", "Curl", "Agility", "Defense" };

        static void Raise(FinalAttr a, string stat, float value, bool percent)
        {
            var p = typeof(FinalAttr).GetProperty(stat);
            int v = (int)p.GetValue(a);
            p.SetValue(a, (int)(percent ? v * (1f + value) : v + value));
        }

        // The player's attributes, which the match takes (DataCenter.MyAttributes), summed as EquipManager.FinalAttributes sums
        // finalAttr, on the start values: the worn items at their ranks, the worn costume parts in their time, then the
        // numbers of the worn jersey and shorts, in that order (ids 1xx, 2xx; a percentage one scales the total). Pushed at
        // login and after each change of what is worn or upgraded.
        void PushAttributes(Session s)
        {
            s.Player.Attributes = AttributesOf(s.Player);
            Push(s, PLAYER_DATA.PpAttributes);
        }

        FinalAttr AttributesOf(PlayerData player)
        {
            var a = new FinalAttr();
            var settings = System.IO.File.ReadAllText(ResourcePath("GameConfigurations.txt"));
            foreach (var stat in startStats)
                Raise(a, stat.Key, int.Parse(System.Text.RegularExpressions.Regex.Match(settings, @"p\[""" + stat.Value + @"""\]\s*=\s*(-?\d+)").Groups[1].Value), false);
            foreach (var worn in EquipOf(player).OwnedEquips.Where(e => e.IsEquiping))
                foreach (var p in typeof(FinalAttr).GetProperties().Where(p => p.PropertyType == typeof(int)))
                    Raise(a, p.Name, (int)typeof(EquipAttribute).GetProperty(p.Name).GetValue(AttributeOf(worn.EquipId, worn.Rank)), false);
            var costume = CostumeOf(player);
            foreach (var part in Costume().Parts.Where(p => costume.Equiped.PartIds.Contains(p.PartId)
                && costume.Records.Costumes.Any(d => d.PartId == p.PartId && d.EndTime >= Now())))
                foreach (var stat in part.StatComment == "All" ? costumeStats : new[] { part.StatComment })
                    if (costumeStats.Contains(stat))
                        Raise(a, numberStats[System.Array.IndexOf(costumeStats, stat)], (int)part.StatValue, false);
            foreach (var jersey in JerseysOf(player).Jerseys.Where(j => j.Equiped && j.NumberId != 0).OrderBy(j => j.JerseyId))
            {
                var number = NumberData(jersey.NumberId);
                Raise(a, numberStats[number.StatType1], number.StatValue, number.IsAddPercentage);
                Raise(a, numberStats[number.StatType2], number.StatValue, number.IsAddPercentage);
            }
            return a;
        }

        // Fragments of an item; an item not yet owned combines from its rank 1 fragments and shows as new.
        void GainEquipFrag(Session s, uint equipId, int count)
        {
            if (EquipDataOf(equipId) == null)
                return;
            var equip = EquipOf(s.Player);
            var owned = equip.OwnedEquips.FirstOrDefault(o => o.EquipId == equipId);
            if (owned == null)
                equip.OwnedEquips.Add(owned = new OwnedEquip { EquipId = equipId });
            owned.FragmentCount += count;
            owned.IsNew = false;
            int mergeCost = AttributeOf(equipId, 1).CardCost;
            if (owned.Rank == 0 && owned.FragmentCount >= mergeCost)
            {
                owned.Rank = 1;
                owned.FragmentCount -= mergeCost;
                owned.IsNew = true;
            }
            var gain = new GainEquipFragMsg();
            gain.Equips.Add(owned.Clone());
            s.Send(gain);
        }

        // Cards of a base look, which it is made of once they reach its cost (FragCount -1); a default look is owned already.
        void GainBaseAppearance(Session s, uint baseAppearanceId, int count)
        {
            var equip = EquipOf(s.Player);
            var look = equipCatalogue.BaseAppearance.FirstOrDefault(b => b.BaseAppearanceId == baseAppearanceId);
            var owned = equip.OwnedBaseAppearance.FirstOrDefault(o => o.AppearanceId == baseAppearanceId);
            if (look == null || owned != null && (owned.FragCount == -1 || look.IsDefault))
                return;
            if (owned == null)
                equip.OwnedBaseAppearance.Add(owned = new OwnedBaseAppearance { AppearanceId = baseAppearanceId });
            owned.FragCount += count;
            owned.IsNew = owned.FragCount >= look.CardCost;
            if (owned.IsNew)
                owned.FragCount = -1;
            var gain = new GainBaseAppearanceMsg();
            gain.Appearances.Add(owned.Clone());
            s.Send(gain);
        }

        // Fragments of a jersey, which it is made of once they reach its cost (FragCount -1, as a new player's are).
        void GainJersey(Session s, uint jerseyId, int count)
        {
            var data = Jerseys().JerseyBaseData.FirstOrDefault(j => j.Id == jerseyId);
            var jerseys = JerseysOf(s.Player);
            var record = jerseys.Jerseys.FirstOrDefault(j => j.JerseyId == jerseyId);
            if (data == null || record != null && record.FragCount == -1)
                return;
            if (record == null)
                jerseys.Jerseys.Add(record = new JerseyRecord { JerseyId = jerseyId });
            record.FragCount += count;
            record.IsNew = record.FragCount >= data.CardsCost;
            if (record.IsNew)
                record.FragCount = -1;
            var gain = new GainJerseyMsg();
            gain.Jerseys.Add(record.Clone());
            s.Send(gain);
        }

        // The next rank takes its fragments and coins (SingleEquipAttributeShow checks both before it asks); at the last
        // rank the fragments left go, as the client counts them.
        void On(Session s, UpgradeEquipMsg m)
        {
            var reply = new UpgradeEquipMsg { EquipId = m.EquipId, Failed = true };
            var data = EquipDataOf(m.EquipId);
            var owned = s.Player == null || data == null ? null : EquipOf(s.Player).OwnedEquips.FirstOrDefault(o => o.EquipId == m.EquipId && o.Rank >= 1);
            int maxRank = data != null && data.Rarity == (int)Rarity.BASIC ? 1 : Equipment.maxEquipRank;
            if (owned != null && owned.Rank < maxRank)
            {
                var next = AttributeOf(m.EquipId, owned.Rank + 1);
                if (owned.FragmentCount >= next.CardCost && Spend(s, PLAYER_DATA.PpCoin, (uint)next.CoinCost))
                {
                    owned.Rank++;
                    owned.FragmentCount = owned.Rank == maxRank ? 0 : owned.FragmentCount - next.CardCost;
                    reply.Failed = false;
                    reply.CostFragmentCount = next.CardCost;
                }
            }
            s.Send(reply);
            if (!reply.Failed)
                PushAttributes(s);
        }

        // An owned item takes the place of the worn one of its part.
        void On(Session s, ReplaceEquipMsg m)
        {
            var reply = new ReplaceEquipMsg { SourceEquipId = m.SourceEquipId, ReplacedEquipId = m.ReplacedEquipId, Failed = true };
            if (s.Player != null)
            {
                var owned = EquipOf(s.Player).OwnedEquips;
                var source = owned.FirstOrDefault(o => o.EquipId == m.SourceEquipId && o.Rank >= 1 && !o.IsEquiping);
                var replaced = owned.FirstOrDefault(o => o.EquipId == m.ReplacedEquipId && o.IsEquiping);
                if (source != null && replaced != null && EquipDataOf(source.EquipId).Part == EquipDataOf(replaced.EquipId).Part)
                {
                    source.IsEquiping = true;
                    replaced.IsEquiping = false;
                    reply.Failed = false;
                }
            }
            s.Send(reply);
            if (!reply.Failed)
                PushAttributes(s);
        }

        // The dyes the client changed while the view was open; the client keeps them already, so nothing is answered.
        void On(Session s, SetDyeHueMsg m)
        {
            if (s.Player == null)
                return;
            foreach (var dye in m.Dyehues)
            {
                var owned = EquipOf(s.Player).OwnedEquips.FirstOrDefault(o => o.EquipId == dye.EquipId);
                if (owned != null)
                    owned.DyeHue = dye.DyeHue;
            }
        }
    
        // The jersey numbers: 7, 9 and 10 at three ranks (id rank * 100 + number); three cards of a rank combine into the
        // next, each rank adds 2 to a stat and costs 10 diamonds a rank to take down.
        static readonly uint[] numberValues = { 7, 9, 10 };
        const int numberRanks = 3;

        static JerseyNumberConfig Numbers()
        {
            var config = new JerseyNumberConfig();
            var stats = new[] { EJerseyNumberStat.Power, EJerseyNumberStat.Accuracy, EJerseyNumberStat.Curl };
            for (int rank = 1; rank <= numberRanks; rank++)
                for (int i = 0; i < numberValues.Length; i++)
                {
                    uint id = NumberId(rank, numberValues[i]);
                    config.JerseyNumbers.Add(new JerseyNumberBaseData
                    {
                        NumberId = id, AppearanceId = 10000 + id, Rank = rank, CardsCost = 3, StatType1 = (int)stats[i], StatValue = 2 * rank,
                        RemoveCost = 10 * rank, SucceedRate = 100, Icon = "number" + numberValues[i], Number = (int)numberValues[i],
                        NextRankNumberId = rank < numberRanks ? NumberId(rank + 1, numberValues[i]) : 0,
                    });
                }
            return config;
        }

        static uint NumberId(int rank, uint number)
        {
            return (uint)rank * 100 + number;
        }

        static JerseyNumberBaseData NumberData(uint id)
        {
            return Numbers().JerseyNumbers.FirstOrDefault(n => n.NumberId == id);
        }

        readonly Dictionary<uint, JerseyNumberRecordsMsg> numbersOf = new Dictionary<uint, JerseyNumberRecordsMsg>();

        // A new player has one card of number 10 to print.
        JerseyNumberRecordsMsg NumbersOf(PlayerData player)
        {
            JerseyNumberRecordsMsg numbers;
            if (!numbersOf.TryGetValue(player.Id, out numbers))
            {
                numbers = new JerseyNumberRecordsMsg();
                numbers.JerseyNumbers.Add(new JerseyNumberRecord { NumberId = NumberId(1, 10), Count = 1 });
                numbersOf[player.Id] = numbers;
            }
            return numbers;
        }

        JerseyNumberRecord NumberRecord(PlayerData player, uint numberId)
        {
            var numbers = NumbersOf(player).JerseyNumbers;
            var record = numbers.FirstOrDefault(n => n.NumberId == numberId);
            if (record == null)
                numbers.Add(record = new JerseyNumberRecord { NumberId = numberId });
            return record;
        }

        void GainNumber(Session s, uint numberId, int count)
        {
            if (NumberData(numberId) == null)
                return;
            var record = NumberRecord(s.Player, numberId);
            record.Count += count;
            var gain = new GainJerseyNumberMsg();
            gain.Numbers.Add(record.Clone());
            s.Send(gain);
        }

        // An owned jersey is worn instead of the one of its part.
        void On(Session s, ReplaceJersey m)
        {
            var reply = new ReplaceJersey { TargetId = m.TargetId };
            var target = s.Player == null ? null : JerseysOf(s.Player).Jerseys.FirstOrDefault(j => j.JerseyId == m.TargetId);
            if (target != null)
            {
                var part = Jerseys().JerseyBaseData.First(j => j.Id == target.JerseyId).Part;
                var source = JerseysOf(s.Player).Jerseys.FirstOrDefault(j => j.Equiped && j != target && Jerseys().JerseyBaseData.First(d => d.Id == j.JerseyId).Part == part);
                if (source != null)
                {
                    source.Equiped = false;
                    reply.SourceId = source.JerseyId;
                }
                target.Equiped = true;
                reply.Succeeded = true;
            }
            s.Send(reply);
            if (reply.Succeeded)
                PushAttributes(s);
        }

        // A number card of the player's goes onto an owned jersey that has none.
        void On(Session s, PrintJerseyNumber m)
        {
            var reply = new PrintJerseyNumber { JerseyId = m.JerseyId, NumberId = m.NumberId };
            var jersey = s.Player == null ? null : JerseysOf(s.Player).Jerseys.FirstOrDefault(j => j.JerseyId == m.JerseyId);
            var record = jersey == null ? null : NumbersOf(s.Player).JerseyNumbers.FirstOrDefault(n => n.NumberId == m.NumberId);
            if (jersey != null && jersey.NumberId == 0 && record != null && record.Count > 0)
            {
                record.Count--;
                jersey.NumberId = m.NumberId;
                reply.Succeeded = true;
                reply.Record = record.Clone();
            }
            s.Send(reply);
            if (reply.Succeeded)
                PushAttributes(s);
        }

        // A jersey's number comes back to the player's cards for its diamonds.
        void On(Session s, TakeDownJerseyNumber m)
        {
            var reply = new TakeDownJerseyNumber { JerseyId = m.JerseyId };
            var jersey = s.Player == null ? null : JerseysOf(s.Player).Jerseys.FirstOrDefault(j => j.JerseyId == m.JerseyId);
            var data = jersey == null ? null : NumberData(jersey.NumberId);
            if (data != null && Spend(s, PLAYER_DATA.PpDiamond, (uint)data.RemoveCost))
            {
                var record = NumberRecord(s.Player, jersey.NumberId);
                record.Count++;
                reply.NumberId = jersey.NumberId;
                jersey.NumberId = 0;
                reply.Succeeded = true;
                reply.Record = record.Clone();
            }
            s.Send(reply);
            if (reply.Succeeded)
                PushAttributes(s);
        }

        // Cards of a number combine into one of the next rank; the answer carries both records.
        void On(Session s, CombineJerseyNumber m)
        {
            if (s.Player == null || NumberData(m.NumberId) == null)
                return;
            var data = NumberData(m.NumberId);
            var source = NumberRecord(s.Player, m.NumberId);
            var reply = new CombineJerseyNumber { NumberId = m.NumberId };
            if (data.NextRankNumberId != 0 && source.Count >= data.CardsCost)
            {
                source.Count -= data.CardsCost;
                var target = NumberRecord(s.Player, data.NextRankNumberId);
                target.Count++;
                reply.Succeeded = true;
                reply.NumberCount = 1;
                reply.TargetRecord = target.Clone();
            }
            reply.SourceRecord = source.Clone();
            s.Send(reply);
        }
    
        // An owned base look of a part (a default one, or one made of its cards) is used instead of the one in use.
        void On(Session s, ReplaceBaseAppearanceMsg m)
        {
            var reply = new ReplaceBaseAppearanceMsg { Part = m.Part, ReplacedId = m.ReplacedId, Failed = true };
            var look = equipCatalogue.BaseAppearance.FirstOrDefault(b => b.BaseAppearanceId == m.ReplacedId && (uint)b.Part == m.Part);
            if (s.Player != null && look != null && EquipOf(s.Player).OwnedBaseAppearance.Any(o => o.AppearanceId == m.ReplacedId && (o.FragCount == -1 || look.IsDefault)))
            {
                var used = EquipOf(s.Player).UsingBaseAppearance;
                var field = typeof(Pk2Proto.UsingBaseAppearance).GetProperty(look.Part.ToString());
                if (field != null)
                {
                    field.SetValue(used, m.ReplacedId);
                    reply.Failed = false;
                }
            }
            s.Send(reply);
        }
    
        // One costume of a jersey and shorts part (a part's costume is its id / 100 + 60000, as EquipManager.PartToCostumeId
        // finds it): ten fragments make a part, which adds 5 power, lasts a week and renews for 20 diamonds.
        const int costumeWeek = 7 * 24 * 3600;

        static Costume Costume()
        {
            var costume = new Costume { CostumeId = 60001, CostumeName = "Costume1", CostumeIcon = "costume1", CostumeActive = true };
            foreach (var part in jerseyParts)
            {
                uint id = 100 + (uint)part + 1;
                costume.Parts.Add(new CostumePart
                {
                    Part = part, PartId = id, AppearanceId = 20000 + id, PartName = "Costume1_" + part, PartIcon = "costume1_" + part,
                    Rarity = (int)Rarity.EPIC, CardsCost = 10, StatType = (int)EJerseyNumberStat.Power, StatComment = "Power", StatValue = 5,
                    ValidTime = costumeWeek, RenewalFee = 20,
                });
            }
            return costume;
        }

        class CostumeState
        {
            public readonly EquipedCostume Equiped = new EquipedCostume();
            public readonly CostumeRecords Records = new CostumeRecords();
        }

        readonly Dictionary<uint, CostumeState> costumesOf = new Dictionary<uint, CostumeState>();

        CostumeState CostumeOf(PlayerData player)
        {
            CostumeState state;
            if (!costumesOf.TryGetValue(player.Id, out state))
                costumesOf[player.Id] = state = new CostumeState();
            return state;
        }

        // A part's fragments; those of a part not yet made make it, from now for its time, and a made part's fragments turn
        // into its time, its cost's fragments for its time (as they made it), from its end or from now when it has passed; the
        // rest wait for the next (CostumePartShowWindow counts them against its cost).
        void GainCostumePart(Session s, uint partId, int count)
        {
            var part = Costume().Parts.FirstOrDefault(p => p.PartId == partId);
            if (part == null)
                return;
            var records = CostumeOf(s.Player).Records.Costumes;
            var data = records.FirstOrDefault(d => d.PartId == partId);
            if (data == null)
                records.Add(data = new CostumePartData { PartId = partId });
            var frag = new CostumePartFrag { PartId = partId, Part = part.Part, LastFragCount = data.FragCount };
            data.FragCount += count;
            if (!data.Combined && data.FragCount >= part.CardsCost)
            {
                data.FragCount -= part.CardsCost;
                data.Combined = true;
                data.EndTime = Now() + part.ValidTime;
                frag.IsNew = true;
            }
            if (data.Combined && data.FragCount >= part.CardsCost)
            {
                frag.Frag2Time = data.FragCount / part.CardsCost * part.ValidTime;
                data.EndTime = System.Math.Max(data.EndTime, Now()) + frag.Frag2Time;
                data.FragCount %= part.CardsCost;
            }
            frag.FragCount = data.FragCount;
            frag.CostumeData = data.Clone();
            var gain = new GainCostumeFragMsg();
            gain.PartFrag.Add(frag);
            s.Send(gain);
        }

        // A made part still in its time is worn instead of the costume part of its part, or taken off.
        void On(Session s, ReplaceCostume m)
        {
            var reply = new ReplaceCostume { ToId = m.ToId, Unequip = m.Unequip };
            var part = s.Player == null ? null : Costume().Parts.FirstOrDefault(p => p.PartId == m.ToId);
            if (part != null)
            {
                var state = CostumeOf(s.Player);
                var worn = state.Equiped.PartIds;
                var data = state.Records.Costumes.FirstOrDefault(d => d.PartId == m.ToId);
                int same = worn.ToList().FindIndex(id => Costume().Parts.First(p => p.PartId == id).Part == part.Part);
                if (m.Unequip && same != -1 && worn[same] == m.ToId)
                {
                    worn.RemoveAt(same);
                    reply.Succeeded = true;
                }
                else if (!m.Unequip && data != null && data.Combined && data.EndTime > Now())
                {
                    if (same == -1) worn.Add(m.ToId); else worn[same] = m.ToId;
                    reply.Succeeded = true;
                }
            }
            s.Send(reply);
            if (reply.Succeeded)
                PushAttributes(s);
        }

        // A made part's time is renewed for its diamonds, from its end or from now when it has passed.
        bool Renew(Session s, CostumePartData data)
        {
            var part = Costume().Parts.First(p => p.PartId == data.PartId);
            if (!data.Combined || !Spend(s, PLAYER_DATA.PpDiamond, (uint)part.RenewalFee))
                return false;
            data.EndTime = System.Math.Max(data.EndTime, Now()) + part.ValidTime;
            return true;
        }

        void On(Session s, ShopCostumeValidTime m)
        {
            var data = s.Player == null ? null : CostumeOf(s.Player).Records.Costumes.FirstOrDefault(d => d.PartId == m.PartId);
            if (data == null)
                return;
            var reply = new ShopCostumeValidTime { PartId = m.PartId, Succeeded = Renew(s, data) };
            reply.EndTime = data.EndTime;
            s.Send(reply);
        }

        // Every made part of a costume whose time has passed is renewed, for all their diamonds or none.
        void On(Session s, CostumeRenewalFeeAllMsg m)
        {
            if (s.Player == null || m.CostumeId != Costume().CostumeId)
                return;
            var due = CostumeOf(s.Player).Records.Costumes.Where(d => d.Combined && d.EndTime <= Now()).ToList();
            int fee = due.Sum(d => Costume().Parts.First(p => p.PartId == d.PartId).RenewalFee);
            var reply = new CostumeRenewalFeeAllMsg { CostumeId = m.CostumeId };
            if (due.Count > 0 && Spend(s, PLAYER_DATA.PpDiamond, (uint)fee))
            {
                foreach (var data in due)
                {
                    data.EndTime = Now() + Costume().Parts.First(p => p.PartId == data.PartId).ValidTime;
                    reply.Parts.Add(data.Clone());
                }
                reply.Succeeded = true;
            }
            s.Send(reply);
        }
    }
}
