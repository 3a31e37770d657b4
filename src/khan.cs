using UnityEngine;

/// <summary>
/// Cloth tool: holding it swaps to sprite2 and lets the matna surface be cleared, with the brush
/// offset 0.5 up. FinishHold and End undo the flag and offset, and End also restores sprite1.
/// </summary>
public class khan : CanHold{
	public Sprite sprite1;
	public Sprite sprite2;
	public matna mat_na;
	private SpriteRenderer render;
	public override void Prepare(){
		render = GetComponent<SpriteRenderer>();
	}
	
	public override void StartHold(){
		render.sprite = sprite2;
		mat_na.setCanClear (true);
		mat_na.setAdjust (new Vector3 (0, 0.5f, 0));
		HintController.current.hide ();
	}
	
	public override void FinishHold(){
		mat_na.setCanClear (false);
		mat_na.setAdjust (new Vector3 (0,0,0));
	}
	
	public override void End(){
		render.sprite = sprite1;
		mat_na.setAdjust (new Vector3 (0,0,0));
	}
}
