using UnityEngine;
/// <summary>
/// Scene-wide registry for the tool objects. It caches each tool's BoxCollider2D and CanHold, keeps
/// one collider enabled at a time so only that tool can be picked up, and routes hint placement and
/// cover texture changes. Other scripts reach it through the static current_tool once Start has
/// run.
/// </summary>
public class tool_controller : MonoBehaviour {

	public GameObject[] objects;
	private CanHold[] tools;
	private BoxCollider2D[] boxs;
	public static tool_controller current_tool;
	public Texture2D[] tex;
	public CanEraseable canEarse;

	void Start () {
		if (current_tool == null) {
			current_tool=this;
		}else{
			Destroy(gameObject);
		}
		init();
		showHint1(0,0.3f,1f);

	}
	
	private void init(){
		
		boxs=new BoxCollider2D[objects.Length];
		tools=new CanHold[objects.Length];
		for (int i=0; i<objects.Length; i++) {
			boxs[i] = objects[i].GetComponent<BoxCollider2D>();
			tools[i] = objects[i].GetComponent<CanHold>();
		}
		// Only tool 0 is enabled here; the other colliders keep their scene setting until the
		// first setBox call.
		boxs [0].enabled = true;
	}
	public void setBox(int id){
		boxs [id].enabled = true;
		for(int i=0;i<objects.Length;i++){
			// Skips objects that have no BoxCollider2D.
			if (i != id && boxs[i] != null) {
				boxs[i].enabled = false;		
			}
		}
	}
	public void release_Hold(int id){
		tools [id].releaseHold ();

	}
	/// <summary>
	/// Indexes into tex; for example, matna passes 1, 2 or 4.
	/// </summary>
	public void setCoverTex(int id){
		canEarse.setCoverText (tex [id]);
	}
	public void showHint1(int id,float offsetUp,float offsetRight){
		// Hint goes offsetUp up and offsetRight right of the tool; -1 places it to the left.
		HintController.current.showHintOne (objects[id].transform.position + Vector3.up * offsetUp + Vector3.right *offsetRight);
	}
	public void showHint2(int id,float offsetUp,float offsetRight){
		HintController.current.showHintTwo (objects[id].transform.position + Vector3.up * offsetUp + Vector3.right * offsetRight);

	}
	// Update is called once per frame
	void Update () {
	
	}
}
