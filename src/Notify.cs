using UnityEngine;
using UnityEngine.UI;

namespace Notification
{
	public enum TYPE
	{
		ERROR,
		ERROR_REVIVAL
	}

	public class Notify : MonoBehaviour
	{
		public static Notify Instance;

		public GameObject popUp;
		public Text title;
		public Text message;

		private void Awake()
		{
			if (Notify.Instance == null)
			{
				Notify.Instance = this;
			}
		}

		public static void OpenPopUp(string title, string message, TYPE type)
		{
			Notify.Instance.title.text = title;
			Notify.Instance.message.text = message;
			Notify.Instance.popUp.SetActive(true);
		}
	}
}
