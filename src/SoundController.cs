/*
 * Plays clips through the single AudioSource on this object, picking them by fixed index from
 * music and soundEffects. The inspector arrays must therefore reach index 21 and index 10
 * respectively. Starting any clip replaces the one playing.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	[SerializeField]
	private AudioClip[] music;
	[SerializeField]
	private AudioClip[] soundEffects;
	private AudioClip currentlyPlaying;

	public void SetClip(AudioClip ac) {
		currentlyPlaying = ac;
		PlaySound();
	}

	private void PlaySound() {
		AudioSource audio = GetComponent<AudioSource>();
		audio.clip = currentlyPlaying;
		audio.Play();
	}

	private void StopSound() {
		AudioSource audio = GetComponent<AudioSource>();
		audio.Stop();
	}

	public void PlayComputerPowerOffSound() {
		SetClip(soundEffects[9]);
		PlaySound();
	}

	public void HangUpPhone() {
		SetClip(soundEffects[6]);
		PlaySound();
	}

	public void PlayScaryNoise() {
		SetClip(soundEffects[20]);
		PlaySound();
	}

	public void StopDarkRoomNoise() {
		// Stops whatever the source is playing, not only the dark-room clip.
		StopSound();
	}

	public void PlayDarkRoomNoise() {
		SetClip(soundEffects[21]);
		PlaySound();
	}

	public void PlayPartyMusic() {
		SetClip(music[10]);
		PlaySound();
	}
}
