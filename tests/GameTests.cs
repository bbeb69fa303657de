/*
 * Checks menus, sound, sign-in, Facebook rewards, sharing, unlocking, scores, the background fade
 * and GameBehaviour's helpers, each on a fresh World. The tests press Buttons, advance Engine time
 * and flip stub switches such as signInFails and cancelDialog. They then check printed lines,
 * prefs, coins and object scales.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class GameTests : World
{
	[Fact]
	public void PlayStartsTheTutorialTheFirstTimeAndARunAfterIt()
	{
		Buttons.Play();
		Assert.True(GlobalData.isInTutorial);
		Assert.Equal(0, Count("[analytics]"));
		// The first Play enters the tutorial without analytics. Once the tutorial is switched off,
		// Play reports one event and loads GAMEPLAY.
		Buttons.TutorialOff();
		Buttons.Play();
		Assert.False(GlobalData.isInTutorial);
		Assert.Equal(1, Count("[analytics] Planet Surfer - Game Play"));
		Assert.Equal("GAMEPLAY", Scene);
	}

	[Fact]
	public void MenuScreensReportAndLoadTheirSceneAndBackReturns()
	{
		Buttons.Purchase();
		Buttons.Stat();
		Buttons.Language();
		Buttons.More();
		Assert.Equal("MORE", Scene);
		Assert.Equal(4, Count("[analytics] Planet Surfer - "));
		Buttons.Back();
		Assert.Equal("LANGUAGE", Scene);
		Get<Navigation>().Back();
		Get<Navigation>().Back();
		Get<Navigation>().Back();
		Buttons.Back();
		// The nine expected scene lines match the nine navigation steps above.
		Assert.Equal(9, Count("[scene] "));
	}

	[Fact]
	public void SoundClicksOnlyWhileOnAndRateKeepsItsKey()
	{
		Buttons.ToggleSound();
		Buttons.PlaySound();
		Buttons.ToggleSound();
		Assert.Equal(1, Count("[sound] buttonSound"));
		Buttons.Rate();
		Assert.Equal(1, PlayerPrefs.GetInt("reviewKey"));
		Has("[url] https://play.google.com/store/apps/");
	}

	[Fact]
	public void SignInIsRestoredAndAFailedOneOpensThePopUp()
	{
		Has("[Facebook] app activated");
		Buttons.LeaderBoard();
		SocialService.LogOut();
		// The leaderboard opened while signed in. After log-out, with sign-in failing, Achievement
		// shows the network pop-up instead.
		PlayGamesPlatform.signInFails = true;
		Buttons.Achievement();
		Assert.Equal(1, Count("[Play Games] leaderboard"));
		Has(Messages.there_was_a_problem_connection_to_the_network);
	}

	[Fact]
	public void AchievementsUnlockOnceAndTheBestIsReported()
	{
		ScoreManager.score = 3;
		Engine.Run(1);
		Assert.Equal(1, Count("achievement unlocked: YOUR_ACHIEVEMENT_ID_3"));
		PlayerPrefs.SetInt("key_hs", 9);
		Get<ScoreManager>().SyncScoreWithCloud();
		Has("[Play Games] score 9 reported");
	}

	[Fact]
	public void FacebookRewardsGiveCoinsOnceAndOnlyOnSuccess()
	{
		FB.cancelDialog = true;
		Buttons.ShareOnFB();
		Buttons.InviteOnFB();
		FB.cancelDialog = false;
		for (int i = 0; i < 2; i++)
		{
			Buttons.ShareOnFB();
			Buttons.InviteOnFB();
			Buttons.Like();
		}
		// Cancelled dialogs and the loop's second pass are expected to pay nothing. That makes 75
		// the sum of one share, one invite and one like reward.
		Assert.Equal(75, Coins);
		Has("[hidden] InviteOnFB");
		Buttons.FaceBookOptions();
		Engine.Run(.3f);
		Assert.Equal(1, Get<BonusCurrency>().facebookOptions.transform.localScale.x);
	}

	[Fact]
	public void ShareSendsAScreenshotAtTheEndOfTheFrame()
	{
		Buttons.Share();
		// The screenshot waits for the frame's end, so a frame must run before the share line
		// appears. Its size comes from the stub Screen.
		Engine.Run(.05f);
		Has($"[share] {Messages.shared_title} | {Messages.download_this_amazing_game} | 1080x1920");
	}

	[Fact]
	public void UnlockingTakesThePriceOrChangesNothing()
	{
		// Without coins the first unlock changes nothing. With exactly the price, the second
		// unlock spends it all and leaves character 0 and the new one unlocked.
		Buttons.UnlockRandomCharacter();
		IStore.Give("vc", PlayerPurchaseManager.CHARACTER_PRICE);
		Buttons.UnlockRandomCharacter();
		Buttons.PlayWithUnlockedCharacter();
		Assert.Equal(0, Coins);
		Assert.Equal(new[] { 0, GlobalData.lastUnlockedPlayerInfo }, PlayerPurchaseManager.GetUnlocked());
		Assert.Equal(GlobalData.lastUnlockedPlayerInfo, PlayerPrefs.GetInt("SELECTED_PLAYER"));
	}

	[Fact]
	public void ScoreArmsCountsHidesResetsAndGivesStars()
	{
		ScoreManager manager = Get<ScoreManager>();
		manager.IncreaseScore();
		manager.IncreaseScore();
		ScoreManager.SaveLastScore();
		manager.HideScore();
		Engine.Run(.3f);
		Assert.Equal(0, manager.UIGamePlayScore.transform.localScale.x);
		manager.ResetScore();
		Assert.Equal(1, ScoreManager.lastScore + ScoreManager.score);
		Assert.Equal(1, ScoreManager.GetLastScore());
		manager.GiveStar();
		// A star during the tutorial gives no coin, so only the first star counts.
		GlobalData.isInTutorial = true;
		manager.GiveStar();
		Assert.Equal(1, Coins);
	}

	[Fact]
	public void GameOverKeepsANewBestAndShowsBoth()
	{
		ScoreManager.score = 7;
		// A second ScoreManager named GameOver, given the game-over texts, stores 7 as the best
		// during its first frame.
		ScoreManager gameOver = new GameObject("GameOver").AddComponent<ScoreManager>();
		gameOver.UIGameOverScore = Get<ScoreManager>().UIGameOverScore;
		gameOver.UIGameOverHighScore = Get<ScoreManager>().UIGameOverHighScore;
		Engine.Run(.05f);
		Assert.Equal(7, PlayerPrefs.GetInt("key_hs"));
		Has("[text] GameOverHighScore: Best score 7");
		Has("[text] GameOverScore: Score 7");
	}

	[Fact]
	public void TheBackgroundFadesToNothingAndBackAgainAndAgain()
	{
		SpriteRenderer circle = GameObject.Find("Circle2").GetComponentsInChildren<SpriteRenderer>()[0];
		List<float> alphas = new List<float>();
		// 400 steps of .05 seconds sample 20 seconds of alpha. It must fall under .001 within the
		// first 200 samples (10 seconds), then climb past .299 and fall under .001 again.
		for (int i = 0; i < 400; i++)
		{
			Engine.Run(.05f);
			alphas.Add(circle.color.a);
		}
		int faded = alphas.FindIndex(a => a < .001f);
		Assert.InRange(faded, 0, 200);
		Assert.Contains(alphas.Skip(alphas.FindIndex(faded, a => a > .299f)), a => a < .001f);
	}

	[Fact]
	public void GameBehaviourFindsTaggedChildrenPicksUniqueNumbersAndLooks()
	{
		GameObject parent = new GameObject("Parent");
		GameObject star = new GameObject("Star") { tag = "Star" };
		star.transform.parent = parent.transform;
		new GameObject("Deeper") { tag = "Star" }.transform.parent = star.transform;
		// Only the direct child matches, and the tagged grandchild Deeper is left out.
		Assert.Equal(new[] { star }, GameBehaviour.FindGameObjectsWithTagInChild(parent, "Star"));
		List<int> picked = new List<int>(), evens = new List<int>();
		for (int i = 0; i < 3; i++)
		{
			GameBehaviour.UniqueRandomNumber(3, picked);
			GameBehaviour.UniqueRandomNumber(3, 0, evens);
		}
		// Three draws below 3 give 0, 1 and 2 once each, while the three-argument form gives 0, 2
		// and 4.
		Assert.Equal(new[] { 0, 1, 2, 0, 2, 4 }, picked.OrderBy(n => n).Concat(evens.OrderBy(n => n)));
		Assert.Equal(-0.7071f, GameBehaviour.LookAt(Vector3.zero, new Vector3(1, 0, 0)).z, 3);
	}
}
