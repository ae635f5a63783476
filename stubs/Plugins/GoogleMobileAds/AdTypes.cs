// Stand-in for the Google Mobile Ads SDK for Unity (GoogleMobileAds.Api): the types its files in src/ name.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
