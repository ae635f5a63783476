/// <summary>
/// Rewarded adverts offered on the main menu, by their AdsManager ids.
/// </summary>
public enum AD_TYPE : uint
{
    WatchAdGetRes = AdsManager.MainCoinAdsId,
    WatchAdGetDiam = AdsManager.MainDiamondAdsId,
}
