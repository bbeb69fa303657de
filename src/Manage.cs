using UnityEngine;

public class Manage : MonoBehaviour
{
	private const string TUTORIAL_DONE = "TUTORIAL_DONE";

	public const int INCENTIVE_BONUS_COINS = 20;

	public static Manage Instance;

	private void Awake()
	{
		if (Manage.Instance == null)
		{
			Manage.Instance = this;
		}
	}

	/// <summary>
	/// Nothing else starts the ads.
	/// </summary>
	private void Start()
	{
		AdService.Instance.Init();
	}

	public static bool IsFirstTime()
	{
		return !BonusCurrency.IsAlreadyDone(TUTORIAL_DONE);
	}

	public void StartTutorial()
	{
		GlobalData.isInTutorial = true;
		Navigation.Instance.LoadLevel(Navigation.LEVEL.GAMEPLAY);
	}

	public void TurnOffTutorial()
	{
		GlobalData.isInTutorial = false;
		BonusCurrency.Instance.SetStatus(true, TUTORIAL_DONE);
	}

	public void DoPlay()
	{
		AdService.IS_IN_REVIVAL = false;
		Navigation.Instance.LoadLevel(Navigation.LEVEL.GAMEPLAY);
	}

	/// <summary>
	/// Continues the run with its score; the revival is offered once a run.
	/// </summary>
	public void DoRevive()
	{
		AdService.IS_IN_REVIVAL = true;
		Navigation.Instance.LoadLevel(Navigation.LEVEL.GAMEPLAY);
	}

	public void DoIncentiveBonus()
	{
		BonusCurrency.Instance.ShowCelebration(INCENTIVE_BONUS_COINS);
		BonusCurrency.Instance.SetStatus(true, BonusCurrency.FIRST_BONUS_GIVEN);
	}
}
