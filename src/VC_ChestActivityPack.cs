/*
 * Shows the first daily pack from StoreManager as a purchase panel. Open fills the child widgets
 * and binds the buy button to PayManager's purchase call. It then either enables buying or, once
 * the pack has been bought, hands ShowTime to the timeAction delegate, which Update calls once per
 * second until the pack's end time passes. The struck-through reference price scales the store's
 * localized pack price by the first gift's price over PackPrice. It keeps the store's currency
 * text around the number and overlays a stroke on every character. Open must run before Update has
 * anything to tick.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Pk2Proto;


/// <summary>
/// 聚合
/// </summary>
public class VC_ChestActivityPack : MonoBehaviour
{
    Text titleText;
    Text contenText;
    Text priceText;
    Text falsePriceText;
    Text saleText;
    Button buyBtn;
    long remainTime;
    /// <summary>
    /// Seconds gathered since the last tick; starting at 1 makes the first countdown tick fire on
    /// the first frame after Open.
    /// </summary>
    float timeTeb = 1;
    Action<long> timeAction;


    void Init()
    {
        titleText = transform.FindChildRecursive("TitelText").GetComponent<Text>();
        contenText = transform.FindChildRecursive("ContentText").GetComponent<Text>();
        buyBtn = transform.FindChildRecursive("BuyButton").GetComponent<Button>();
        // The price label is searched only under the buy button, so a child named Text elsewhere
        // in the panel is not picked up.
        priceText = buyBtn.transform.FindChildRecursive("Text").GetComponent<Text>();
        falsePriceText = transform.FindChildRecursive("FalsePrice").GetComponent<Text>();
        saleText = transform.FindChildRecursive("SaleText").GetComponent<Text>();
        titleText.text = TextManager.Instance["TXT_00146"] + " + " + TextManager.Instance["TXT_00150"] + " + " + TextManager.Instance["TXT_00147"];
        saleText.text = TextManager.Instance["TXT_01035"];
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void Open()
    {
        Init();
        // Clearing first keeps repeated Open calls from stacking several purchase listeners on the
        // same button.
        buyBtn.onClick.RemoveAllListeners();
        buyBtn.onClick.AddListener(() =>
        {
            // The pack id is read when the button is clicked, so the click follows whatever
            // DailyPack holds at that moment.
            PayManager.Instance.UnityToAndroid(PayManager.Instance.GetPackageSku(StoreManager.Instance.DailyPack.DailyPack[0].Packid));
        });
        if (StoreManager.Instance.DailyPack.DailyPack[0].BoughtCount == 0)
        {
            buyBtn.interactable = true;
            contenText.text = TextManager.Instance["TXT_01034"];
        }
        else
        {
            buyBtn.interactable = false;
            // Counted in seconds: Update lowers it by one per elapsed second, and ShowTime
            // compares it with 86400.
            remainTime = StoreManager.Instance.DailyPack.DailyPack[0].EndTime - TimeHelper.utcNow;
            timeAction = ShowTime;
        }
        // Without a localized price entry, the button keeps whatever text it already had.
        if (PayManager.Instance.GiftPackPriceInfo.ContainsKey(StoreManager.Instance.DailyPack.DailyPack[0].Packid))
        {
            priceText.text = PayManager.Instance.GiftPackPriceInfo[StoreManager.Instance.DailyPack.DailyPack[0].Packid];
        }
        float price = 0.0f;
        foreach (Pk2Proto.GiftItem gift in StoreManager.Instance.DailyPack.DailyPack[0].Gifts)
        {
            price += gift.Price;
        }
        // The first gift's price is the amount to scale, so the pack needs at least one gift.
        falsePriceText.text = StrikeThrough(GetCurrentPriceFormat(StoreManager.Instance.DailyPack.DailyPack[0], StoreManager.Instance.DailyPack.DailyPack[0].Gifts[0].Price));

    }
    void ShowTime(long time)
    {
        string strTime;
        // 24 * 60 * 60 = 86400 seconds, one day; from one day upward the formatter that includes
        // seconds is used.
        if (time>= 24 * 60 * 60)
        {
            strTime = TimeHelper.getDayHourMinuteSecondStr(time);
        }
        else
        {
            strTime = TimeHelper.getDayHourMinuteStr(time);
        }
        contenText.text = string.Format(TextManager.Instance["TXT_01032"], strTime);
    }
    void Update()
    {
        if (timeAction != null)
        {
            timeTeb += Time.deltaTime;
            // Subtracting 1 instead of resetting keeps the fraction, so a 1.3 s frame leaves 0.3
            // toward the next tick and the countdown does not drift.
            if (timeTeb >= 1)
            {
                timeAction(remainTime);
                remainTime--;
                timeTeb--;
                if (remainTime <= 0)
                {
                    // Removing the only handler leaves timeAction null, which stops the ticking at
                    // the top of Update.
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
        // U+0336 is a combining long stroke overlay; one goes before the first character and one
        // after each, so every character is drawn struck through, and an empty string yields the
        // mark alone.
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
        // Returns an empty string while Packid has no localized price yet, as Open also checks
        // ContainsKey for the button text.
        if (!PayManager.Instance.GiftPackPriceInfo.ContainsKey(activityStore.Packid)) return string.Empty;
        price = PayManager.Instance.GiftPackPriceInfo[activityStore.Packid];
        
        char[] priceArray = price.ToCharArray();
        int number = 0;
        // number stays 0 when the price starts with a digit or has no digit at all.
        for (int i = 0; i < priceArray.Length; i++)
        {
            if (char.IsNumber(priceArray[i]))
            {
                number = i;
                break;
            }
        }
        int end = priceArray.Length;
        while (end > number && !char.IsNumber(priceArray[end - 1])) end--;
        // Takes the currency symbol right before the first digit, as in "$4.99", and keeps any
        // text after the last digit, as in "4,99 €".
        string signal = number > 0 ? priceArray[number - 1].ToString() : string.Empty;
        float real = ParsePriceNumber(price.Substring(number, end - number));

        float totalPirce = 0;
        foreach (var item in activityStore.Gifts)
        {
            totalPirce += item.Price;
        }
        totalPirce = activityStore.Gifts[0].Price;
        // Scales by itemprice/PackPrice and rounds up to cents: "$2.00" with PackPrice 2 and
        // itemprice 5 gives 5, then 500, then "$5"; 1.234 would become 123.4, then 124, then 1.24.
        string thoer = (Math.Ceiling(real / activityStore.PackPrice * itemprice * 100) / 100).ToString();
        thoer = signal + thoer + price.Substring(end);
        return thoer;
    }

    /// <summary>
    /// If exactly three characters follow the last '.' or ',', it is a thousands separator and
    /// there is no fraction; otherwise it splits whole from fraction. So "1,299" gives 1299, "4,99"
    /// gives 4.99 and "1.234,50" gives 1234.50.
    /// </summary>
    private static float ParsePriceNumber(string s)
    {
        int sep = s.LastIndexOfAny(new[] { '.', ',' });
        bool hasFraction = sep >= 0 && s.Length - sep - 1 != 3;
        string whole = new string(Array.FindAll((hasFraction ? s.Substring(0, sep) : s).ToCharArray(), char.IsDigit));
        string fraction = hasFraction ? new string(Array.FindAll(s.Substring(sep + 1).ToCharArray(), char.IsDigit)) : "0";
        // The digits are rejoined around '.' and parsed with the invariant culture, so the device
        // locale does not change the value.
        return float.Parse(whole + "." + fraction, System.Globalization.CultureInfo.InvariantCulture);
    }
}
