using UnityEngine;

/// <summary>
/// Scene singleton that spawns the par sparkle prefab at a given point or at the origin and parents
/// it under itself.
/// </summary>
public class parti : MonoBehaviour {

	public static parti current;
	private GameObject sparkle;
	public GameObject par;
	void Start () {
		// A later instance destroys itself, so current keeps the first one.
		if(current ==null){
			current=this;
		}else{
			Destroy(gameObject);
		}
	}
	public void initPar(Vector3 pos){
		sparkle =(GameObject) Instantiate (par,pos,Quaternion.identity);
		sparkle.transform.parent = gameObject.transform;
		
	}
	public void initPar(){
		sparkle =(GameObject) Instantiate (par,Vector3.zero,Quaternion.identity);
		sparkle.transform.parent = gameObject.transform;
	}
}
