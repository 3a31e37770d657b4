using UnityEngine;

/// <summary>
/// Gate scene logic: skips the intro once the terms have been accepted.
/// </summary>
public class CheckRun : MonoBehaviour {

	public GameObject intro;
	void Start () {
		// A nonzero CheckTermsOfUse value means accepted; the default 0 shows the intro and hides
		// this object.
		if (PlayerPrefs.GetInt ("CheckTermsOfUse", 0) != 0) {
			intro.SetActive(false);
		}else{
			
			gameObject.SetActive(false);
			intro.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
