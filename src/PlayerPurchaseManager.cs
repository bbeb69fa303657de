using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlayerPurchaseManager : MonoBehaviour
{
	public const int CHARACTER_COUNT = 10;

	public const int CHARACTER_PRICE = 100;

	public static PlayerPurchaseManager Instance;

	private void Awake()
	{
		if (PlayerPurchaseManager.Instance == null)
		{
			PlayerPurchaseManager.Instance = this;
		}
	}

	public static void SelectPlayer(int index)
	{
		PlayerPrefs.SetInt("SELECTED_PLAYER", index);
	}

	/// <summary>
	/// The first character is unlocked from the start.
	/// </summary>
	public static List<int> GetUnlocked()
	{
		return PlayerPrefs.GetString("UNLOCKED_PLAYERS", "0").Split(',').Select(int.Parse).ToList();
	}

	/// <summary>
	/// Takes the price and unlocks a random locked character; without the coins, or with none
	/// locked, nothing changes.
	/// </summary>
	public void UnlockRandomCharacter()
	{
		List<int> unlocked = PlayerPurchaseManager.GetUnlocked();
		if (IStore.GetBalance("vc") >= CHARACTER_PRICE && unlocked.Count < CHARACTER_COUNT)
		{
			IStore.Give("vc", -CHARACTER_PRICE);
			GlobalData.lastUnlockedPlayerInfo = GameBehaviour.UniqueRandomNumber(CHARACTER_COUNT, unlocked);
			PlayerPrefs.SetString("UNLOCKED_PLAYERS", string.Join(",", unlocked));
		}
	}
}
