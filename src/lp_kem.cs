using UnityEngine;

/// <summary>
/// Cream tool: while held it shows sprite2 and enables filling on matna; FinishHold stops filling,
/// and End brings back sprite1.
/// </summary>
public class lp_kem : CanHold{
	public Sprite sprite1;
	public Sprite sprite2;
	public matna mat_na;
	private SpriteRenderer render;
	public override void Prepare(){
		render = GetComponent<SpriteRenderer>();
	}
	
	public override void StartHold(){
		render.sprite = sprite2;
		mat_na.setCanFill(true);
		HintController.current.hide ();
	}
	public override void FinishHold(){
		mat_na.setCanFill(false);
	}
	
	public override void End(){
		render.sprite = sprite1;
	}
}
