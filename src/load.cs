using UnityEngine;
using System.Collections;

/// <summary>
/// For the first four loads counted in the static paraGlobal.admod, it shows a loading screen for 2
/// seconds, then an interstitial and the banner, and always activates cam afterwards.
/// </summary>
public class load : MonoBehaviour {

	public GameObject cam;
	public GameObject loading;
	IEnumerator loadd(){
		if (paraGlobal.admod < 4) {
			loading.SetActive(true);
			yield return new WaitForSeconds(2f);
			Admob.showInterBanner();
			yield return new WaitForSeconds(0.1f);
			loading.SetActive(false);
			Admob.showBanner ();
		}
		paraGlobal.admod++;
		if (cam != null) {
			cam.SetActive (true);
		}

	}
	void Start () {
		Admob.hideBanner ();
		StartCoroutine ("loadd");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
