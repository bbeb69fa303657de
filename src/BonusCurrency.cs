using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BonusCurrency : MonoBehaviour
{
	public const string FIRST_BONUS_GIVEN = "FIRST_BONUS_GIVEN";

	public static BonusCurrency Instance;

	public static bool isNeedToShow;

	public GameObject celebrationPanel;
	public Text celebrationAmount;
	public GameObject freeIcon;
	public GameObject facebookOptions;
	public GameObject shareButton;
	public GameObject inviteButton;
	public GameObject likeButton;

	private void Awake()
	{
		if (BonusCurrency.Instance == null)
		{
			BonusCurrency.Instance = this;
		}
	}

	/// <summary>
	/// True when the offer was never taken, or taken 24 hours ago or more.
	/// </summary>
	public static bool CheckToShowDailyOffer()
	{
		string saved = PlayerPrefs.GetString("DAILY_OFFER_TIME");
		return saved == string.Empty || DateTime.Now.Ticks - long.Parse(saved) >= TimeSpan.TicksPerDay;
	}

	public static void SaveCurrentTime(string key)
	{
		PlayerPrefs.SetString(key, DateTime.Now.Ticks.ToString());
	}

	public static bool IsAlreadyDone(string key)
	{
		return PlayerPrefs.GetInt(key) == 1;
	}

	public void SetStatus(bool done, string key)
	{
		PlayerPrefs.SetInt(key, done ? 1 : 0);
	}

	public static bool IsBonusFirstTime()
	{
		return !BonusCurrency.IsAlreadyDone(FIRST_BONUS_GIVEN);
	}

	public void ShowCelebration(int coins)
	{
		IStore.Give("vc", coins);
		this.celebrationAmount.text = "+" + coins;
		this.celebrationPanel.SetActive(true);
	}

	/// <summary>
	/// Hides each Facebook button whose reward is taken.
	/// </summary>
	public void CheckFBStatus()
	{
		this.shareButton.SetActive(!BonusCurrency.IsAlreadyDone("FB_SHARED"));
		this.inviteButton.SetActive(!BonusCurrency.IsAlreadyDone("FB_INVITED"));
		this.likeButton.SetActive(!BonusCurrency.IsAlreadyDone("FB_LIKED"));
	}

	public void ShowFreeIcon()
	{
		this.freeIcon.SetActive(true);
	}

	/// <summary>
	/// Opens the Facebook options, or closes them when they are open.
	/// </summary>
	public IEnumerator ToggleFBOption()
	{
		bool open = !this.facebookOptions.activeSelf;
		this.facebookOptions.SetActive(true);
		StartCoroutine(Action.ZoomTo(this.facebookOptions, open ? Vector3.one : PV.VECTOR_0, .2f));
		yield return PV.WAIT_FOR_P2;
		this.facebookOptions.SetActive(open);
	}
}
