// Stand-in for the AppLovin SDK, an ad service that is not rebuilt: a rewarded video loads at once, or
// fails by the switch and says so with the next frame; it answers by a message to the listener object.
using UnityEngine;

public static class AppLovin
{
	/// <summary>The switches: no video loads; the player closes the video early.</summary>
	public static bool loadFails, closeEarly;
	private static bool ready;
	private static string listener;

	public static void SetSdkKey(string sdkKey)
	{
	}

	public static void InitializeSdk() => System.Console.WriteLine("[AppLovin] initialised");

	public static void SetUnityAdListener(string gameObjectName) => listener = gameObjectName;

	public static void LoadRewardedInterstitial()
	{
		ready = !loadFails;
		if (!ready)
		{
			Engine.Later(() => Send("LOADREWARDEDFAILED"));
		}
	}

	public static bool IsIncentInterstitialReady() => ready;

	/// <summary>Not ready again until it is loaded again.</summary>
	public static void ShowRewardedInterstitial()
	{
		ready = false;
		System.Console.WriteLine(closeEarly ? "[AppLovin] video closed early" : "[AppLovin] video watched");
		Send(closeEarly ? "USERCLOSEDEARLY" : "VIDEOSTOPPED");
		Send("HIDDENREWARDED");
	}

	private static void Send(string ev) => GameObject.Find(listener).SendMessage("onAppLovinEventReceived", ev);
}
