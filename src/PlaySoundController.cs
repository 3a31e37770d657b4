/*
 * Plays an audio source, either at once or after a delay, only while the stored Sound preference
 * is 0.
 */
using UnityEngine;

public class PlaySoundController : MonoBehaviour {

	public AudioSource source;
	public bool isNowPlay;
	public float time=0;
	private float sec;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Setting isNowPlay starts a one-shot timer: once sec reaches time, the sound plays once
		// and the flag and counter reset.
		if(isNowPlay){
			sec+=Time.deltaTime;
			if(sec>=time){
				
				if(PlayerPrefs.GetInt("Sound")==0){
					source.Play();
				}
			
				isNowPlay=false;
				sec=0;
			}

		}

		
	}
	public void Play(){

		if(PlayerPrefs.GetInt("Sound")==0){
			source.Play();
		}
	}
	public void Stop(){

		if(PlayerPrefs.GetInt("Sound")==0){
			source.Stop();
		}
	}
}
