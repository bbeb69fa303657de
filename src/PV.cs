using UnityEngine;

/// <summary>
/// Values made once and shared, so the frames do not make them again.
/// </summary>
public class PV
{
	public static readonly Vector3 VECTOR_0 = Vector3.zero;

	public static readonly WaitForSeconds WAIT_FOR_P2 = new WaitForSeconds(.2f);
}
