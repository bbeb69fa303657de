public class GlobalData
{
	public static bool isInTutorial;

	public static bool isInPause;

	/// <summary>
	/// The index of the character unlocked last.
	/// </summary>
	public static int lastUnlockedPlayerInfo;
}
