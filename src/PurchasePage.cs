using UnityEngine;

public class PurchasePage : MonoBehaviour
{
	public static PurchasePage Instance;

	public GameObject removeADButton;

	private void Awake()
	{
		if (PurchasePage.Instance == null)
		{
			PurchasePage.Instance = this;
		}
	}
}
