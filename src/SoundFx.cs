using UnityEngine;

public class SoundFx : MonoSingleton<SoundFx>
{
	public AudioSource audioSource;
	// A placeholder for the click sound.
	public AudioClip clipClick = new AudioClip { name = "click" };

	public void PlayClick()
	{
		if(MonoSingleton<GameInfo>.Instance.UseSound)
			audioSource.PlayOneShot(clipClick);
	}
}
