using UnityEngine;

/// <summary>
/// Erasable face surface whose fill or clear completion advances a fixed sequence of tool steps.
/// dungcu counts finished steps, and each completion runs the branch for the current count. That
/// branch releases a tool, points a hint at the next one, enables only that tool's collider and
/// sometimes swaps the cover texture, then sparkles and increments the count. Step 8 loads the man2
/// scene one second later.
/// </summary>
public class matna : CanEraseable{
	public GameObject matban;
	public GameObject par;
	/// <summary>
	/// Starts at 0 and only increases; counts above 8 match no branch but still sparkle and
	/// increment.
	/// </summary>
	private int dungcu;

	private void fillOK(){
		if (dungcu == 0) {
			tool_controller.current_tool.release_Hold(dungcu);
			tool_controller.current_tool.showHint2(1,0.5f,-1);
			tool_controller.current_tool.setBox(1);
			tool_controller.current_tool.setCoverTex(4);
		} else if (dungcu == 1) {
			tool_controller.current_tool.release_Hold(dungcu);
			tool_controller.current_tool.showHint1(2,0.3f,1);
			tool_controller.current_tool.setBox(dungcu+1);
		} else if (dungcu == 2) {
			tool_controller.current_tool.release_Hold(dungcu);
			tool_controller.current_tool.showHint1(3,0.3f,1);
			tool_controller.current_tool.setBox(dungcu+1);
			tool_controller.current_tool.setCoverTex(1);
		} else if (dungcu == 3) {
			tool_controller.current_tool.release_Hold(dungcu);
			tool_controller.current_tool.showHint2(1,0.5f,-1);
			tool_controller.current_tool.setBox(1);
			tool_controller.current_tool.setCoverTex(4);
		} else if (dungcu == 4) {
			// From here on, the released index no longer equals dungcu; for example, step 4
			// releases tool 1 and moves on to tool 2.
			tool_controller.current_tool.release_Hold(1);
			tool_controller.current_tool.showHint1(2,0.4f,1);
			tool_controller.current_tool.setBox(2);
		} else if (dungcu == 5) {
			tool_controller.current_tool.release_Hold(2);
			tool_controller.current_tool.showHint1(4,0.4f,1);
			tool_controller.current_tool.setBox(4);
		} else if (dungcu == 6) {
			tool_controller.current_tool.release_Hold(6);
			tool_controller.current_tool.showHint2(7,0.5f,-1);
			tool_controller.current_tool.setBox(7);
		} else if (dungcu == 7) {
			tool_controller.current_tool.release_Hold(1);
			tool_controller.current_tool.showHint1(2,0.3f,1);
			tool_controller.current_tool.setBox(2);
		} else if (dungcu == 8) {
			tool_controller.current_tool.release_Hold(2);
			Invoke("nextMan",1);
		}
		parti.current.initPar ();
		dungcu++;
	}
	private void nextMan(){
		// Destroys par before switching to man2.
		Destroy (par);
		Application.LoadLevel ("man2");
	}
	public override void Finish_Clear(){
		fillOK ();
	}
	public override void Finish_Fill(){

		fillOK ();

		// Only fill completions hide matban; clear completions leave it as it is.
		if(matban.activeSelf){
			matban.SetActive(false);
		}

	}

}
