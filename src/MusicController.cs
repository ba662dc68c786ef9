using UnityEngine;

public class MusicController : MonoBehaviour 
{
	public static MusicController Instance;
	public AudioSource buttonSound;
	public AudioSource bonusSound;

	void Awake ()
	{
		Instance = this;
	}

	// The sounds play only while SOUND is 1, the setting that _SoundButton saves.
	public void PlayButtonSound ()
	{
		if(PlayerPrefs.GetInt("SOUND").Equals(1))
		{
			buttonSound.Play();
		}
	}

	public void PlayBonusSound ()
	{
		if(PlayerPrefs.GetInt("SOUND").Equals(1))
		{
			bonusSound.Play();
		}
	}
}
