using UnityEngine.Analytics;

public class AnalyticsService
{
	public static void Report(string eventName)
	{
		Analytics.CustomEvent(eventName);
	}
}
