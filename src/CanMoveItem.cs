/*
 * Moves its object with one-second HOTween tweens between its starting position and a target that
 * subclasses assign in prepare. Start records the origin and zeroes target before calling prepare,
 * so prepare may overwrite it.
 */
using UnityEngine;
using Holoville.HOTween;

public abstract class CanMoveItem : MonoBehaviour {
	
	public EaseType type = EaseType.EaseOutExpo;
	private Vector3 origin;
	
	protected Vector3 target;
	private bool isMove;
	
	void Start() {
		
		origin = this.transform.position;
		target = Vector3.zero;
		prepare ();
	}
	
	public abstract void prepare();
	
	public void AnimationIn() {
		// A call made while a tween is running is dropped. The completion handler clears the flag
		// before it runs the subclass callback.
		if (!isMove) {
			isMove = true;
			TweenParms parms = new TweenParms();
			parms.Prop("position", target);
			parms.Ease(type);
			parms.OnComplete(_endAnimationIn);
			HOTween.To (transform, 1, parms);
		}
	}
	
	public void AnimationOut () {
		if (!isMove) {
			isMove = true;
			TweenParms parms = new TweenParms();
			parms.Prop("position", origin);
			parms.Ease(type);
			parms.OnComplete(_endAnimationOut);
			HOTween.To (transform, 1, parms);
		}
	}
	
	void _endAnimationOut() {
		isMove = false;
		endAnimationOut ();
	}
	
	void _endAnimationIn() {
		isMove = false;
		endAnimationIn ();
	}
	
	public abstract void endAnimationIn();
	
	public abstract void endAnimationOut();
	
}
