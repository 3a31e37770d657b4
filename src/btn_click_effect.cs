/*
 * Turns a mouse press into one guarded click: it turns particles off, plays an optional
 * grow-then-shrink scale pulse, then clears the guard and calls the subclass's OnClicked.
 */
using UnityEngine;
using Holoville.HOTween;

public abstract class btn_click_effect : HoTweenObject {

	private bool isClick;
	public abstract void OnClicked (); 
	public float timeEffect=0.5f;
	public bool effect=true;

	void OnMouseDown () {
		// isClick ignores repeat presses until _EndAnimation runs, so OnClicked fires once per
		// click.
		if (!isClick) {
			isClick = true;
			paraGlobal.EnableParticle = false;
			if (GM.current != null)
				GM.current.destroyParticles ();
			if (effect)
				AnimationOut ();
			else
				Invoke("_EndAnimation",timeEffect);
			
		}
	}

	public void AnimationOut () {
		TweenParms _toParams = new TweenParms ();
		_toParams.Prop ("localScale", new Vector3 (1.2f, 1.2f, 1.0f));
		_toParams.Ease(type);
		_toParams.OnComplete (_endAnimationOut);
		// Each half takes timeEffect/2, e.g. 0.25 s with the default 0.5, so the whole pulse lasts
		// timeEffect.
		HOTween.To (transform, timeEffect/2, _toParams);
	}

	private void _endAnimationOut () {
		TweenParms _toParams = new TweenParms ();
		_toParams.Prop ("localScale", new Vector3 (1.0f, 1.0f, 1.0f));
		_toParams.Ease(type);
		_toParams.OnComplete (_EndAnimation);
		HOTween.To (transform, timeEffect/2, _toParams);
	}
		
	private void _EndAnimation () {
		isClick = false;
		OnClicked ();
	}
}
