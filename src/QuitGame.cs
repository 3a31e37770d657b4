using UnityEngine;

public class QuitGame : MonoBehaviour {

	public GameObject popup;
	// Update is called once per frame
	void Update () {
		// The activeSelf check keeps repeated back presses from re-enabling an open dialog.
		if (Input.GetKeyDown(KeyCode.Escape) && !popup.activeSelf)
        {
			// Input is blocked while the quit dialog is open.
			paraGlobal.enablePress = false;
			popup.SetActive (true);
        }
	}
}
