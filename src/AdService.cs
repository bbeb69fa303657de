/*
 * Runs the game's ads across AdMob, Heyzap, AppLovin and Vungle. Init starts the SDKs and, unless
 * the remove-ads item is bought, creates banner and interstitial ads and starts a seconds counter;
 * it then loads rewarded videos and hooks the network callbacks. Static state links the pieces:
 * FULLSCREEN_AD_COUNTER gates interstitials by unpaused time, and CURRENT_TYPE records why a video
 * was requested. Every network's finish callback ends in VideoFinishedFully, which grants a bonus,
 * revives, or shows an error popup. Init must run before the static show methods, because they use
 * the banner and interstitial it creates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using Heyzap;
using Notification;

public class AdService : MonoBehaviour
{
	private const string ADMOB_BANNER_UID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";

	private const string ADMOB_INTERSTITIAL_UID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

	private const string VUNGLE_ANDROID_ID = "YOUR_VUNGLE_ANDROID_APP_ID";

	private const string VUNGLE_IOS_ID = "YOUR_VUNGLE_IOS_APP_ID";

	private const string HEYZAP_ID = "YOUR_HEYZAP_PUBLISHER_ID";

	private const string APPLOVIN_ID = "YOUR_APPLOVIN_SDK_KEY";

	/// <summary>
	/// Set only by the first Awake; ShowInterstitialAd calls through it to refetch.
	/// </summary>
	public static AdService Instance;

	public static int INTERSTITIAL_INTERVAL_COUNT;

	public static int INCENTIVIZE_INTERVAL_COUNT;

	public static int MAX_FREQUENCY_PER_INTERSTITIAL_AD = 3;

	public static int MAX_REGULAR_FREQUENCY_PER_INTERSTITIAL_AD = 6;

	public static int MAX_FREQUENCY_PER_INCENTIVIZE_AD = 3;

	private static bool isInitializedBannerAd = false;

	private static Dictionary<string, object> vungleOptions = new Dictionary<string, object>();

	/// <summary>
	/// Seconds of unpaused play, ticked by CountDownForFullScreenAd, needed before
	/// CheckToShowInterstitialAd shows an interstitial.
	/// </summary>
	private static int MAX_SEC_TO_SHOW_FULLSCREEN_AD = 120;

	private static GameObject removeAdPanel;

	private static BannerView adMobBanner;

	private static InterstitialAd interstitial;

	private static HZBannerShowOptions hzBanner;

	/// <summary>
	/// Set true only after the AdMob banner fails to load; ShowBanner then switches to the Heyzap
	/// banner.
	/// </summary>
	private static bool hzBannerShow = false;

	public static int FULLSCREEN_AD_COUNTER = 0;

	/// <summary>
	/// Set by ShowVideoAd so VideoFinishedFully knows whether a finished video grants the incentive
	/// bonus or a revive.
	/// </summary>
	public static AdService.VIDEO_TYPE CURRENT_TYPE = AdService.VIDEO_TYPE.INCENTIVE_BONUS;

	public static bool IS_IN_REVIVAL = false;

	private void Awake()
	{
		if (AdService.Instance == null)
		{
			AdService.Instance = this;
		}
	}

	/// <summary>
	/// Order matters: RegisterEvents subscribes to adMobBanner and interstitial, which exist only
	/// after InitBannerAds and InitInterstitialAds, and it checks the same purchase flag to decide
	/// whether to subscribe.
	/// </summary>
	public void Init()
	{
		InitSDK();
		if (!IStore.IsPurchased(".removead"))
		{
			CountDownForFullScreenAd();
			InitBannerAds();
			InitInterstitialAds();
		}
		InitVideoAds();
		RegisterEvents();
		if (BonusCurrency.CheckToShowDailyOffer())
		{
			BonusCurrency.Instance.ShowFreeIcon();
		}
	}

	/// <summary>
	/// Heyzap starts with automatic fetching off, so each Heyzap interstitial fetch here is
	/// explicit: at init and after every show or failure.
	/// </summary>
	private void InitSDK()
	{
		AppLovin.SetSdkKey(APPLOVIN_ID);
		AppLovin.InitializeSdk();
		HeyzapAds.Start(HEYZAP_ID, HeyzapAds.FLAG_DISABLE_AUTOMATIC_FETCHING);
	}

	private void InitBannerAds()
	{
		AdService.adMobBanner = new BannerView(ADMOB_BANNER_UID, AdSize.SmartBanner, AdPosition.Bottom);
		AdService.adMobBanner.LoadAd(new AdRequest.Builder().Build());
		AdService.adMobBanner.Show();
		AdService.hzBanner = new HZBannerShowOptions();
		AdService.hzBanner.Position = "bottom";
		AdService.ShowBanner();
	}

	private void InitInterstitialAds()
	{
		HZInterstitialAd.Fetch();
		this.FetchAdMobInterstitalAd();
	}

	private void InitVideoAds()
	{
		AppLovin.LoadRewardedInterstitial();
		Vungle.init(VUNGLE_ANDROID_ID, VUNGLE_IOS_ID, string.Empty);
	}

	private void RegisterEvents()
	{
		AppLovin.SetUnityAdListener(base.gameObject.name);
		Vungle.onAdFinishedEvent += new Action<AdFinishedEventArgs>(this.OnAdFinishedEvent);
		if (!IStore.IsPurchased(".removead"))
		{
			AdService.adMobBanner.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(this.AdMobBannerAdFailedToLoad);
			AdService.interstitial.OnAdClosed += new EventHandler<EventArgs>(this.OnInterstitalAdClosed);
			AdService.interstitial.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(this.OnAdFailedToLoad);
		}
		HZInterstitialAd.adDisplayListener += new HZInterstitialAd.AdDisplayListener(this.OnAdFinishedEvent);
	}

	private void FetchAdMobInterstitalAd()
	{
		AdService.interstitial = new InterstitialAd(ADMOB_INTERSTITIAL_UID);
		AdService.interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	/// <summary>
	/// Re-schedules itself every second through Invoke, so once started it keeps ticking; seconds
	/// while GlobalData.isInPause is set are not counted.
	/// </summary>
	private void CountDownForFullScreenAd()
	{
		if (!GlobalData.isInPause)
		{
			AdService.FULLSCREEN_AD_COUNTER++;
		}
		base.Invoke("CountDownForFullScreenAd", 1f);
	}

	public static bool IsVideoAvailable()
	{
		if (AppLovin.IsIncentInterstitialReady())
		{
			return true;
		}
		if (Vungle.isAdvertAvailable())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Vungle callback: a completed view counts as a finished video, anything else as stopped
	/// early.
	/// </summary>
	private void OnAdFinishedEvent(AdFinishedEventArgs args)
	{
		if (args.IsCompletedView)
		{
			this.VideoFinishedFully(true);
		}
		else if (!args.IsCompletedView)
		{
			this.VideoFinishedFully(false);
		}
	}

	/// <summary>
	/// Heyzap display listener: because auto-fetch is off, a new interstitial is fetched after one
	/// shows or fails; incentivized results go to VideoFinishedFully.
	/// </summary>
	private void OnAdFinishedEvent(string state, string tag)
	{
		if (state.Equals("show"))
		{
			HZInterstitialAd.Fetch();
		}
		if (state.Equals("failed"))
		{
			HZInterstitialAd.Fetch();
		}
		if (state.Equals("incentivized_result_complete"))
		{
			this.VideoFinishedFully(true);
		}
		if (state.Equals("incentivized_result_incomplete"))
		{
			this.VideoFinishedFully(false);
		}
	}

	/// <summary>
	/// Reloads the existing AdMob interstitial only when it has no loaded ad.
	/// </summary>
	public static void InitInterstitialAd()
	{
		if (!AdService.interstitial.IsLoaded())
		{
			AdRequest request = new AdRequest.Builder().Build();
			AdService.interstitial.LoadAd(request);
		}
	}

	/// <summary>
	/// Uses the Heyzap banner only after the AdMob banner has failed; once remove-ads is bought
	/// this hides both instead.
	/// </summary>
	public static void ShowBanner()
	{
		if (!IStore.IsPurchased(".removead"))
		{
			if (AdService.hzBannerShow)
			{
				HZBannerAd.ShowWithOptions(AdService.hzBanner);
			}
			else
			{
				AdService.adMobBanner.Show();
			}
		}
		else
		{
			HideBanner();
		}
	}

	/// <summary>
	/// Heyzap goes first; AdMob is used only if it has a loaded ad. After an AdMob show, a fresh
	/// InterstitialAd is created and loaded at once. If neither is ready, nothing is shown.
	/// </summary>
	public static void ShowInterstitialAd()
	{
		if (!IStore.IsPurchased(".removead"))
		{
			if (HZInterstitialAd.IsAvailable())
			{
				HZInterstitialAd.Show();
			}
			else if (AdService.interstitial.IsLoaded())
			{
				AdService.interstitial.Show();
				AdService.Instance.FetchAdMobInterstitalAd();
			}
		}
	}

	/// <summary>
	/// AppLovin's rewarded video is used when ready, otherwise Vungle. The options dictionary is
	/// cleared first, so Add does not meet keys left from the last call.
	/// </summary>
	public static void ShowVideoAd(AdService.VIDEO_TYPE type)
	{
		AdService.CURRENT_TYPE = type;
		if (AppLovin.IsIncentInterstitialReady())
		{
			AppLovin.ShowRewardedInterstitial();
		}
		else
		{
			try
			{
				AdService.vungleOptions.Clear();
				AdService.vungleOptions.Add("incentivized", true);
				AdService.vungleOptions.Add("orientation", true);
				AdService.vungleOptions.Add("large", true);
				AdService.vungleOptions.Add("alertTitle", "Careful!");
				AdService.vungleOptions.Add("alertText", "If the video isn't completed you won't get your reward! Are you sure you want to close early?");
			}
			catch
			{
				Debug.Log("error");
			}
			Vungle.playAdWithOptions(AdService.vungleOptions);
		}
	}

	public static void HideBanner()
	{
		if (AdService.adMobBanner != null)
		{
			AdService.adMobBanner.Hide();
		}
		HZBannerAd.Hide();
	}

	/// <summary>
	/// Example: after 130 unpaused seconds the counter is at least 120, so it resets to 0 and an
	/// interstitial is tried. The reset happens even if no ad is ready.
	/// </summary>
	public static void CheckToShowInterstitialAd()
	{
		if (AdService.FULLSCREEN_AD_COUNTER >= AdService.MAX_SEC_TO_SHOW_FULLSCREEN_AD)
		{
			AdService.FULLSCREEN_AD_COUNTER = 0;
			AdService.ShowInterstitialAd();
		}
	}

	/// <summary>
	/// Offers a revive video only if the score is above 10 and at least
	/// CMath.GetPercentage(highScore, 90). A video must also be ready and no revival in progress.
	/// Offering it also restarts the interstitial timer.
	/// </summary>
	public static bool CheckToShowForRevivalAd()
	{
		int highScore = PlayerPrefs.GetInt("key_hs");
		if (ScoreManager.score > 10 && CMath.GetPercentage(highScore, 90) <= ScoreManager.score && AdService.IsVideoAvailable() && !AdService.IS_IN_REVIVAL)
		{
			AdService.FULLSCREEN_AD_COUNTER = 0;
			return true;
		}
		return false;
	}

	/// <summary>
	/// A pending daily offer wins outright. Otherwise every third call
	/// (MAX_FREQUENCY_PER_INCENTIVIZE_AD) resets the count and flags the bonus if a video is ready
	/// with no rate prompt pending, or if this is the first bonus. Example: calls 1 and 2 only
	/// count; call 3 resets and checks.
	/// </summary>
	public static void CheckToOfferIncentiveBonus()
	{
		if (BonusCurrency.CheckToShowDailyOffer())
		{
			BonusCurrency.isNeedToShow = true;
		}
		else
		{
			AdService.INCENTIVIZE_INTERVAL_COUNT++;
			if (AdService.INCENTIVIZE_INTERVAL_COUNT >= AdService.MAX_FREQUENCY_PER_INCENTIVIZE_AD)
			{
				AdService.INCENTIVIZE_INTERVAL_COUNT = 0;
				if ((AdService.IsVideoAvailable() && !RateApp.isNeedToShow) || BonusCurrency.IsBonusFirstTime())
				{
					BonusCurrency.isNeedToShow = true;
				}
			}
		}
	}

	public static void CheckToRemoveAd()
	{
		if (IStore.IsPurchased(".removead"))
		{
			AdService.HideBanner();
			if (PurchasePage.Instance != null)
			{
				PurchasePage.Instance.removeADButton.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Common end point for all video networks. A full view grants the bonus or revive according to
	/// CURRENT_TYPE. An early stop opens an oops popup whose message depends on the type; both
	/// popups use TYPE.ERROR_REVIVAL.
	/// </summary>
	private void VideoFinishedFully(bool isFinished)
	{
		if (isFinished)
		{
			if (AdService.CURRENT_TYPE == AdService.VIDEO_TYPE.INCENTIVE_BONUS)
			{
				Manage.Instance.DoIncentiveBonus();
			}
			else
			{
				Manage.Instance.DoRevive();
			}
		}
		else if (AdService.CURRENT_TYPE == AdService.VIDEO_TYPE.REVIVAL_OFFER)
		{
			Notify.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName<string>(() => Messages.oops)), Localize.Instance.GetTextValue(Localize.GetMemberName<string>(() => Messages.video_stopped_by_user)), TYPE.ERROR_REVIVAL);
		}
		else
		{
			Notify.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName<string>(() => Messages.oops)), Localize.Instance.GetTextValue(Localize.GetMemberName<string>(() => Messages.video_stopped_by_user_in_incentive_bonus)), TYPE.ERROR_REVIVAL);
		}
	}

	/// <summary>
	/// Only place hzBannerShow is set; nothing in this class clears it, so later ShowBanner calls
	/// keep using Heyzap.
	/// </summary>
	private void AdMobBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		AdService.hzBannerShow = true;
	}

	/// <summary>
	/// Closing the interstitial, like a load failure below, replaces it with a newly created and
	/// loaded one.
	/// </summary>
	private void OnInterstitalAdClosed(object sender, EventArgs args)
	{
		this.FetchAdMobInterstitalAd();
	}

	private void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		this.FetchAdMobInterstitalAd();
	}

	/// <summary>
	/// AppLovin event receiver, named to SetUnityAdListener through this object's name, and matched
	/// by substring. A failed load or hidden rewarded ad starts a new load.
	/// </summary>
	private void onAppLovinEventReceived(string ev)
	{
		if (ev.Contains("REWARDAPPROVED"))
		{
		}
		else if (ev.Contains("REWARDREJECTED"))
		{
			this.VideoFinishedFully(false);
		}
		else if (ev.Contains("USERCLOSEDEARLY "))
		{
			this.VideoFinishedFully(false);
		}
		else if (ev.Contains("LOADREWARDEDFAILED"))
		{
			AppLovin.LoadRewardedInterstitial();
		}
		else if (ev.Contains("HIDDENREWARDED"))
		{
			AppLovin.LoadRewardedInterstitial();
		}
		// Separate from the chain above: VIDEOSTOPPED counts as a completed video.
		if (ev.Contains("USERCLOSEDEARLY"))
		{
			this.VideoFinishedFully(false);
		}
		else if (ev.Contains("VIDEOSTOPPED"))
		{
			this.VideoFinishedFully(true);
		}
	}

	/// <summary>
	/// Pausing or resuming restarts the interstitial timer from zero.
	/// </summary>
	private void OnApplicationPause()
	{
		AdService.FULLSCREEN_AD_COUNTER = 0;
	}

	public enum VIDEO_TYPE
	{
		INCENTIVE_BONUS,
		REVIVAL_OFFER
	}
}
