/*
 * Plays background music from the AudioSource on the same object: Start plays it, musicPlayerOnOff
 * pauses or resumes with clip 0, and loadingSceneMusic plays clip 1.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {

	public static MusicPlayer instance;

	public AudioClip[] totalMusic;


	private AudioSource audio;

	void Start(){
		instance = this;
		audio = this.gameObject.GetComponent<AudioSource> ();
		audio.Play ();
	}

	public void musicPlayerOnOff(){
		if (!GameManager.isMusicOnOff () && totalMusic.Length != 0) {
			audio.Pause ();
		} else {
			audio.clip = totalMusic [0];
			audio.UnPause ();
		}
	}

	public void loadingSceneMusic(){
		if (!GameManager.isMusicOnOff () && totalMusic.Length != 0) {
			audio.Pause ();
		}else {
			audio.clip = totalMusic [1];
			audio.Play ();
		}
	}
}
