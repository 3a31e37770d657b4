using UnityEngine;

/// <summary>
/// Points at the tool to use next with one of two hint objects.
/// </summary>
public class HintController : MonoBehaviour {

	/// <summary>
	/// Set in Awake, since tool_controller shows the first hint in its Start.
	/// </summary>
	public static HintController current;
	public GameObject hintOne;
	public GameObject hintTwo;

	void Awake () {
		current = this;
	}

	public void showHintOne(Vector3 pos) {
		show (hintOne, hintTwo, pos);
	}

	public void showHintTwo(Vector3 pos) {
		show (hintTwo, hintOne, pos);
	}

	private void show(GameObject hint, GameObject other, Vector3 pos) {
		other.SetActive (false);
		hint.transform.position = pos;
		hint.SetActive (true);
	}

	public void hide() {
		hintOne.SetActive (false);
		hintTwo.SetActive (false);
	}
}
