public class CMath
{
	public static float GetPercentage(float value, float percent)
	{
		return value * percent / 100f;
	}
}
