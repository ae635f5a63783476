/*
 * Shared types for the Audience Network bridges: enums for banner placement and size, callback
 * delegate types for banner, interstitial, native and rewarded video ads, an ad settings bridge
 * interface, and the kind of native ad.
 */
namespace AudienceNetwork
{
	public enum AdPosition
	{
		CUSTOM = 0,
		TOP = 1,
		BOTTOM = 2
	}

	public enum AdSize
	{
		BANNER_HEIGHT_50 = 0,
		BANNER_HEIGHT_90 = 1,
		RECTANGLE_HEIGHT_250 = 2
	}

	public delegate void FBAdViewBridgeCallback();

	public delegate void FBAdViewBridgeErrorCallback(string error);

	/// <summary>
	/// Each internal callback type takes an extra leading int uniqueId that its public counterpart
	/// lacks; in the error variants the error string comes second.
	/// </summary>
	internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);

	internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);

	public delegate void FBInterstitialAdBridgeCallback();

	public delegate void FBInterstitialAdBridgeErrorCallback(string error);

	internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);

	internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);

	public delegate void FBNativeAdBridgeCallback();

	public delegate void FBNativeAdBridgeErrorCallback(string error);

	internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);

	internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);

	public delegate void FBRewardedVideoAdBridgeCallback();

	public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);

	internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);

	internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);

	internal interface IAdSettingsBridge
	{
		void addTestDevice(string deviceID);

		void setUrlPrefix(string urlPrefix);

		void setIsChildDirected(bool childDirected);

		string getBidderToken();
	}

	/// <summary>
	/// This internal enum is a separate type from GoogleMobileAds.Api.NativeAdType even though the
	/// names match, so code that imports both namespaces must qualify which one it means.
	/// </summary>
	internal enum NativeAdType
	{
		NativeAd = 0,
		NativeBannerAd = 1
	}
}
