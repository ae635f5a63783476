// Stand-in for the game's server: the equipment and appearance catalogue and each player's equipment.
using System.Collections.Generic;
using Pk2Proto;

namespace GameServer
{
    public partial class Server
    {
        const uint equipConfigVersion = 1;

        // One basic item of each of the four parts that EquipManager.GetRandomEquips dresses a robot in; a new player
        // wears the boots and the armband, and the jersey and shorts of the jersey catalogue (its numbers need both).
        static readonly Part[] equipParts = { Part.Jersey, Part.Shorts, Part.Boots, Part.Armband };
        static readonly Part[] wornParts = { Part.Boots, Part.Armband };
        static readonly Part[] jerseyParts = { Part.Jersey, Part.Shorts };

        // The base looks of every player: one default per part that EquipManager collects, for both genders.
        static readonly Part[] baseParts = { Part.SkinColor, Part.HairDecorate, Part.Eyes, Part.EyesDecorate, Part.Mouth, Part.Beard, Part.FaceTattoo };

        readonly Dictionary<uint, AllEquipDataMsg> equipOf = new Dictionary<uint, AllEquipDataMsg>();

        // Item, look and base look of a part share one id, a jersey is the next; the empty model and texture mean the part's default.
        static uint LookId(Part part)
        {
            return 100 * ((uint)part + 1) + 1;
        }

        static uint JerseyId(Part part)
        {
            return LookId(part) + 1;
        }

        static AppearanceConfig Appearances()
        {
            var config = new AppearanceConfig();
            foreach (var part in equipParts)
                config.Appearancs.Add(new Pk2Proto.Appearance { Id = LookId(part), Part = part });
            foreach (var part in baseParts)
                config.Appearancs.Add(new Pk2Proto.Appearance { Id = LookId(part), Part = part });
            foreach (var part in jerseyParts)
                config.Appearancs.Add(new Pk2Proto.Appearance { Id = JerseyId(part), Part = part });
            return config;
        }

        static JerseyBaseDataConfig Jerseys()
        {
            var config = new JerseyBaseDataConfig();
            foreach (var part in jerseyParts)
                config.JerseyBaseData.Add(new JerseyBaseData { Id = JerseyId(part), Name = part.ToString(), AppearanceId = JerseyId(part), Part = part, PairId = 1 });
            return config;
        }

        static EquipConfigsMsg Equips()
        {
            var config = new EquipConfigsMsg();
            foreach (var part in equipParts)
            {
                uint id = LookId(part);
                config.EquipDatas.Add(new EquipData { EquipId = id, Name = part.ToString(), Part = (uint)part, Rarity = (int)Rarity.BASIC, AppearancId = id });
                var attributes = new EquipAtrributeConfig { EquipId = id };
                attributes.EquipAttribute.Add(new EquipAttribute { EquipId = id, Rank = 1 });
                config.AttributeConfig.Add(attributes);
            }
            foreach (var part in baseParts)
            {
                config.BaseAppearance.Add(new BaseAppearance
                {
                    BaseAppearanceId = LookId(part), AppearanceId = LookId(part), IsDefault = true, Part = part,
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
        void On(Session s, RequestEquipConfig m)
        {
            s.Send(new RequestEquipConfig { Version = equipConfigVersion });
            if (m.Force || m.Version != equipConfigVersion)
            {
                s.Send(Appearances());
                s.Send(Jerseys());
                s.Send(new JerseyNumberConfig());
                s.Send(Equips());
            }
            if (!s.EquipConfigSent && s.StatePushed)
                PushEquip(s);
            s.EquipConfigSent = true;
        }

        // What the player wears and owns; the client reads it against the catalogue, so it follows both that and the profile.
        // A new player has no costume or number; a combined jersey (FragCount -1) is owned.
        void PushEquip(Session s)
        {
            s.Send(new EquipedCostume());
            s.Send(new CostumeRecords());
            s.Send(JerseysOf(s.Player));
            s.Send(new JerseyNumberRecordsMsg());
            s.Send(EquipOf(s.Player));
        }
    }
}
