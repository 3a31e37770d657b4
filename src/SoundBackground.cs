/*
 * Keeps a music object alive across scene loads, playing while the Sound preference is 0 and
 * pausing when it becomes 1.
 */
using UnityEngine;

public class SoundBackground : MonoBehaviour {

	public AudioSource source;
	private bool checkPlay;
	void Awake () {
		DontDestroyOnLoad (gameObject);
	}
	void Start () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			source.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// checkPlay records the last applied state, so Play and Pause are called only when the
		// preference changes.
		if(PlayerPrefs.GetInt("Sound")==0 && !checkPlay){
			if(audio!=null){
				audio.Play();
			}
			checkPlay=true;
		}
		if(PlayerPrefs.GetInt("Sound")==1 && checkPlay){
			if(audio!=null){
				audio.Pause();
			}
			checkPlay=false;
		}
	}
}
