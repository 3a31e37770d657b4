using UnityEngine;

/// <summary>
/// Destroys each touching longmay object; exactly the 16th releases tool 5, hints at tool 6,
/// enables its collider and switches to cover texture 2.
/// </summary>
public class nho_long_may : MonoBehaviour {
	
	private int removed;
	
	void OnTriggerEnter2D(Collider2D coli){
		if(coli.gameObject.tag=="longmay"){
			Destroy(coli.gameObject);
			removed++;
			if(removed==16){
				parti.current.initPar();
				tool_controller.current_tool.release_Hold(5);
				tool_controller.current_tool.showHint2(6,0.5f,-1);
				tool_controller.current_tool.setBox(6);
				tool_controller.current_tool.setCoverTex(2);
			}
		}
	}
}
