using UnityEngine;

/// <summary>
/// Click loads scene man, first destroying par when set.
/// </summary>
public class next : MonoBehaviour {

	public string man;
	public GameObject par;
	void Start () {
	
	}
	void OnMouseDown(){
		if(par!=null){
			Destroy(par);
		}
		Application.LoadLevel (man);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
