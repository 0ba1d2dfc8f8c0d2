namespace GoogleMobileAds.Common
{
	using System.Collections.Generic;

	// Interface required to implement a CustomNativeTemplate client.
	public interface ICustomNativeTemplateClient
	{
		/// <summary>
		/// Returns the identifier of the custom template this ad was loaded for. The image, text
		/// and click calls below take asset keys.
		/// </summary>
		string GetTemplateId();

		// Returns an array of bytes for the image corresponding to the key.
		byte[] GetImageByteArray(string key);

		// Returns the list of asset names (or keys) currently available to be queried.
		List<string> GetAvailableAssetNames();

		// Returns the string value for the corresponding asset key.
		string GetText(string key);

		// Programmatically records an impression.
		void RecordImpression();

		// Programmatically performs a click on the asset corresponding to assetName.
		void PerformClick(string assetName);
	}
}
