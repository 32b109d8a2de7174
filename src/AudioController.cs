using UnityEngine;

/// <summary>
/// Plays the menu music and the sounds, each muted while GameData turns it off.
/// </summary>
public class AudioController : MonoInstance<AudioController>
{
	public AudioSource musicSource;
	public AudioSource soundSource;

	/// <summary>
	/// One clip per AudioType.
	/// </summary>
	public AudioClip[] clips;

	public void play(AudioType type)
	{
		AudioSource source = type == AudioType.MENU ? musicSource : soundSource;
		musicSource.mute = !GameData.isMusicOn;
		soundSource.mute = !GameData.isSoundOn;
		source.clip = clips[(int)type];
		source.Play();
	}

	public void turnOnMusic()
	{
		musicSource.mute = false;
	}

	public void turnOffMusic()
	{
		musicSource.mute = true;
	}

	public void turnOnSound()
	{
		soundSource.mute = false;
	}

	public void turnOffSound()
	{
		soundSource.mute = true;
	}
}
