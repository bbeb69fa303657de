using UnityEngine;

public class SoundManager : MonoBehaviour
{
	private const string SOUND_OFF = "SOUND_OFF";

	public static SoundManager Instance;

	public AudioClip buttonSound;
	public AudioClip scoreCollect;
	public AudioClip giveStar;

	private void Awake()
	{
		if (SoundManager.Instance == null)
		{
			SoundManager.Instance = this;
		}
	}

	/// <summary>
	/// Sound is on until the player turns it off; the setting is kept.
	/// </summary>
	public void PlaySound(AudioClip clip)
	{
		if (PlayerPrefs.GetInt(SOUND_OFF) == 0)
		{
			AudioSource.PlayClipAtPoint(clip, PV.VECTOR_0);
		}
	}

	public void ToggleSound(System.Action<bool> onToggled)
	{
		bool isSoundOn = PlayerPrefs.GetInt(SOUND_OFF) == 1;
		PlayerPrefs.SetInt(SOUND_OFF, isSoundOn ? 0 : 1);
		onToggled(isSoundOn);
	}
}
