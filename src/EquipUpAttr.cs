/*
 * Holds one equipment's stat values at one rank together with the coin and card costs of reaching
 * that rank, plus class-wide starting and maximum values for each stat read from
 * GameConfigurations. The ratio methods divide a stat by its configured maximum, either for this
 * object, for the rank above (fetched through EquipManager.GetEquipAttribute) or for the top rank
 * (GetMaxLvAttribute), giving fractions suited to bar displays. SetZero and Add let callers
 * accumulate several instances into one total, and AttrUp tells whether another instance beats
 * this one in any stat. The static maxima load lazily, so the ratio methods fill them on first use
 * while the static maxAttr does not.
 */
using Pk2Proto;

public class EquipUpAttr
{
    /// <summary>
    /// Values 0 to 4 are the five stats that GetTotalValue, GetString and GetAverageValue walk;
    /// ATTR_COUNT sits at 5 as their bound, and the stats after it (6 to 13) are reached only
    /// through the per-name switches.
    /// </summary>
    public enum AttrName
    {
        POWER = 0,
        ACCURACY,
        LEFTCURL,
        BALL_HOLDING,
        INITIAL_PASSION,
        ATTR_COUNT,
        REACTION,
        ELEVATION,
        DIVING,
        SIDE_STEP,
        RIGHTCURL,
        ENDURANCE,
        PASSION_INCREASE,
        SPEED_CHART,
    }
    /// <summary>
    /// Together with rank, selects which row EquipManager returns when nextRatio and maxRatio look
    /// up other ranks of the same equipment.
    /// </summary>
    public uint equipId;
    public int rank;
    public int power;
    public int reaction;
    public int accuracy;
    public int leftCurl;
    public int rightCurl;
    public int elevation;
    public int diving;
    public int endurance;
    public int initialPassion;
    public int sideStep;
    public int ballHolding;
    public int passionIncrease;
    public int speedChart;

    /// <summary>
    /// Class-wide ceilings that every ratio divides by; they stay 0 until Init runs on the first
    /// ratio call.
    /// </summary>
    public static int max_power;
    public static int max_reaction;
    public static int max_accuracy;
    public static int max_leftCurl;
    public static int max_rightCurl;
    public static int max_elevation;
    public static int max_diving ;
    public static int max_endurance;
    public static int max_initialPassion;
    public static int max_sideStep;
    public static int max_ballHolding;
    public static int max_passionIncrease;
    public static int max_speedChart;

    public static int init_power;
    public static int init_reaction;
    public static int init_accuracy;
    public static int init_leftCurl;
    public static int init_rightCurl;
    public static int init_elevation;
    public static int init_diving;
    public static int init_endurance;
    public static int init_initialPassion;
    public static int init_sideStep;
    public static int init_ballHolding;
    public static int init_passionIncrease;
    public static int init_speedChart;

    /// <summary>
    /// Cost of reaching this instance's rank; Equipment reads these from the row of the next rank
    /// to price an upgrade.
    /// </summary>
    public int coinCost;
    public int cardCost;
    /// <summary>
    /// Makes Init read the config once for all instances; it is set before the reads, so a read
    /// that throws leaves the remaining statics at 0 and Init never runs again.
    /// </summary>
    static bool inited = false;

    /// <summary>
    /// Text keys for the first five AttrName values in enum order; GetString indexes this array by
    /// the enum's integer value.
    /// </summary>
    static string[] nameIndices = { "TXT_00018", "TXT_00019", "TXT_00021", "TXT_00023", "TXT_00025" };
    private static void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        // Config keys do not all match field names: leftCurl reads Stat_Curve, initialPassion
        // reads Stat_Agility and ballHolding reads Stat_Defense.
        init_power = GameConfigurations.Instance.GetMyConfig<int>("Stat_Power");
        init_reaction = GameConfigurations.Instance.GetMyConfig<int>("Stat_Reaction");
        init_accuracy = GameConfigurations.Instance.GetMyConfig<int>("Stat_Accuracy");
        init_leftCurl = GameConfigurations.Instance.GetMyConfig<int>("Stat_Curve");
        init_rightCurl = GameConfigurations.Instance.GetMyConfig<int>("Stat_RightCurl");
        init_elevation = GameConfigurations.Instance.GetMyConfig<int>("Stat_Elevation");
        init_diving = GameConfigurations.Instance.GetMyConfig<int>("Stat_Diving");
        init_endurance = GameConfigurations.Instance.GetMyConfig<int>("Stat_Endurance");
        init_initialPassion = GameConfigurations.Instance.GetMyConfig<int>("Stat_Agility");
        init_sideStep = GameConfigurations.Instance.GetMyConfig<int>("Stat_Sidestep");
        init_ballHolding = GameConfigurations.Instance.GetMyConfig<int>("Stat_Defense");
        init_passionIncrease = GameConfigurations.Instance.GetMyConfig<int>("Stat_PassionIncrease");

