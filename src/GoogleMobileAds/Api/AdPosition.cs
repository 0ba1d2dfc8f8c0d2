namespace GoogleMobileAds.Api
{
	// Specifies the position of ad on the screen.
	public enum AdPosition
	{
		/// <summary>
		/// Members take implicit values 0 to 6 in order, so reordering changes them.
		/// </summary>
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Center
	};
}
