/*
 * Wraps sign-in to the social platform, leaderboard reporting, achievements, Facebook sharing and
 * invites, and screenshot sharing. Awake publishes Instance. Start activates Play Games, signs in
 * again when the stored flag reads as logged in, then initialises Facebook. Each frame, Update
 * matches the static score against a milestone table and reports the matching achievement. The
 * reporting calls act only while the local user is authenticated, while the show-UI calls first
 * try Login and fall back to an error popup.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using Facebook.Unity;
using Services.API;
using Notification;

public class SocialService : MonoBehaviour
{
    public static SocialService Instance;
    

    const string IS_LOGGED_IN = "CS_IS_LOGGED_IN";

    /// <summary>
    /// Maps an exact score to an achievement id: a score of 4 matches nothing, and 5 matches its
    /// entry.
    /// </summary>
    Dictionary<int, string> ACHIEVEMENT_IDS = new Dictionary<int, string>()
    {
        {3, "YOUR_ACHIEVEMENT_ID_3"},
        {5, "YOUR_ACHIEVEMENT_ID_5"},
        {10, "YOUR_ACHIEVEMENT_ID_10"},
        {25, "YOUR_ACHIEVEMENT_ID_25"},
        {50, "YOUR_ACHIEVEMENT_ID_50"},
        {100, "YOUR_ACHIEVEMENT_ID_100"},
        {200, "YOUR_ACHIEVEMENT_ID_200"},
        {500, "YOUR_ACHIEVEMENT_ID_500"}
    };
    
    void Awake()
    {
        Init();
    }

	void Start()
	{
        PlayGamesPlatform.Activate();
        CheckLogin();
		InitFacebook ();
	}

    void Init()
    {
        if (Instance == null) Instance = this;
    }

    void Update()
    {
        // The check repeats on every frame that the score sits on a milestone, and ReportProgress
        // at 100 marks the achievement complete.
        if (ACHIEVEMENT_IDS.ContainsKey(ScoreManager.score))
        {
            UnlockAchievement(ACHIEVEMENT_IDS[ScoreManager.score]);
        }       
    }

	// Init Facebook
	private void InitFacebook()
	{
		// FB.Init finishes asynchronously, and InitCallback activates the app afterwards; an SDK
		// that is already initialised is activated at once.
		if (!FB.IsInitialized) {
			FB.Init(InitCallback, OnHideUnity);
		} else {
			FB.ActivateApp();
		}
	}
	
	private void InitCallback()
	{
		if (FB.IsInitialized) {
			FB.ActivateApp();
		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}
	
	private void OnHideUnity(bool isGameShown)
	{

	}
    
    #region Facebook

	public static void ShareOnFacebook(Action<bool> success)
	{
		FB.ShareLink(new System.Uri("https://app.example/share"),
		             Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.shared_title)),
		             Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.download_this_amazing_game)),
		             new System.Uri("https://images.example/share.jpg"),
		             delegate(IShareResult result)
		             {
			            

							// The callback reports true only for a share that was not cancelled
							// and has a null or empty error; every other outcome reports false.
							if (!result.Cancelled)
							{
								if (result.Error == null || result.Error == string.Empty)
								{
									success.Invoke(true);
								}
								else
								{
									success.Invoke(false);
								}
							}
							else
							{
								success.Invoke(false);
							}

				
				}
		);
	}

	public static void InviteOnFacebook(Action<bool> success)
	{
		FB.Mobile.AppInvite(new System.Uri("https://app.example/share"),
		                    new System.Uri("https://images.example/share.jpg"),
		                    delegate(IAppInviteResult result)
		                    {
							    // Follows the same success rule as sharing, and also logs the
							    // cancel flag and the error.
							    Debug.Log(result.Cancelled + " " + result.Error);

								if (!result.Cancelled)
								{
									if (result.Error == null || result.Error == string.Empty)
									{
										success.Invoke(true);
									}
									else
									{
										success.Invoke(false);
									}
								}
								else
								{
									success.Invoke(false);
								}

		                    }
		);
		}


	#endregion

    // Methods

    void CheckLogin()
    {
        // The no-op callback means a failed silent login only updates the stored flag.
        if (IsAlreadyLoggedIn()) Login((bool success) => { });
    }

    public static void Login(Action<bool> success)
    {
        // A user who is already authenticated gets true at once, and the stored flag is left
        // untouched.
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool done) =>
            {
                if (done)
                {
                    SetLoginStatus(true);
                    success(true);
                }
                else
                {
                    SetLoginStatus(false);
                    success(false);
                }
            });
        }
        else
        {
            success(true);
        }
    }

    public static void UnlockAchievement(string id)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(id, 100f, (bool success) => { });
        }
    }

    /// <summary>
    /// Sends to a single fixed leaderboard and silently drops calls made while unauthenticated;
    /// ScoreManager.SyncScoreWithCloud can resend the stored best later.
    /// </summary>
    public static void SetScore(int score)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, "YOUR_LEADERBOARD_ID", (bool success) => { });
        }
    }

    public static void ShowLeaderBoard()
    {
        // Without an active session, a successful login opens the board and a failed one shows the
        // network error popup.
        if (Social.localUser.authenticated)
            Social.ShowLeaderboardUI();
        else Login((bool success) =>
        {
            if (success)
                Social.ShowLeaderboardUI();
            else
                Notify.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.oops)), Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.there_was_a_problem_connection_to_the_network)), TYPE.ERROR);
        });
    }

    public static void ShowAchievement()
    {
        if (Social.localUser.authenticated)
            Social.ShowAchievementsUI();
        else Login((bool success) =>
        {
            if (success)
                Social.ShowAchievementsUI();
            else
                Notify.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.oops)), Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.there_was_a_problem_connection_to_the_network)), TYPE.ERROR);
        });
    }

    public static void LogOut()
    {
        SetLoginStatus(false);
        // The flag is set to logged out before signing out, so the next Start skips the automatic
        // login.
        PlayGamesPlatform.Instance.SignOut();
    }

    static bool IsAlreadyLoggedIn()
    {
        // A stored 0 means logged in and 1 means logged out; an unset key reads as 0, so a fresh
        // install counts as logged in and Start attempts sign-in.
        return PlayerPrefs.GetInt(IS_LOGGED_IN) == 0;
    }

    static void SetLoginStatus(bool loggedIn)
    {
        PlayerPrefs.SetInt(IS_LOGGED_IN, loggedIn ? 0 : 1);
    }

    static bool IsAchievementAlreadyUnlocked(string id)
    {
        return PlayerPrefs.GetInt(id) == 1;
    }


	// share your score (screenshot of the current screen)
	public void Share(string title, string message)
	{
		StartCoroutine(Sharing(title, message));
	}


	private IEnumerator Sharing(string title, string message)
	{
		// Waiting for the end of the frame lets ReadPixels copy the fully rendered screen.
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;

		// A texture the size of the screen, with no mipmaps, receives the capture; it is destroyed
		// right after ShareImage is called.
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);		


		tex.ReadPixels(new Rect(0,0, width, height), 0, 0);
		tex.Apply();

		ShareAPI.ShareImage(title, message, tex);
		Destroy(tex);

	}
    

}
