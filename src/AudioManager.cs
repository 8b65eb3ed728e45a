/*
 * Keeps one audio player for the whole game. The first instance to wake becomes AudioManager.aud
 * and survives scene loads, and any later copy destroys itself. Music loops on musicSource,
 * effects play as one-shots on fxSource, and both volumes start from saved preferences.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public static AudioManager aud;

	public AudioSource musicSource;
	public AudioSource fxSource;

	public AudioClip menuAudio;
	public AudioClip[] DrivingAudio;
	public AudioClip truckStartFX;
	public AudioClip investmentFX;
	public AudioClip coinsDoubleFX;

	void Awake ()
	{
		if (aud != null && aud != this) {
			Destroy (gameObject);
			return;
		}
		aud = this;
		DontDestroyOnLoad (gameObject);
		// The volumes the settings screen saved.
		ToggleMusic (PlayerPrefs.GetFloat ("Volume", 0.5f));
		ToggleFX (PlayerPrefs.GetFloat ("SFX", 0.5f));
	}

	public void PlayMusic (AudioClip clip)
	{
		musicSource.clip = clip;
		musicSource.loop = true;
		musicSource.Play ();
	}

	public void PlayFX (AudioClip clip)
	{
		fxSource.PlayOneShot (clip);
	}

	public void ToggleMusic (float volume)
	{
		musicSource.volume = volume;
	}

	public void ToggleFX (float volume)
	{
		fxSource.volume = volume;
	}
}
