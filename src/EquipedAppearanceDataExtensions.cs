/*
 * Fills an EquipedAppearanceData from in-game appearance state: the gender flag, a copy of the
 * costume when it has part ids, one entry per equipped item and per jersey, and the base
 * appearance numbers.
 */
using Pk2Proto;
using System.Collections.Generic;

public static class EquipedAppearanceDataExtensions
{
    public static void FromEquipedAppearancesData(this EquipedAppearanceData data, EquipedCostume equipedCostume,
        UsingBaseAppearance ba, List<EquipingData> equips, List<JerseyRecord> jerseys, bool male)
    {
        data.Male = male;
        if (equipedCostume != null && equipedCostume.PartIds != null)
        {
            data.EquipedCostume = new EquipedCostume(equipedCostume);
        }
        // Entries are appended to the existing lists, so calling this twice on the same data
        // repeats them.
        for (int i = 0; i < equips.Count; i++)
        {
            data.EquipDatas.Add(new IsEquipingData()
            {
                Id = equips[i].id,
                Rank = equips[i].rank,
                DyeHue = (uint)equips[i].dyeHue
            });
        }
        for(int i = 0; i < jerseys.Count; i++)
        {
            data.JerseyRecords.Add(new JerseyRecord(jerseys[i]));
        }
        // BaseAppearanceDatas is replaced, not merged.
        data.BaseAppearanceDatas = new Pk2Proto.UsingBaseAppearance
        {
            SkinColor = ba.skinColor_num,
            Beard = ba.beard_num,
            Eyes = ba.eyes_num,
            EyesDecorate = ba.eyesDecorate_num,
            FaceTattoo = ba.face_tattoo_num,
            HairDecorate = ba.hair_num,
            Mouth = ba.mouth_num,
        };
    }
}
