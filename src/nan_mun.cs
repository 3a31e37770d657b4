using UnityEngine;

/// <summary>
/// Tool that only swaps sprites: sprite2 while held and sprite1 after End, hiding the hint when a
/// hold starts.
/// </summary>
public class nan_mun : CanHold{
	public Sprite sprite1;
	public Sprite sprite2;
	private SpriteRenderer render;
	
	public override void Prepare(){
		render = GetComponent<SpriteRenderer>();
	}
	public override void StartHold(){
		render.sprite = sprite2;
		HintController.current.hide ();
	}
	public override void FinishHold(){
	}
	
	public override void End(){
		render.sprite = sprite1;
	}
}
