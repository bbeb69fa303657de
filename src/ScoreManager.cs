/*
 * Keeps the current run's score in a static counter and shows it on the gameplay label. When the
 * object starts, it compares that score with the stored best, saves a new best to PlayerPrefs,
 * sends it to the leaderboard and fills the game-over labels. score and lastScore are static, so
 * other code reads them without an instance. ResetScore copies score into lastScore before zeroing
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Linq.Expressions;


public class ScoreManager : MonoBehaviour 
{
	public static int score = 0;
	public static int lastScore;
	public static ScoreManager Instance;

	public Text UIGamePlayScore;
	public Text UIGameOverScore;
	public Text UIGameOverHighScore;
	
	private bool firstScore = false;
	
	private void Awake()
	{
		// Only the first manager to wake becomes Instance; later copies stay alive but are not
		// reachable through it.
		if (Instance == null)
			Instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		SaveHighScore ();
		SetScoreToGameOverUI ();
	}

	public void SaveHighScore()
	{
		// An unset key reads as 0, so any positive score beats it on first play.
		int highScore = PlayerPrefs.GetInt ("key_hs");
		
		if (score > highScore)
		{
			PlayerPrefs.SetInt ("key_hs", score);
			highScore = score;

			// save highscore to google play 
			SocialService.SetScore(PlayerPrefs.GetInt("key_hs"));

		}

		// If the best was just raised, highScore already holds the new value, so the label shows
		// the larger of the two.
		UIGameOverHighScore.text = Localize.Instance.GetTextValue (Localize.GetMemberName (()=>Messages.best_score)) + " " + highScore.ToString ();

		

	}
	
	public void SetScoreToGameOverUI()
	{
		UIGameOverScore.text = Localize.Instance.GetTextValue (Localize.GetMemberName (()=>Messages.score)) + " " + score.ToString ();
	}
	
	
	
	public void IncreaseScore()
	{  
		StartCoroutine(IncreasingScore());
	}
	
	public void HideScore()
	{
		StartCoroutine(Action.ZoomTo(UIGamePlayScore.gameObject, PV.VECTOR_0, .2f));
	}
	
	public void ResetScore()
	{
		lastScore = score;
		
		UIGamePlayScore.text = 0.ToString();
		// Scale zero hides the label until it is scaled back up, and its text already reads 0.
		UIGamePlayScore.gameObject.transform.localScale = Vector3.zero;
		score = 0;
	}

	public void SyncScoreWithCloud()
	{
		SocialService.SetScore(PlayerPrefs.GetInt("key_hs"));
	}

	public static void SaveLastScore()
	{
		PlayerPrefs.SetInt ("lastScore", score);
	}

	public static int GetLastScore()
	{
		return PlayerPrefs.GetInt ("lastScore");
	}


	public void GiveStar()
	{
		SoundManager.Instance.PlaySound (SoundManager.Instance.giveStar);

		// Stars earned during the tutorial play the sound but add no currency.
		if(GlobalData.isInTutorial == false)
			IStore.Give ("vc", 1);
	
	}
	
	/// <summary>
	/// Example: with score at 0, the first call shows 0 without counting, and the next call shows
	/// 1.
	/// </summary>
	private IEnumerator IncreasingScore()
	{
		if (firstScore) // the first call only arms the counter
			score++;
		else
			firstScore = true;
		
		UIGamePlayScore.text = score.ToString ();
		SoundManager.Instance.PlaySound (SoundManager.Instance.scoreCollect);
		yield return PV.WAIT_FOR_P2;
	}


}
