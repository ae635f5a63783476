/*
 * Describes one piece of equipment as the player holds it, with rarity, rank, collected fragments
 * and appearance data, plus localized messages built from TextManager keys. Upgrade checks combine
 * maxRank, which depends on rarity, with costs read from EquipManager's per-rank rows, and
 * instances sort by sortValue through IComparable.
 */
using System;
using Pk2Proto;

public class Equipment:IComparable
{
    public static readonly int maxEquipRank = 4;

    public uint id;
    private string _nameId;
    public Part part;
    public Rarity rarity;
    public string icon;
    public int stadiumLv;
    public int sortValue;
    public int rank;
    public int fragmentCount;

    public bool isEquiping = false;
    public uint appearanceId;

    private float dyeHue;

    public static string notFoundDetailedText(string s)
    {
        return string.Format((string)Singleton<TextManager>.Instance["TXT_00079"], s);
    }

    public static string maxRankText
    {
        get
        {
            return (string)Singleton<TextManager>.Instance["TXT_00080"];
        }
    }

    public static string canntUpText
    {
        get
        {
            return (string)Singleton<TextManager>.Instance["TXT_00081"];
        }
    }

    public static string notFoundText
    {
        get
        {
            return (string)Singleton<TextManager>.Instance["TXT_00082"];
        }
    }
    /// <summary>
    /// The setter stores a text key and the getter returns the localized text for that key, so
    /// reading name back does not return the assigned value.
    /// </summary>
    public string name
    {
        get
        {
            return (string)Singleton<TextManager>.Instance[_nameId];
        }
        set
        {
            _nameId = value;
        }
    }
    public string iconPath()
    {
        return "UI/EquipmentIcon/" + icon;
    }

    public bool alreadyHave
    {
        get { return rank >= 1; }
    }

    public float DyeHue
    {
        get { return dyeHue; }
        set { dyeHue = value; dyeChanged = true; }
    }
    public bool dyeChanged
    {
        get; set;
    }

    /// <summary>
    /// BASIC equipment tops out at rank 1; every other rarity at maxEquipRank (4).
    /// </summary>
    public int maxRank
    {
        get
        {
            if (rarity == Rarity.BASIC)
                return 1;
            else
                return maxEquipRank;
        }
    }

    /// <summary>
    /// False at the top rank; otherwise true when fragmentCount covers the cardCost of the next
    /// rank's row, e.g. rank 2 of an EPIC item checks the rank 3 cost.
    /// </summary>
    public bool canUpgrade
    {
        get
        {
            if (maxRank == rank)
                return false;

            return fragmentCount >= GetUpCardCost();
        }
    }

    public bool NotMaxLevel
    {
        get
        {
            return maxRank != rank;
        }
    }

    public bool IsMaxRank
    {
        get
        {
            return maxRank == rank;
        }
    }

	public static string NotUpgradeText(int cardCost)
	{
         
        return string.Format((string)Singleton<TextManager>.Instance["TXT_00083"], cardCost);
	}
	public static string StadiumUnlockDetailedText(int stadiumLv)
	{
         
        return string.Format((string)Singleton<TextManager>.Instance["TXT_00085"], stadiumLv);
	}
    public static string StadiumUnlockText(int stadiumLv)
    {
         
        return string.Format((string)Singleton<TextManager>.Instance["TXT_00087"], stadiumLv);
    }

    public bool NotFoundAndHaveFrag()
    {
        return rank == 0 && fragmentCount > 0;
    }

    /// <summary>
    /// Orders by sortValue ascending; a null argument counts as smaller, and any non-Equipment
    /// object throws ArgumentException.
    /// </summary>
    public int CompareTo(object obj)
    {
        if (obj == null)
        {
            return 1;
        }
        Equipment otherEquipment = obj as Equipment;
        if (otherEquipment != null)
        {
            return this.sortValue.CompareTo(otherEquipment.sortValue);
        }
        throw new ArgumentException("Object is not a Temperature");
    }

    /// <summary>
    /// Prices the next rank, clamped at maxRank: rank 1 of a RARE item reads the rank 2 row, while
    /// a rank-4 item reads rank 4 again.
    /// </summary>
    public int GetUpCoinCost()
    {
        return EquipManager.Instance.GetEquipAttribute(id, rank < maxRank? rank + 1: maxRank).coinCost;
    }
    public int GetUpCardCost()
    {
        return EquipManager.Instance.GetEquipAttribute(id, rank < maxRank ? rank + 1 : maxRank).cardCost;
    }
    /// <summary>
    /// Reads cardCost from this equipment's rank 0 row.
    /// </summary>
    public int GetMergeCost()
    {
        return EquipManager.Instance.GetEquipAttribute(id, 0).cardCost;
    }


    /// <summary>
    /// Compares the stats returned for another id by the one-argument lookup against this item's
    /// and is true when the other has any higher stat.
    /// </summary>
    public bool AttrUp(uint id)
    {
        EquipUpAttr newAttr = EquipManager.Instance.GetEquipAttribute(id);
        EquipUpAttr oldAttr = EquipManager.Instance.GetEquipAttribute(this.id);
        return oldAttr.AttrUp(newAttr);
    }
}
