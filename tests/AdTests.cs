/*
 * Drives the ad flow through the game's own buttons and checks. Each test starts from World's
 * fresh scene, advances engine time and flips switches on the ad stubs (load or fetch failures,
 * early closes, paid billing). It then reads printed lines, coins, prefs and AdService's counters.
 * BannerFallbackTests sets its AdMob failure before the scene is built.
 */
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine;
using Xunit;

public class AdTests : World
{
	[Fact]
	public void StartShowsTheBannerAndCountsUnpausedSeconds()
	{
		Has("[AdMob] banner shown");
		Engine.Run(3);
		GlobalData.isInPause = true;
		Engine.Run(3);
		// The three paused seconds must not add to the counter, which is expected at 4.
		Assert.Equal(4, AdService.FULLSCREEN_AD_COUNTER);
	}

	[Fact]
	public void VideosGiveTheBonusOrThePopUpWhenClosedEarly()
	{
		AppLovin.loadFails = true;
		Buttons.WatchAd();
		Engine.Run(1);
		Buttons.WatchAd();
		Has("[Vungle] video watched");
		Assert.Equal(2 * Manage.INCENTIVE_BONUS_COINS, Coins);
		Vungle.closeEarly = true;
		Buttons.WatchAd();
		Has(Messages.video_stopped_by_user_in_incentive_bonus);
	}

	[Fact]
	public void RevivalIsOfferedNearTheBestScoreOnceARun()
	{
		ScoreManager.score = 10;
		Assert.False(AdService.CheckToShowForRevivalAd());
		PlayerPrefs.SetInt("key_hs", 13);
		ScoreManager.score = 11;
		Assert.False(AdService.CheckToShowForRevivalAd());
		// A score of 11 against a best of 13 gives no offer, but against a best of 12 it does.
		PlayerPrefs.SetInt("key_hs", 12);
		Assert.True(AdService.CheckToShowForRevivalAd());
		AdService.ShowVideoAd(AdService.VIDEO_TYPE.REVIVAL_OFFER);
		Assert.Equal("GAMEPLAY", Scene);
		// Once a revival video has run, a second check in the same run gives no offer.
		Assert.False(AdService.CheckToShowForRevivalAd());
		AppLovin.closeEarly = true;
		AdService.ShowVideoAd(AdService.VIDEO_TYPE.REVIVAL_OFFER);
		Has(Messages.video_stopped_by_user + "\n");
	}

	[Fact]
	public void TheDailyOfferComesFirstElseEveryThirdCall()
	{
		Has("[shown] FreeIcon");
		Buttons.FreeOffer();
		Assert.False(BonusCurrency.CheckToShowDailyOffer());
		AdService.CheckToOfferIncentiveBonus();
		AdService.CheckToOfferIncentiveBonus();
		Assert.False(BonusCurrency.isNeedToShow);
		// The third call, unlike the first two, sets isNeedToShow.
		AdService.CheckToOfferIncentiveBonus();
		Assert.True(BonusCurrency.isNeedToShow);
		// Backdating the stored offer time by one day makes the daily offer due again.
		PlayerPrefs.SetString("DAILY_OFFER_TIME", (System.DateTime.Now.Ticks - System.TimeSpan.TicksPerDay).ToString());
		Assert.True(BonusCurrency.CheckToShowDailyOffer());
	}

	[Fact]
	public void AnInterstitialShowsAfterTwoMinutesHeyzapFirstElseAdMob()
	{
		// The check after 118 seconds shows nothing, and the one after 119 shows the first of the
		// two counted interstitials.
		Engine.Run(118);
		AdService.CheckToShowInterstitialAd();
		Engine.Run(1);
		AdService.CheckToShowInterstitialAd();
		HZInterstitialAd.fetchFails = true;
		HZInterstitialAd.Fetch();
		// With Heyzap's fetch failing, forcing the counter to 120 makes the next check fall back
		// to AdMob and leaves the counter at 0.
		AdService.FULLSCREEN_AD_COUNTER = 120;
		AdService.CheckToShowInterstitialAd();
		Assert.Equal(2, Count("interstitial shown"));
		Has("[AdMob] interstitial shown");
		Assert.Equal(0, AdService.FULLSCREEN_AD_COUNTER);
	}

	[Fact]
	public void RemovingAdsStaysUnpaidHereAndAPaidPurchaseHidesThem()
	{
		Buttons.RemoveAD();
		Assert.True(Get<PurchasePage>().removeADButton.activeSelf);
		Billing.pays = true;
		Buttons.RemoveAD();
		PlayerPrefs.SetInt(".removead", 0);
		Buttons.RestorePurchase();
		Assert.True(IStore.IsPurchased(".removead"));
		Assert.False(Get<PurchasePage>().removeADButton.activeSelf);
	}
}

public class BannerFallbackTests : World
{
	/// <summary>
	/// The hook runs before GameScene.Build, so AdMob fails from the first load.
	/// </summary>
	public BannerFallbackTests() : base(() => AdMob.loadFails = true)
	{
	}

	[Fact]
	public void HeyzapShowsTheBannerWhenAdMobFailsToLoad()
	{
		Engine.Run(.05f);
		AdService.ShowBanner();
		Has("[Heyzap] banner shown at bottom");
	}
}
