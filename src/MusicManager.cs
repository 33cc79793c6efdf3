/*
 * Keeps one music player alive across scene loads; a later duplicate hands its clip to the
 * survivor and then destroys itself.
 */
using UnityEngine;
public class MusicManager : MonoBehaviour {

	static MusicManager _instance = null;
	public static MusicManager Instance { 
		get { 
			return _instance; 
		} 
	}
	
	// Use this for initialization
	void Awake () {
		if (_instance != null && _instance != this) {
			_instance.StartNewTrack(audio.clip);
			Destroy(this.gameObject);
		}
		else {
			_instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
	}

    public void StartNewTrack(AudioClip clip) {
		// Passing the clip already playing leaves it running uninterrupted.
		if (clip != audio.clip) {
			audio.Stop ();
			audio.clip = clip;
			audio.Play ();
		}
    }
}
