using UnityEngine;
/// <summary>
/// Plays the game's sounds. Its sources are made with RCC_CreateAudioSource, so they follow the
/// "sound" setting like every source under "All Audio Sources". The scene fills the clips.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager Instance;
	public AudioClip threeclip, twoclip, oneclip, goclip, buttonclip, gameplayclip;
	public AudioSource _policeaudiosource;
	AudioSource _soundsource;
	AudioSource _gameplaysource;

	void Awake () {
		Instance = this;
		_soundsource = RCC_CreateAudioSource.NewAudioSource (gameObject, "Sounds", 0, 0, 1, null, false, false, false);
		_gameplaysource = RCC_CreateAudioSource.NewAudioSource (gameObject, "GamePlaySound", 0, 0, 1, gameplayclip, true, false, false);
		_policeaudiosource = RCC_CreateAudioSource.NewAudioSource (gameObject, "PoliceSound", 0, 0, 1, null, true, false, false);
	}

	public void threeSound () {
		_soundsource.PlayOneShot (threeclip);
	}
	public void twoSound () {
		_soundsource.PlayOneShot (twoclip);
	}
	public void oneSound () {
		_soundsource.PlayOneShot (oneclip);
	}
	public void goSound () {
		_soundsource.PlayOneShot (goclip);
	}
	public void ButtonSound () {
		_soundsource.PlayOneShot (buttonclip);
	}
	public void StartSecondGamePlaySound () {
		_gameplaysource.Play ();
	}
	public void StopGamePlaySound () {
		_gameplaysource.Stop ();
	}
	public void StoppoliceSound () {
		_policeaudiosource.Stop ();
	}
}
