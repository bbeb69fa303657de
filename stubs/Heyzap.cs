// Stand-in for the Heyzap SDK, an ad service that is not rebuilt: an interstitial fetches at once (none
// by the switch), shows printed, then tells the display listener.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_DISABLE_AUTOMATIC_FETCHING = 1;

		public static void Start(string publisherId, int options) => Console.WriteLine("[Heyzap] started");
	}

	public class HZBannerShowOptions
	{
		public string Position;
	}

	public static class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions options) => Console.WriteLine("[Heyzap] banner shown at " + options.Position);

		public static void Hide() => Console.WriteLine("[Heyzap] banner hidden");
	}

	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		public static AdDisplayListener adDisplayListener;
		/// <summary>The switch: no interstitial is fetched.</summary>
		public static bool fetchFails;
		private static bool available;

		public static void Fetch() => available = !fetchFails;

		public static bool IsAvailable() => available;

		public static void Show()
		{
			Console.WriteLine("[Heyzap] interstitial shown");
			available = false;
			adDisplayListener?.Invoke("show", "default");
		}
	}
}
