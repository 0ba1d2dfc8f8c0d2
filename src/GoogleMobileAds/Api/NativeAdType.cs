/*
 * Lists the native ad formats; a custom template is the only one.
 */
namespace GoogleMobileAds.Api
{
	using GoogleMobileAds.Common;

	public enum NativeAdType
	{
		CustomTemplate,
	}
}
