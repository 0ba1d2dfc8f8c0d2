namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;
	using System;

	// Interface required to implement an AdLoader client.
	public interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		/// <summary>
		/// The outcome arrives through the two events above, not through a return value.
		/// </summary>
		void LoadAd(AdRequest request);
	}
}
