/*
 * Shows the second daily pack from StoreManager as a purchase panel. Open binds the buy button,
 * then either enables it or starts a countdown to the pack's end time, and fills the price labels.
 * Update runs the countdown through timeAction once per second until it reaches zero. The
 * struck-through price scales the store's localized price by the first gift's price over PackPrice
 * and keeps only the currency character just before the digits. GetCurrentPriceFormat reads the
 * price dictionary without checking for the key, so Open calls it only after confirming the entry
 * exists.
 */
using UnityEngine;
using System;
using System.Globalization;
using UnityEngine.UI;
using Pk2Proto;


/// <summary>
/// 基金
/// </summary>
public class VC_FundsActivityPack : MonoBehaviour
{
    Text titleText;
    Text contenText;
    Text priceText;
    Text falsePriceText;
    Text saleText;
    Button buyBtn;
    long remainTime;
    /// <summary>
    /// Starting at 1 makes the first countdown tick fire on the frame after Open.
    /// </summary>
    float timeTeb = 1;
    Action<long> timeAction;


    void Init()
    {
        titleText = transform.FindChildRecursive("TitelText").GetComponent<Text>();
        contenText = transform.FindChildRecursive("ContentText").GetComponent<Text>();
        buyBtn = transform.FindChildRecursive("BuyButton").GetComponent<Button>();
        priceText = buyBtn.transform.FindChildRecursive("Text").GetComponent<Text>();
        falsePriceText = transform.FindChildRecursive("FalsePrice").GetComponent<Text>();
        saleText = transform.FindChildRecursive("SaleText").GetComponent<Text>();
        titleText.text = TextManager.Instance["TXT_01030"];
        saleText.text = TextManager.Instance["TXT_01035"];
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void Open()
    {
        Init();
        // Clearing first keeps repeated Open calls from adding several purchase listeners to the
        // button.
        buyBtn.onClick.RemoveAllListeners();
        buyBtn.onClick.AddListener(() =>
        {
            // This panel always uses index 1, so the daily pack list must hold at least two
            // entries.
            PayManager.Instance.UnityToAndroid(PayManager.Instance.GetPackageSku(StoreManager.Instance.DailyPack.DailyPack[1].Packid));
        });
        if (StoreManager.Instance.DailyPack.DailyPack[1].BoughtCount == 0)
        {
            buyBtn.interactable = true;
            contenText.text = TextManager.Instance["TXT_01034"];
        }
        else
        {
            buyBtn.interactable = false;
            // In seconds, since Update lowers it by one for each elapsed second.
            remainTime = StoreManager.Instance.DailyPack.DailyPack[1].EndTime - TimeHelper.utcNow;
            timeAction = ShowTime;
        }
        if (PayManager.Instance.GiftPackPriceInfo.ContainsKey(StoreManager.Instance.DailyPack.DailyPack[1].Packid))
        {
            priceText.text = PayManager.Instance.GiftPackPriceInfo[StoreManager.Instance.DailyPack.DailyPack[1].Packid];
        }
        float price = 0.0f;
        foreach (Pk2Proto.GiftItem gift in StoreManager.Instance.DailyPack.DailyPack[1].Gifts)
        {
            price += gift.Price;
        }
        // GetCurrentPriceFormat indexes GiftPackPriceInfo directly and would throw
        // KeyNotFoundException for a pack with no localized price; in that case the struck price
        // label keeps its previous text.
        if (PayManager.Instance.GiftPackPriceInfo.ContainsKey(StoreManager.Instance.DailyPack.DailyPack[1].Packid))
            falsePriceText.text = StrikeThrough(GetCurrentPriceFormat(StoreManager.Instance.DailyPack.DailyPack[1], StoreManager.Instance.DailyPack.DailyPack[1].Gifts[0].Price));
    }
    void ShowTime(long time)
    {
        string strTime;
        if (time >= 24 * 60 * 60)
        {
            strTime = TimeHelper.getDayHourMinuteSecondStr(time);
        }
        else
        {
            strTime = TimeHelper.getDayHourMinuteStr(time);
        }
        contenText.text = string.Format(TextManager.Instance["TXT_01032"], strTime);
        // Also writes the remaining time to the Unity console at error level on every tick.
        Debug.LogError("资金礼包剩余刷新时间：  " + strTime);

    }
    void Update()
    {
        if (timeAction != null)
        {
            timeTeb += Time.deltaTime;
            if (timeTeb >= 1)
            {
                timeAction(remainTime);
                remainTime--;
                // Keeps the fractional remainder, so long frames do not make the countdown drift.
                timeTeb--;
                if (remainTime <= 0)
                {
                    // With ShowTime removed, timeAction becomes null and Update stops ticking.
                    timeAction -= ShowTime;
                    contenText.text = TextManager.Instance["TXT_01034"];
                }
            }
        }
    }
    /// <summary>
    /// 字符串中间加删除线
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public string StrikeThrough(string s)
    {
        // Puts a combining long stroke overlay (U+0336) before the first character and after each
        // one, so the whole string renders struck through.
        string strikethrough = string.Empty + '\u0336';
        foreach (char c in s)
        {
            strikethrough = strikethrough + c + '\u0336';
        }
        return strikethrough;
    }



    /// <summary>
    /// 获取当前价格
    /// </summary>
    /// <param name="itemprice"></param>
    /// <returns></returns>
    string GetCurrentPriceFormat(NewGiftBag activityStore, float itemprice)
    {
        string price = string.Empty;
        price = PayManager.Instance.GiftPackPriceInfo[activityStore.Packid];

        char[] priceArray = price.ToCharArray();
        int number = 0;
        for (int i = 0; i < priceArray.Length; i++)
        {
            if (char.IsNumber(priceArray[i]))
            {
                number = i;
                break;
            }
        }
        // The symbol is taken as the character just before the first digit; a price with no
        // leading symbol gets no symbol.
        string signal = number > 0 ? priceArray[number - 1].ToString() : string.Empty;
        // Everything from the first digit onward is passed on, and ParseStorePrice stops at the
        // first other character. So "4,99 €" parses as 4.99, and the " €" does not reach the
        // result.
        float real = ParseStorePrice(price.Substring(number));

        float totalPirce = 0;
        foreach (var item in activityStore.Gifts)
        {
            totalPirce += item.Price;
        }
        totalPirce = activityStore.Gifts[0].Price;


        // Rounds up to whole cents after scaling by itemprice/PackPrice: real 3, PackPrice 3 and
        // itemprice 7.5 give 7.5, then 750, then "7.5" with no trailing zero.
        string thoer = (Math.Ceiling(real / activityStore.PackPrice * itemprice * 100) / 100).ToString();
        thoer = signal.ToString() + thoer;
        return thoer;
    }

    /// <summary>
    /// Reads the leading run of digits, '.' and ',' and trims trailing separators. If fewer than
    /// three digits follow the last separator, that separator is the decimal point; otherwise every
    /// separator counts as grouping. So "1.234,5" gives 1234.5, "1,299" gives 1299 and "12." gives
    /// 12.
    /// </summary>
    private static float ParseStorePrice(string s)
    {
        int end = 0;
        while (end < s.Length && (char.IsDigit(s[end]) || s[end] == '.' || s[end] == ','))
            end++;
        string num = s.Substring(0, end).TrimEnd('.', ',');
        int sep = num.LastIndexOfAny(new[] { '.', ',' });
        if (sep >= 0 && num.Length - sep - 1 < 3)
            num = num.Substring(0, sep).Replace(",", "").Replace(".", "") + "." + num.Substring(sep + 1);
        else
            num = num.Replace(",", "").Replace(".", "");
        float value;
        // TryParse leaves value at 0 on failure, for example for the empty run left by a price
        // with no leading digits, so no exception escapes and the scaled price becomes 0.
        float.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        return value;
    }
}
