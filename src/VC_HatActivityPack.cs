/*
 * Shows the starter pack from StoreManager.StartPackData as a purchase panel with no countdown.
 * Open finds the widgets, binds the buy button to PayManager's purchase call with that pack's SKU,
 * sets the localized price and fills the struck-through reference price. The reference price
 * scales the localized pack price by the first gift's price over PackPrice, rounds it up to cents
 * and puts one currency character in front.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Pk2Proto;


/// <summary>
/// 超级大咖
/// </summary>
public class VC_HatActivityPack : MonoBehaviour
{
    Text titleText;
    Text priceText;
    Text falsePriceText;
    Text saleText;
    Button buyBtn;
    long remainTime;
    Action<long> timeAction;


    void Init()
    {
        titleText = transform.FindChildRecursive("TitelText").GetComponent<Text>();
        buyBtn = transform.FindChildRecursive("BuyButton").GetComponent<Button>();
        priceText = buyBtn.transform.FindChildRecursive("Text").GetComponent<Text>();
        falsePriceText = transform.FindChildRecursive("FalsePrice").GetComponent<Text>();
        saleText = transform.FindChildRecursive("SaleText").GetComponent<Text>();
        titleText.text = TextManager.Instance["TXT_01028"];
        saleText.text = TextManager.Instance["TXT_00547"];
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void Open()
    {
        Init();
        // Removing old listeners first keeps repeated Open calls from firing several purchase
        // requests per click.
        buyBtn.onClick.RemoveAllListeners();
        buyBtn.onClick.AddListener(() =>
        {
            PayManager.Instance.UnityToAndroid(PayManager.Instance.GetPackageSku(StoreManager.Instance.StartPackData.NewPack.Packid));
        });
        // Without a localized price, the button label is left unchanged; GetCurrentPriceFormat
        // then returns an empty string, which StrikeThrough turns into a lone stroke mark.
        if (PayManager.Instance.GiftPackPriceInfo.ContainsKey(StoreManager.Instance.StartPackData.NewPack.Packid))
        {
            priceText.text = PayManager.Instance.GiftPackPriceInfo[StoreManager.Instance.StartPackData.NewPack.Packid];
        }
        float price = 0.0f;
        foreach (Pk2Proto.GiftItem gift in StoreManager.Instance.StartPackData.NewPack.Gifts)
        {
            price += gift.Price;
        }
        falsePriceText.text = StrikeThrough(GetCurrentPriceFormat(StoreManager.Instance.StartPackData.NewPack, StoreManager.Instance.StartPackData.NewPack.Gifts[0].Price));
    }
    /// <summary>
    /// 字符串中间加删除线
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public string StrikeThrough(string s)
    {
        // A combining long stroke overlay (U+0336) before the first character and after each one
        // draws the string struck through.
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
        // Empty while the pack has no localized price, as Open also checks ContainsKey.
        if (!PayManager.Instance.GiftPackPriceInfo.ContainsKey(activityStore.Packid)) return string.Empty;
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
        // Takes the symbol before the first digit, or the last character when the number comes first.
        int end = number;
        // Digits, '.' and ',' all count as part of the number, so for "4,99 €" end stops at the
        // space, index 4.
        while (end < priceArray.Length && (char.IsNumber(priceArray[end]) || priceArray[end] == '.' || priceArray[end] == ','))
        {
            end++;
        }
        // For "4,99 €" text follows the number, so the symbol is '€'; for "9.99" nothing follows,
        // so a space is used.
        char signal = number > 0 ? priceArray[number - 1] : (end < priceArray.Length ? priceArray[priceArray.Length - 1] : ' ');
        // float.Parse here uses the current culture, so whether ',' or '.' is read as the decimal
        // point depends on the device setting.
        float real = float.Parse(price.Substring(number, end - number));

        float totalPirce = 0;
        foreach (var item in activityStore.Gifts)
        {
            totalPirce += item.Price;
        }
        totalPirce = activityStore.Gifts[0].Price;


        // Rounds up to whole cents: real 10, PackPrice 10 and itemprice 2.345 give 2.345, then
        // 234.5, then 235, then 2.35.
        string thoer = (Math.Ceiling(real / activityStore.PackPrice * itemprice * 100) / 100).ToString();
        thoer = signal.ToString() + thoer;
        return thoer;
    }
}
