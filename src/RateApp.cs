public class RateApp
{
	/// <summary>
	/// While the rate offer waits to be shown, the incentive bonus is not offered for a video.
	/// </summary>
	public static bool isNeedToShow;
}
