using UnityEngine;

/// <summary>
/// Destroys each touching mun object; exactly the 13th removal releases tool 4, hints at tool 5 and
/// enables only its collider.
/// </summary>
public class mun : MonoBehaviour {
	
	private int removed;
	
	void OnTriggerEnter2D(Collider2D coli){
		if(coli.gameObject.tag=="mun"){
			Destroy(coli.gameObject);
			removed++;
			if(removed==13){
				parti.current.initPar();
				tool_controller.current_tool.release_Hold(4);
				tool_controller.current_tool.showHint2(5,0.5f,-1);
				tool_controller.current_tool.setBox(5);
			}
		}
	}
}
