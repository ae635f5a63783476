/*
 * Derives a per-item price from a gift pack's store price string. The price for the whole pack is
 * scaled by itemprice divided by PackPrice, and the currency symbol is copied back onto the
 * result.
 */
using Pk2Proto;
using System;

public class IAPPriceTool
{
    private static string GetCurrentPriceFormat(Pk2Proto.NewGiftBag activityStore, float itemprice)
    {
        string ret = string.Empty;
        ret = PayManager.Instance.GiftPackPriceInfo[activityStore.Packid];
        // The currency symbol is taken as the character just before the first digit. The string
        // must have at least one non-digit before that digit: if it starts with a digit, or holds
        // no digit at all, idx stays 0 and str[-1] throws.
        char[] str = ret.ToCharArray();
        int idx = 0;
        for (int i = 0; i < str.Length; i++)
        {
            bool result = Char.IsNumber(str[i]);
            if (result)
            {
                idx = i;
                break;
            }
        }
        char currentType = str[idx - 1];

        // Everything from the first digit onward is parsed with float.Parse under the current
        // culture, so a trailing suffix or thousands separators that the culture does not accept
        // make it throw.
        float currentprice = float.Parse(ret.Substring(idx));

        float packItemsPrice = 0f;
        foreach (var gift in activityStore.Gifts)
        {
            packItemsPrice += gift.Price;
        }
        packItemsPrice = activityStore.Gifts[0].Price;
       

        // Rounds up to two decimals. For example, with "$4.99", PackPrice 10 and itemprice 3, the
        // value is 4.99 / 10 * 3 * 100 = 149.7, the ceiling is 150, and the result is "$1.5".
        string pricestr = (Math.Ceiling(currentprice / activityStore.PackPrice * itemprice * 100) / 100).ToString();
        pricestr = currentType + pricestr;
        return pricestr;
    }
}
