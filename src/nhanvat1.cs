using UnityEngine;

/// <summary>
/// Second persistent character, placed in man4 and removed on home.
/// </summary>
public class nhanvat1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName == "home") {
			Destroy (gameObject);
		}else if(Application.loadedLevelName == "man4"){
			gameObject.transform.position=new Vector3(-0.55f,-0.2f,0);
		}
	}
}
