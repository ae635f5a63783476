/*
 * Starts the Heyzap ad SDK with GDPR consent set and prefetches an incentivized ad, doing nothing
 * inside the Unity editor.
 */
using Heyzap;
using UnityEngine;

public class AdManger : Singleton<AdManger>
{
    public void Initial()
    {
        if (Application.isEditor)
        {
            
        }
        else
        {
            HeyzapAds.SetGdprConsent(true);
            HeyzapAds.Start("YOUR_HEYZAP_APP_ID", HeyzapAds.FLAG_NO_OPTIONS);
            HZIncentivizedAd.Fetch();

        }
    }
    
    
}
