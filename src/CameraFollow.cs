/*
 * Fixes the main camera's aspect ratio at start and toggles the assigned object with each Escape
 * press.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public GameObject action;
	public float scalesize=1.6666666f;
	private bool checkPlay;
	void Start () {
		Camera.main.aspect = scalesize;
	}
	
	// Update is called once per frame
	void Update () {
		// Escape flips the object's current active flag and does nothing when action is
		// unassigned.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(action != null){
				if(action.activeSelf){
					action.SetActive(false);
				}else{
					action.SetActive(true);
				}
			}
		}
	}
}
