/*
 * Drives a five-row attribute panel. The rows are built on first use. SetFinalAttr fills them with
 * the player's final stats and their average. The Show...Diff methods mark on those rows how each
 * stat would change by upgrading a worn item, swapping in another item or putting on a costume
 * part. Every public method calls Init first, so the rows exist before any of them is touched.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class EquipAttrPanel : MonoBehaviour
{
    List<VC_Attribute_E> attrList = new List<VC_Attribute_E>();
    Text averageAttrText;

    public ParticleSystem contactPoint2;
    private Text totalText;

    private bool inited = false;
    /// <summary>
    /// Runs its body once. It finds the total and average text fields and creates five rows from
    /// the prefab under VC_PlayerAttributes, adding VC_Attribute_E where a row lacks it. It then
    /// hides the particle system found beside them.
    /// </summary>
    void Init()
    {
        if (inited)
            return;
        inited = true;
        totalText = transform.FindChildRecursive("TotalText").GetComponent<Text>();

        GameObject o = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Equipment/VC_Attribute_E");
        RectTransform attr = transform.FindChildRecursive("VC_PlayerAttributes") as RectTransform;
        contactPoint2 = attr.parent.GetComponentInChildren<ParticleSystem>();

        EquipUpAttr attrTemp = EquipManager.Instance.finalAttr;
        for (int i = 0; i < 5; ++i)
        {
            RectTransform rc = GameObject.Instantiate(o, attr).GetComponent<RectTransform>();
            VC_Attribute_E vc_attr = rc.GetComponent<VC_Attribute_E>();
            if (vc_attr == null)
            {
                vc_attr = rc.gameObject.AddComponent<VC_Attribute_E>();
            }
            attrList.Add(vc_attr);
        }
        averageAttrText = attr.parent.FindChildRecursive("StatText").GetComponent<Text>();
        float height = attr.rect.height;
        this.contactPoint2.gameObject.SetActive(false);
    }

    public void SetFinalAttr()
    {
        Init();
        totalText.text = (string)TextManager.Instance["TXT_00754"];
        EquipManager manager = EquipManager.Instance;
        // Recomputes finalAttr before reading it, so the average and rows reflect current
        // equipment; the diffs for unworn items and costume parts also compare against finalAttr.
        manager.FinalAttributes();
        EquipUpAttr attrTemp = manager.finalAttr;
        averageAttrText.text = attrTemp.GetAverageValue().ToString("F1");
        for (int i = 0; i < 5; ++i)
        {
            // Row i gets the stat whose AttrName value is i, so rows and stats line up by index 0
            // to 4.
            attrList[i].SetValue(attrTemp.currentAttr((EquipUpAttr.AttrName)i), attrTemp.currentRatio((EquipUpAttr.AttrName)i), (EquipUpAttr.AttrName)i);
        }
    }

    public void ShowEquipAttrDiff(uint equip_id)
    {
        Init();
        Equipment equip = EquipManager.Instance.GetEquipment(equip_id);
        // A worn item already at its max rank has no next rank to compare, so no difference is
        // shown.
        if (equip.isEquiping && equip.maxRank < equip.rank + 1)
        {
            return;
        }
        if (equip.isEquiping)
        {
            EquipUpAttr attr_up = EquipManager.Instance.GetEquipAttribute(equip_id, equip.rank + 1);
            EquipUpAttr attr_org = EquipManager.Instance.GetEquipAttribute(equip_id);
            for (int i = 0; i < 5; ++i)
            {
                EquipUpAttr.AttrName attrName = (EquipUpAttr.AttrName)i;
                // Next rank minus current rank: 120 against 100 gives 20; equal values give 0, and
                // that row is left as it was.
                int value = attr_up.currentAttr(attrName) - attr_org.currentAttr(attrName);
                if (Mathf.Abs(value) < 0.001f) continue;
                VC_Attribute_E vc_attr = attrList.Find(o => o.attrName == attrName);
                // The false flag marks a rank-up comparison; the replacement branches pass true.
                vc_attr.SetContrastInfo(value, false);
            }
        }
        else
        {
            // For an item not worn, the comparison is the whole stat set after swapping it in
            // against the current final stats.
            EquipUpAttr attr_up = EquipManager.Instance.GetAfterReplacedEquipAttr(equip_id);
            EquipUpAttr attr_org = EquipManager.Instance.finalAttr;
            for (int i = 0; i < 5; ++i)
            {
                EquipUpAttr.AttrName attrName = (EquipUpAttr.AttrName)i;
                int value = attr_up.currentAttr(attrName) - attr_org.currentAttr(attrName);
                if (Mathf.Abs(value) < 0.001f) continue;
                VC_Attribute_E vc_attr = attrList.Find(o => o.attrName == attrName);
                vc_attr.SetContrastInfo(value, true);
            }
        }
    }

    public void ShowCostumeAttrDiff(uint partId)
    {
        Init();
        CostumePart part = EquipManager.Instance.GetCostumePart(partId);
        CostumePartData partData = EquipManager.Instance.GetCostumePartData(partId);
        if (part == null)
            return;
        bool equiped = EquipManager.Instance.CostumePartEquiped(partId);
        // An equipped part that is combined and whose EndTime is still later than now shows no
        // difference; an expired one falls through to the comparison.
        if (equiped && partData != null && partData.Combined && partData.EndTime > TimeHelper.utcNow)
        {
            return;
        }
        EquipUpAttr attr_up = EquipManager.Instance.GetAfterReplacedCostumePartAttr(partId);
        EquipUpAttr attr_org = EquipManager.Instance.finalAttr;
        for (int i = 0; i < 5; ++i)
        {
            EquipUpAttr.AttrName attrName = (EquipUpAttr.AttrName)i;
            int value = attr_up.currentAttr(attrName) - attr_org.currentAttr(attrName);
            if (Mathf.Abs(value) < 0.001f) continue;
            VC_Attribute_E vc_attr = attrList.Find(o => o.attrName == attrName);
            vc_attr.SetContrastInfo(value, true);
        }
    }
}
