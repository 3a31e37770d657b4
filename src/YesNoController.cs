using UnityEngine;

/// <summary>
/// Confirmation button that grows to 1.2 scale under the pointer; Yes quits the app and No hides
/// the dialog two parents up.
/// </summary>
public class YesNoController : MonoBehaviour {

	public bool yes;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseEnter(){
		transform.localScale=new Vector3(1.2f,1.2f,1);
	}
	void OnMouseExit(){
		transform.localScale=new Vector3(1,1,1);
	}
	void OnMouseUpAsButton(){
		if (yes) {
			Yes();
		}else{
			No();
		}
		transform.localScale=new Vector3(1,1,1);
	}
	void Yes(){
		Application.Quit ();
	}
	void No(){
		transform.parent.parent.gameObject.SetActive (false);
	}
}
