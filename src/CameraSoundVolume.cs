/*
 * Plays this object's music at the saved MusicVolumeLevel, or 0.2 when none is saved, ignoring the
 * listener volume, and unpauses all audio.
 */
using UnityEngine;

public class CameraSoundVolume : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().ignoreListenerVolume = true;
		VolumeChanged();
		GetComponent<AudioSource>().Play();
		AudioListener.pause = false;
	}

	public void VolumeChanged(){
		GetComponent<AudioSource>().volume = PlayerPrefs.HasKey("MusicVolumeLevel") ? PlayerPrefs.GetFloat("MusicVolumeLevel") : 0.2f;
	}
}
