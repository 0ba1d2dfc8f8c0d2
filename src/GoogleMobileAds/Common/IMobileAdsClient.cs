namespace GoogleMobileAds.Common
{
	// Interface required to implement a MobileAds client.
	public interface IMobileAdsClient
	{
		void Initialize(string appId);

		/// <summary>
		/// The volume is a float from 0 to 1 and applies to ads app-wide.
		/// </summary>
		void SetApplicationVolume(float volume);

		void SetApplicationMuted(bool muted);

		// Sets if the app should pause when in background. (iOS only)
		void SetiOSAppPauseOnBackground(bool pause);
	}
}
