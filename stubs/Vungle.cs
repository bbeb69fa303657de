// Stand-in for the Vungle SDK, an ad service that is not rebuilt: an ad is there once initialised, and
// playing it raises onAdFinishedEvent.
using System;
using System.Collections.Generic;

public class AdFinishedEventArgs
{
	public bool IsCompletedView;
}

public static class Vungle
{
	/// <summary>The switch: the player closes the video early.</summary>
	public static bool closeEarly;
	private static bool initialised;

	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

	public static void init(string androidAppId, string iosAppId, string windowsAppId) => initialised = true;

	public static bool isAdvertAvailable() => initialised;

	public static void playAdWithOptions(Dictionary<string, object> options)
	{
		Console.WriteLine(closeEarly ? "[Vungle] video closed early" : "[Vungle] video watched");
		onAdFinishedEvent?.Invoke(new AdFinishedEventArgs { IsCompletedView = !closeEarly });
	}
}
