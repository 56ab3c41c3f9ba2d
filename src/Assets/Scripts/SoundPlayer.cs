/*
 * Wraps the AudioSource on its own object as one looping sound channel: Awake stores that source
 * and the static Instance, so both must exist before the other methods are called.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {
	public static SoundPlayer Instance;
	
	private AudioSource loopSource;
	
	private void Awake() {
		Instance = this;
		
		loopSource = GetComponent<AudioSource>();
	}
	
	public void PlayLoopSound(AudioClip clip) {
		loopSource.clip = clip;
		loopSource.loop = true;
		loopSource.Play();
	}
	
	public void SetLoopVolume(float volume) {
		loopSource.volume = volume;
	}
	
	public void StopLoopSound() {
		loopSource.Stop();
	}
}
