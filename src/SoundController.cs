/*
 * Plays menu music and the boost sound through two AudioSources. Awake publishes the instance in
 * Static, so callers need it awake first. Each music method swaps the clip on the single music
 * source and restarts playback.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public static SoundController Static;

	public AudioSource musicSource;
	public AudioSource boostSource;
	public AudioClip mainMenuClip;
	public AudioClip vehicleSelectionClip;
	public AudioClip environmentSelectionClip;

	void Awake () {
		Static = this;
	}

	public void PlayMainMenu () {
		PlayMusic (mainMenuClip);
	}

	public void playVS () {
		PlayMusic (vehicleSelectionClip);
	}

	public void PlayES () {
		PlayMusic (environmentSelectionClip);
	}

	void PlayMusic (AudioClip clip) {
		musicSource.clip = clip;
		musicSource.Play ();
	}

	// Called every frame while boosting, so it only starts the sound once.
	public void PlayBoost () {
		if (!boostSource.isPlaying) {
			boostSource.Play ();
		}
	}

	public void stopbos () {
		boostSource.Stop ();
	}
}
