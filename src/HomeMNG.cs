using UnityEngine;

/// <summary>
/// Home screen component whose only job is hiding the ad banner when the scene starts.
/// </summary>
public class HomeMNG : MonoBehaviour {
	//start function
	void Start() {
		//hide banner of ad
		Admob.hideBanner();
	}
}
