/*
 * Fills in a champion gift-pack panel and starts a purchase when its buy button is pressed. Open
 * finds the child texts and button, wires the buy button to the pack's store SKU, and shows the
 * localized store price for the pack when PayManager has one. It also shows a struck-through
 * comparison price: the store amount is parsed out of the price string, scaled by the first gift's
 * price relative to the pack price, rounded up to cents, and put back between the original
 * currency symbol and trailing text.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using System;
using System.Globalization;
public class VC_ChampionActivityPack : MonoBehaviour
{
    Text titleText;
    Text contenText;
    Text priceText;
    Text falsePriceText;
    Text saleText;
    Button buyBtn;
    long remainTime;
    Action<long> timeAction;


    Pk2Proto.NewGiftBag bagItem;
    void Init()
    {
        titleText = transform.FindChildRecursive("TitelText").GetComponent<Text>();
        contenText = transform.FindChildRecursive("ContentText").GetComponent<Text>();
        buyBtn = transform.FindChildRecursive("BuyButton").GetComponent<Button>();
        priceText = buyBtn.transform.FindChildRecursive("Text").GetComponent<Text>();
        falsePriceText = transform.FindChildRecursive("FalsePrice").GetComponent<Text>();
        saleText = transform.FindChildRecursive("SaleText").GetComponent<Text>();

        titleText.text = Singleton<TextManager>.Instance["TXT_01031"];
        saleText.text = Singleton<TextManager>.Instance["TXT_01035"];
    }


    public void Open(Pk2Proto.NewGiftBag onshowBag)
    {
        Init();
        bagItem = onshowBag;
        // Removing listeners before adding one keeps repeated Open calls from starting several
        // purchases per press.
        buyBtn.onClick.RemoveAllListeners();
        buyBtn.onClick.AddListener(() =>
        {
          PayManager.Instance.UnityToAndroid(PayManager.Instance.GetPackageSku(bagItem.Packid));
        });
        contenText.text = Singleton<TextManager>.Instance["TXT_01033"];
        if (PayManager.Instance.GiftPackPriceInfo.ContainsKey(onshowBag.Packid))
        {
            priceText.text = PayManager.Instance.GiftPackPriceInfo[onshowBag.Packid];
        }
        float price = 0f;// 道具总价
        foreach (var item in onshowBag.Gifts)
        {
            price += item.Price;
        } 
        if (PayManager.Instance.GiftPackPriceInfo.ContainsKey(onshowBag.Packid))
        {
            // The comparison price is built only when a store price string exists, since
            // GetCurrentPriceFormat indexes GiftPackPriceInfo without a check. It uses the first
            // gift's price, so the pack needs at least one gift.
            falsePriceText.text = StrikeThrough(GetCurrentPriceFormat(onshowBag, onshowBag.Gifts[0].Price));
        }
    }

    void ShowTime(long time)
    {
        string str;
        // 86400 seconds is one day. Durations of a day or more use the string with seconds;
        // shorter ones use the day-hour-minute string.
        if (time >= 24 * 60 * 60)
        {
            str = TimeHelper.getDayHourMinuteSecondStr(time);
        }
        else 
        {
            str = TimeHelper.getDayHourMinuteStr(time);
         }
        contenText.text = string.Format(Singleton<TextManager>.Instance["TXT_01032"], str);
    }

    public string StrikeThrough(string s)
    {
        string strikethrough = string.Empty + '\u0336';
        foreach (char c in s)
        {
            strikethrough = strikethrough + c + '\u0336';
        }
        return strikethrough;
    }

    /// <summary>
    /// 获取折扣价
    /// </summary>
    string GetCurrentPriceFormat(Pk2Proto.NewGiftBag activityStore, float itemprice)
    {
        string price = string.Empty;
        price = PayManager.Instance.GiftPackPriceInfo[activityStore.Packid];
        char[] chars = price.ToCharArray();
        // Stays -1 when the price string has no digit, and then the string is returned unchanged.
        int priceFirstIndex = -1;
        for (int i = 0; i < chars.Length; i++)
        {
            var isNumber = char.IsNumber(chars[i]);
            if (isNumber)
            {
                priceFirstIndex = i;
                break;
            }
        }
        if (priceFirstIndex < 0)
        {
            return price;
        }
        int priceEndIndex = priceFirstIndex;
        // The amount runs over digits, dots and commas. For "US$2.50 " the first digit is at index
        // 3, the scan stops at index 7, the symbol is "$", and "US" is dropped because only one
        // character before the digit is kept.
        while (priceEndIndex < chars.Length && (char.IsNumber(chars[priceEndIndex]) || chars[priceEndIndex] == '.' || chars[priceEndIndex] == ','))
        {
            priceEndIndex++;
        }
        // The currency symbol is the single character before the first digit, if any; text after
        // the amount is kept after the result.
        var symbol = priceFirstIndex > 0 ? chars[priceFirstIndex - 1].ToString() : string.Empty;
        var storePrice = ParseStoreAmount(price.Substring(priceFirstIndex, priceEndIndex - priceFirstIndex));
        //total price
        float totalPrice = 0;
        foreach (var item in activityStore.Gifts)
        {
            totalPrice += item.Price;
        }
        totalPrice = activityStore.Gifts[0].Price;
        // The store amount is scaled by the item price over the pack price, then rounded up to two
        // decimals. With store 2.50, PackPrice 5 and itemprice 8, that gives 0.5 × 8 × 100 = 400,
        // which yields 4 and the string "$4".
        var roundedPrice = Math.Ceiling(storePrice / activityStore.PackPrice * itemprice * 100) / 100;
        var formattedPrice = roundedPrice.ToString();
        formattedPrice = symbol + formattedPrice + price.Substring(priceEndIndex);
        return formattedPrice;
    }

    float ParseStoreAmount(string amount)
    {
        int sep = amount.LastIndexOfAny(new[] { '.', ',' });
        // The last separator is read as a decimal point unless exactly three digits follow it, in
        // which case it counts as grouping. "1.234,56" gives 1234.56, "1,234" gives 1234, and
        // "12.500" gives 12500.
        if (sep >= 0 && amount.Length - sep - 1 != 3)
        {
            return float.Parse(amount.Substring(0, sep).Replace(".", "").Replace(",", "") + "." + amount.Substring(sep + 1), CultureInfo.InvariantCulture);
        }
        return float.Parse(amount.Replace(".", "").Replace(",", ""), CultureInfo.InvariantCulture);
    }
}