        max_power = GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxPower");
        max_reaction = GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxReaction");
        max_accuracy = GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxAccuracy");
        max_leftCurl = GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxCurve");
        max_rightCurl = GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxRightCurl");
        max_elevation = GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxElevation");
        max_diving = GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxDiving");
        max_endurance = GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxEndurance");
        max_initialPassion = GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxAgility");
        max_sideStep= GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxSidestep");
        max_ballHolding= GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxDefense");
        max_passionIncrease= GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxPassionIncrease");
        max_speedChart = GameConfigurations.Instance.GetMyConfig<int>("Stat_MaxSpeedChart");
    }

    /// <summary>
    /// Only POWER through INITIAL_PASSION have a name; ATTR_COUNT or any later value falls outside
    /// the five-entry array and the lookup throws IndexOutOfRangeException.
    /// </summary>
    public static string GetString(AttrName e)
    {
        return (string)Singleton<TextManager>.Instance[nameIndices[(int)e]];
    }

    /// <summary>
    /// Returns the stat divided by its configured maximum, e.g. power 45 with max_power 90 gives
    /// 0.5; casting to float before dividing keeps integer division from truncating that to 0.
    /// </summary>
    public float currentRatio(AttrName e)
    {
        Init();
        float ratio = 0.0f;
        switch (e)
        {
            case AttrName.POWER:
                ratio = (float)power / max_power;
                break;
            case AttrName.REACTION:
                ratio = (float)reaction / max_reaction;
                break;
            case AttrName.ACCURACY:
                ratio = (float)accuracy / max_accuracy;
                break;
            case AttrName.LEFTCURL:
                ratio = (float)leftCurl / max_leftCurl;
                break;
            case AttrName.RIGHTCURL:
                ratio = (float)rightCurl / max_rightCurl;
                break;
            case AttrName.ELEVATION:
                ratio = (float)elevation / max_elevation;
                break;
            case AttrName.DIVING:
                ratio = (float)diving / max_diving;
                break;
            case AttrName.ENDURANCE:
                ratio = (float)endurance / max_endurance;
                break;
            case AttrName.INITIAL_PASSION:
                ratio = (float)initialPassion / max_initialPassion;
                break;
            case AttrName.PASSION_INCREASE:
                ratio = (float)passionIncrease / max_passionIncrease;
                break;
            case AttrName.BALL_HOLDING:
                ratio = (float)ballHolding / max_ballHolding;
                break;
            case AttrName.SPEED_CHART:
                ratio = (float)speedChart / max_speedChart;
                break;
            case AttrName.SIDE_STEP:
                ratio = (float)sideStep / max_sideStep;
                break;
            // ATTR_COUNT and any value outside the enum land here and yield 0.
            default:
                break;
        }
        return ratio;
    }

    /// <summary>
    /// Same division as currentRatio, but on the stats of the row for rank + 1 of this equipId, so
    /// a display can show where the next upgrade would put each bar.
    /// </summary>
    public float nextRatio(AttrName e)
    {
        Init();
        float ratio = 0.0f;
        // The fetched row is used directly, so EquipManager must have a row for rank + 1 of this
        // equipment.
        EquipUpAttr attr = EquipManager.Instance.GetEquipAttribute(equipId, rank + 1);

        switch (e)
        {
            case AttrName.POWER:
                ratio = (float)attr.power / max_power;
                break;
            case AttrName.REACTION:
                ratio = (float)attr.reaction / max_reaction;
                break;
            case AttrName.ACCURACY:
                ratio = (float)attr.accuracy / max_accuracy;
                break;
            case AttrName.LEFTCURL:
                ratio = (float)attr.leftCurl / max_leftCurl;
                break;
            case AttrName.RIGHTCURL:
                ratio = (float)attr.rightCurl / max_rightCurl;
                break;
            case AttrName.ELEVATION:
                ratio = (float)attr.elevation / max_elevation;
                break;
            case AttrName.DIVING:
                ratio = (float)attr.diving / max_diving;
                break;
            case AttrName.ENDURANCE:
                ratio = (float)attr.endurance / max_endurance;
                break;
            case AttrName.INITIAL_PASSION:
                ratio = (float)attr.initialPassion / max_initialPassion;
                break;
            case AttrName.PASSION_INCREASE:
                ratio = (float)attr.passionIncrease / max_passionIncrease;
                break;
            case AttrName.BALL_HOLDING:
                ratio = (float)attr.ballHolding / max_ballHolding;
                break;
            case AttrName.SPEED_CHART:
                ratio = (float)attr.speedChart / max_speedChart;
                break;
            case AttrName.SIDE_STEP:
                ratio = (float)attr.sideStep / max_sideStep;
                break;
            default:
                break;
        }
        return ratio;
    }

    /// <summary>
    /// Same division again, against the row GetMaxLvAttribute returns for this equipId, giving the
    /// bar length at full upgrade.
    /// </summary>
    public float maxRatio(AttrName e)
    {
        Init();
        float ratio = 0.0f;
        EquipUpAttr attr = EquipManager.Instance.GetMaxLvAttribute(equipId);


        switch (e)
        {
            case AttrName.POWER:
                ratio = (float)attr.power / max_power;
                break;
            case AttrName.REACTION:
                ratio = (float)attr.reaction / max_reaction;
                break;
            case AttrName.ACCURACY:
                ratio = (float)attr.accuracy / max_accuracy;
                break;
            case AttrName.LEFTCURL:
                ratio = (float)attr.leftCurl / max_leftCurl;
                break;
            case AttrName.RIGHTCURL:
                ratio = (float)attr.rightCurl / max_rightCurl;
                break;
            case AttrName.ELEVATION:
                ratio = (float)attr.elevation / max_elevation;
                break;
            case AttrName.DIVING:
                ratio = (float)attr.diving / max_diving;
                break;
            case AttrName.ENDURANCE:
                ratio = (float)attr.endurance / max_endurance;
                break;
            case AttrName.INITIAL_PASSION:
                ratio = (float)attr.initialPassion / max_initialPassion;
                break;
            case AttrName.PASSION_INCREASE:
                ratio = (float)attr.passionIncrease / max_passionIncrease;
                break;
            case AttrName.BALL_HOLDING:
                ratio = (float)attr.ballHolding / max_ballHolding;
                break;
            case AttrName.SPEED_CHART:
                ratio = (float)attr.speedChart / max_speedChart;
                break;
            case AttrName.SIDE_STEP:
                ratio = (float)attr.sideStep / max_sideStep;
                break;
            default:
                break;
        }
        return ratio;
    }

    /// <summary>
    /// Raw value of one stat, or 0 for ATTR_COUNT and unknown values; GetTotalValue builds its sum
    /// from this.
    /// </summary>
    public int currentAttr(AttrName e)
    {
        switch (e)
        {
            case AttrName.POWER:
                return power;
            case AttrName.REACTION:
                return reaction;
            case AttrName.ACCURACY:
                return accuracy;
            case AttrName.LEFTCURL:
                return leftCurl;
            case AttrName.RIGHTCURL:
                return rightCurl;
            case AttrName.ELEVATION:
                return elevation;
            case AttrName.DIVING:
                return diving;
            case AttrName.ENDURANCE:
                return endurance;
            case AttrName.INITIAL_PASSION:
                return initialPassion;
            case AttrName.PASSION_INCREASE:
                return passionIncrease;
            case AttrName.BALL_HOLDING:
                return ballHolding;
            case AttrName.SPEED_CHART:
                return speedChart;
            case AttrName.SIDE_STEP:
                return sideStep;
            default:
                return 0;
        }
    }
    /// <summary>
    /// True when the other instance is higher in at least one of eleven stats; passionIncrease and
    /// speedChart are not compared, and lower values in other stats do not cancel a gain.
    /// </summary>
    public bool AttrUp(EquipUpAttr attr)
    {
        // Each int difference is promoted to float, so > 0.01f means a rise of at least 1: new
        // diving 12 against old 11 gives 1 and returns true, while equal values give 0 and do not
        // count.
        if (attr.diving - diving > 0.01f ||
            attr.elevation - elevation > 0.01f ||
            attr.leftCurl - leftCurl > 0.01f ||
            attr.accuracy - accuracy > 0.01f ||
            attr.ballHolding - ballHolding > 0.01f ||
            attr.initialPassion - initialPassion > 0.01f ||
            attr.sideStep - sideStep > 0.01f ||
            attr.endurance - endurance > 0.01f ||
            attr.rightCurl - rightCurl > 0.01f ||
            attr.power - power > 0.01f ||
            attr.reaction - reaction > 0.01f)
            return true;
        return false;
    }

    /// <summary>
    /// This static does not call Init, so it returns 0 for every stat until some instance has
    /// computed a ratio.
    /// </summary>
    public static int maxAttr(AttrName e)
    {
        switch (e)
        {
            case AttrName.POWER:
                return max_power;
            case AttrName.REACTION:
                return max_reaction;
            case AttrName.ACCURACY:
                return max_accuracy;
            case AttrName.LEFTCURL:
                return max_leftCurl;
            case AttrName.RIGHTCURL:
                return max_rightCurl;
            case AttrName.ELEVATION:
                return max_elevation;
            case AttrName.DIVING:
                return max_diving;
            case AttrName.ENDURANCE:
                return max_endurance;
            case AttrName.INITIAL_PASSION:
                return max_initialPassion;
            case AttrName.PASSION_INCREASE:
                return max_passionIncrease;
            case AttrName.BALL_HOLDING:
                return max_ballHolding;
            case AttrName.SPEED_CHART:
                return max_speedChart;
            case AttrName.SIDE_STEP:
                return max_sideStep;
            default:
                return 0;
        }
    }
            
    /// <summary>
    /// Adds another instance's thirteen stats into this one field by field; equipId, rank and the
    /// costs stay unchanged, so a zeroed instance can serve as a running total.
    /// </summary>
    public void Add(EquipUpAttr e)
    {
        power += e.power;
        reaction += e.reaction;
        accuracy += e.accuracy;
        leftCurl += e.leftCurl;
        rightCurl += e.rightCurl;
        elevation += e.elevation;
        diving += e.diving;
        endurance += e.endurance;
        initialPassion += e.initialPassion;
        sideStep += e.sideStep;
        ballHolding += e.ballHolding;
        speedChart += e.speedChart;
        passionIncrease += e.passionIncrease;
    }

    /// <summary>
    /// Adds one flat amount to all thirteen stats, e.g. Add(2) on power 10 and diving 0 gives 12
    /// and 2.
    /// </summary>
    public void Add(int attr)
    {
        power += attr;
        reaction += attr;
        accuracy += attr;
        leftCurl += attr;
        rightCurl += attr;
        elevation += attr;
        diving += attr;
        endurance += attr;
        initialPassion += attr;
        sideStep += attr;
        ballHolding += attr;
        speedChart += attr;
        passionIncrease += attr;
    }

    /// <summary>
    /// Sums only enum values 0 to 4 (power, accuracy, leftCurl, ballHolding, initialPassion) via
    /// currentAttr, since the loop stops at ATTR_COUNT.
    /// </summary>
    public int GetTotalValue()
    {
        int total = 0;
        for (int i = 0; i < (int)AttrName.ATTR_COUNT; ++i)
        {
            total += currentAttr((AttrName)i);
        }
        return total;
    }

    /// <summary>
    /// Averages the same five stats as GetTotalValue: values 10, 20, 30, 40 and 50 sum to 150, and
    /// 150 divided by ATTR_COUNT (5) gives 30.
    /// </summary>
    public float GetAverageValue()
    {
        var total = power + accuracy + leftCurl + ballHolding + initialPassion;
        // Casting the divisor makes this float division, so a sum of 151 gives 30.2 rather than
        // 30.
        return total / (float)AttrName.ATTR_COUNT;
    }

    /// <summary>
    /// Returns 5, the value of ATTR_COUNT, by counting the loop's iterations.
    /// </summary>
    public int GetAttrCount()
    {
        int total = 0;
        for (int i = 0; i < (int)AttrName.ATTR_COUNT; ++i)
        {
            total++;
        }
        return total;
    }

    /// <summary>
    /// Clears the thirteen stats only; equipId, rank, coinCost and cardCost keep their values.
    /// </summary>
    internal void SetZero()
    {
        power = 0;
        reaction = 0;
        accuracy = 0;
        leftCurl = 0;
        rightCurl = 0;
        elevation = 0;
        diving = 0;
        endurance = 0;
        initialPassion = 0;
        sideStep = 0;
        ballHolding = 0;
        passionIncrease = 0;
        speedChart = 0;
    }
}
