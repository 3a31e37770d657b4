using UnityEngine;

/// <summary>
/// des swaps this object for dua_chuot by activating it and then destroying itself.
/// </summary>
public class dua : MonoBehaviour {

	public GameObject dua_chuot;

	void des(){
		dua_chuot.SetActive (true);
		Destroy (gameObject);
	}

}
