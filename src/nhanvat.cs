using UnityEngine;

/// <summary>
/// Character that survives scene loads, moves and scales itself to 0.57 in man3 and man4, and
/// destroys itself once the home scene is loaded.
/// </summary>
public class nhanvat : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName == "home") {
			Destroy (gameObject);
		}else if(Application.loadedLevelName == "man3"){
			gameObject.transform.position=new Vector3(0.58f,0.56f,0);
			gameObject.transform.localScale=new Vector3(0.57f,0.57f,0);
		}else if(Application.loadedLevelName == "man4"){
			gameObject.transform.position=new Vector3(-1.09f,0.86f,0);
			gameObject.transform.localScale=new Vector3(0.57f,0.57f,0);
		}
	}
}
