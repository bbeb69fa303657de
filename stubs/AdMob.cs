// Stand-in for Google Mobile Ads (AdMob), an ad service that is not rebuilt: an ad loads at once, or
// fails by the switch and says so with the next frame, as the real one answers later; shows are printed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Bottom
	}

	public class AdSize
	{
		public static AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdMob
	{
		/// <summary>The switch: no ad loads.</summary>
		public static bool loadFails;
		protected bool loaded;

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public void LoadAd(AdRequest request)
		{
			loaded = !loadFails;
			if (!loaded)
			{
				Engine.Later(() => OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" }));
			}
		}
	}

	public class BannerView : AdMob
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
		}

		public void Show()
		{
			if (loaded)
			{
				Console.WriteLine("[AdMob] banner shown");
			}
		}

		public void Hide() => Console.WriteLine("[AdMob] banner hidden");
	}

	public class InterstitialAd : AdMob
	{
		public InterstitialAd(string adUnitId)
		{
		}

		public event EventHandler<EventArgs> OnAdClosed;

		public bool IsLoaded() => loaded;

		/// <summary>The player closes the ad with the next frame.</summary>
		public void Show()
		{
			Console.WriteLine("[AdMob] interstitial shown");
			loaded = false;
			Engine.Later(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
		}
	}
}
