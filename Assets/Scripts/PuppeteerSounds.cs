using UnityEngine;

/// <summary>
/// Plays one of several audio sources at a time, tracked by currAudioSource; indices must be within
/// Sounds.
/// </summary>
public class PuppeteerSounds : MonoBehaviour {

	public AudioSource[] Sounds;
	
	private int currAudioSource;
	
	// Use this for initialization
	void Start () {
		currAudioSource = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void PlaySound(int SoundIndex) {
		// A request is dropped while the current sound still plays, whereas PlaySoundOverride
		// stops that sound and plays anyway.
		if(!Sounds[currAudioSource].isPlaying) {
			currAudioSource = SoundIndex;
			Sounds[currAudioSource].Play();
		}
	}
	
	public void PlaySoundOverride(int SoundIndex) {
		Sounds[currAudioSource].Stop();
		currAudioSource = SoundIndex;
		Sounds[currAudioSource].Play();
	}
}
