using UnityEngine;

/// <summary>
/// Single sparkle spawner; extra copies destroy themselves.
/// </summary>
public class parti : MonoBehaviour {

	public static parti current;
	private GameObject a;
	public GameObject par;
	void Start () {
		// Set in Start, so calls from Awake of other objects may find it null.
		if(current ==null){
			current=this;
		}else{
			Destroy(gameObject);
		}
	}
	public void initPar(Vector3 pos){
		a =(GameObject) Instantiate (par,pos,Quaternion.identity);
		// Effects become children of this object and go with it.
		a.transform.parent = gameObject.transform;
		
	}
	public void initPar(){
		a =(GameObject) Instantiate (par,Vector3.zero,Quaternion.identity);
		a.transform.parent = gameObject.transform;
	}
}
