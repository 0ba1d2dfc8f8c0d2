// Stand-in for AdMob (GoogleMobileAds.Api), not the ad service: it prints the app id it starts for, and
// the banner prints a line when it is shown or hidden, and keeps that state.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId)
		{
			Console.WriteLine("AdMob started for the app " + appId);
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		readonly AdPosition position;
		bool shown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
		}

		public void Show()
		{
			shown = true;
			Console.WriteLine("AdMob banner shown at the " + position);
		}

		public void Hide()
		{
			if (shown)
				Console.WriteLine("AdMob banner hidden");
			shown = false;
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
