/// <summary>
/// Lazily created singleton that formats an int as a short display string. `GetValueByK`
/// abbreviates thousands as K and millions as M, with one decimal unless the value divides evenly.
/// `GetValue` abbreviates only millions.
/// </summary>
public class GetValueHelper
{
    private static GetValueHelper instance;
    /// <summary>
    /// 单例
    /// </summary>
    public static GetValueHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GetValueHelper();
            }
            return instance;
        }
    }

    public string GetValueByK(int value)
    {
        string str;
        if (value >= 1000)
        {
            if (value >= 1000000)
            {
                if (value % 1000000 == 0)
                {
                    // The float quotient is round-tripped through its string into decimal before
                    // formatting. Exact millions show no decimal (3000000 gives "3M"); others show
                    // one place (1234567 gives "1.2M").
                    str = System.Convert.ToDecimal((value / 1000000f).ToString()).ToString("0") + "M";
                }
                else
                {
                    str = System.Convert.ToDecimal((value / 1000000f).ToString()).ToString("0.0") + "M";
                }
            }
            else
            {
                if (value % 1000 == 0)
                {
                    str = System.Convert.ToDecimal((value / 1000f).ToString()).ToString("0") + "K";
                }
                else
                {
                    // For example, 1500 gives "1.5K" and 2000 gives "2K". Values below 1000,
                    // including all negative values, are printed unchanged.
                    str = System.Convert.ToDecimal((value / 1000f).ToString()).ToString("0.0") + "K";
                }
            }

        }
        else
        {
            str = value.ToString();
        }
        return str;
    }

    public string GetValue(int value)
    {
        string str;
        if (value >= 1000000)
        {
            if (value % 1000000 == 0)
            {
                str = System.Convert.ToDecimal((value / 1000000f).ToString()).ToString("0") + "M";
            }
            else
            {
                str = System.Convert.ToDecimal((value / 1000000f).ToString()).ToString("0.0") + "M";
            }
        }
        else
        {
            // Values under one million are not abbreviated here; for example, 500000 gives
            // "500000".
            str = value.ToString();
        }
        return str;
    }
}
