using UnityEngine;

/// <summary>
/// Starts this object's AudioSource 1.5 seconds after the scene starts.
/// </summary>
public class intro : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AudioSource as1 = GetComponent<AudioSource> ();
		as1.PlayDelayed (1.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
