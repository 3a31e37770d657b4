using UnityEngine;

/// <summary>
/// Shower tool: holding it plays its sound, shows the water effect and fills matna with the brush
/// shifted 0.6 left and 0.3 down. Releasing it or End stops the sound, hides the water and resets
/// the offset, and End also restores sprite1.
/// </summary>
public class voi_sen : CanHold {
	public GameObject phun_nuoc;
	public Sprite sprite1;
	public Sprite sprite2;
	public matna mat_na;
	private SpriteRenderer render;
	
	public override void Prepare(){
		render = GetComponent<SpriteRenderer>();
	}
	
	public override void StartHold(){
		audio.Play();
		render.sprite = sprite2;
		mat_na.setCanFill(true);
		HintController.current.hide ();
		mat_na.setAdjust (new Vector3 (-0.6f, -0.3f, 0));
		phun_nuoc.SetActive(true);
	}
	public override void FinishHold(){
		audio.Stop();
		mat_na.setCanFill(false);
		mat_na.setAdjust (new Vector3 (0,0,0));
		phun_nuoc.SetActive(false);
	}
	
	public override void End(){
		audio.Stop();
		mat_na.setAdjust (new Vector3 (0,0,0));
		render.sprite = sprite1;
		phun_nuoc.SetActive(false);
	}
}
