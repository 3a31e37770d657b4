using UnityEngine;

/// <summary>
/// Holding shows dua, hides the hint and releases tool 7; six seconds later, next points the hint
/// at tool 1, enables only its collider, sets cover texture 4 and hides dua1.
/// </summary>
public class dualeo : CanHold{
	public GameObject dua;
	public GameObject dua1;
	
	public override void StartHold(){
		dua.SetActive (true);
		HintController.current.hide ();
		tool_controller.current_tool.release_Hold (7);
		Invoke ("next", 6);
	}
	
	void next(){
		tool_controller.current_tool.showHint2 (1,0.5f,-1);
		tool_controller.current_tool.setBox (1);
		tool_controller.current_tool.setCoverTex (4);
		dua1.SetActive (false);
	}
	
}
