using UnityEngine;

/// <summary>
/// Tool that runs its Animator only while held; End then sets the sprite back to sprite1.
/// </summary>
public class nhip : CanHold{
	public Sprite sprite1;
	private SpriteRenderer render;
	private Animator ani;
	
	public override void Prepare(){
		render = GetComponent<SpriteRenderer>();
		ani = GetComponent<Animator> ();
	}
	public override void StartHold(){
		ani.enabled = true;
		HintController.current.hide ();
	}
	public override void FinishHold(){
		ani.enabled = false;
	}
	
	public override void End(){
		render.sprite = sprite1;
	}
}
