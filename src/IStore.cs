using UnityEngine;

/// <summary>
/// The player's coins ("vc") and purchases, kept in PlayerPrefs; purchases go through billing.
/// </summary>
public class IStore
{
	public static void Give(string item, int amount)
	{
		PlayerPrefs.SetInt(item, IStore.GetBalance(item) + amount);
	}

	public static int GetBalance(string item)
	{
		return PlayerPrefs.GetInt(item);
	}

	public static bool IsPurchased(string product)
	{
		return PlayerPrefs.GetInt(product) == 1;
	}

	public static void Buy(string product)
	{
		if (Billing.Buy(product))
		{
			IStore.Bought(product);
		}
	}

	public static void Restore()
	{
		foreach (string product in Billing.Restore())
		{
			IStore.Bought(product);
		}
	}

	private static void Bought(string product)
	{
		PlayerPrefs.SetInt(product, 1);
		AdService.CheckToRemoveAd();
	}
}
