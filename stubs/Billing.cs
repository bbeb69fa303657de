// Stand-in for the app store's billing, which is not rebuilt: it answers unpaid, so nothing is bought
// and nothing is restored. Only a test may make it pay.
using System;
using System.Collections.Generic;

public static class Billing
{
	internal static bool pays;
	private static List<string> bought = new List<string>();

	/// <summary>True when the player paid.</summary>
	public static bool Buy(string product)
	{
		Console.WriteLine($"[Billing] {product}: {(pays ? "paid" : "not paid")}");
		if (pays)
		{
			bought.Add(product);
		}
		return pays;
	}

	/// <summary>What the player has bought before.</summary>
	public static string[] Restore()
	{
		Console.WriteLine($"[Billing] restore: {bought.Count} bought");
		return bought.ToArray();
	}
}
