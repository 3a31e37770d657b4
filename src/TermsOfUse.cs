using UnityEngine;

/// <summary>
/// Click handler: the OK button saves acceptance under CheckTermsOfUse and loads Intro, and any
/// other button opens url.
/// </summary>
public class TermsOfUse : MonoBehaviour {

	public bool ok;
	public GameObject exitDialog;
	public string url;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseUpAsButton(){
		if (ok) {
			PlayerPrefs.SetInt("CheckTermsOfUse", 1);
			Application.LoadLevel("Intro");
		}else{
			Application.OpenURL(url);
		}
	}
}
