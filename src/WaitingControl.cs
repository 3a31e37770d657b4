/*
 * After time seconds it loads nameScene, first advancing a Level preference of 2 to 3 and setting
 * Scene to 3.
 */
using UnityEngine;

public class WaitingControl : MonoBehaviour {

	public float time;
	public string nameScene;
	void Start () {

		if (PlayerPrefs.GetInt ("Level", 1) == 2) {
			
			PlayerPrefs.SetInt("Level",3);
		}
		PlayerPrefs.SetInt ("Scene", 3);
		Invoke ("NextScene", time);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void NextScene(){
		Application.LoadLevel (nameScene);
		
		
	}
}
