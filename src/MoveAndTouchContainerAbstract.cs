/*
 * Drag-scrolls a target transform along one axis when the mouse is used on this object's collider,
 * then lets it coast and snap back inside a min/max range. OnMouseDown starts a hold, Update moves
 * target by the pointer's per-frame world delta, and OnMouseUp turns the whole drag into momentum
 * that Update spends and decays. A release with no large frame movement calls OnPressed instead.
 */
using UnityEngine;
using Holoville.HOTween;
	
public abstract class MoveAndTouchContainerAbstract : MonoBehaviour {
	//Camera
	public Camera cam;
	public SCROLLTYPE type;
	public Transform target;	

	/// <summary>
	/// isMove becomes true once any frame's drag exceeds 0.05 world units, and it decides press
	/// versus scroll on release.
	/// </summary>
	private bool isHold = false;
	private bool isMove = false;
	private bool hide;

	private Vector3 origin;
	private float ddis;
	private Vector3 prePos;
	private BoxCollider2D box;
	private Vector3 momentum;
	public EaseType anitype = EaseType.EaseOutExpo;
	
	public enum SCROLLTYPE {HORIZONTAL = 0, VERTICAL = 1};
	
	public float lengthOfScroll = 1;
	/// <summary>
	/// These bound target's y or x, depending on type, and setBox replaces them.
	/// </summary>
	private float minBox = -1;
	private float maxBox = 1;
	
	
	void Start() {
		if (cam == null) {
			cam = Camera.main;
		}
		Prepare ();
	}
	
	public abstract void Prepare();

	Vector3 posPress;

	void OnMouseDown() {
		posPress = target.position;
		prePos = cam.ScreenToWorldPoint (Input.mousePosition);
		isHold = true;
		isMove = false;
		StartHold ();
	}
	
	public abstract void StartHold();
	
	public Vector3 getMousePos() {
		return cam.ScreenToWorldPoint (Input.mousePosition);
	}
	
	void OnMouseUp() {
		isHold = false;
		FinishHold ();
		// Momentum is the full drag displacement since the press. For example, a press at y 0
		// released at y 0.8 gives 0.8.
		momentum = target.position - posPress;
		momentum.z = 0;
		

		// prePos becomes the rest position, clamped to the box. Past an edge the momentum is
		// dropped, so AnimationIn eases back to that edge.
		prePos = target.position;
		if (type == SCROLLTYPE.VERTICAL) {
			if (target.position.y > maxBox) {
				prePos.y = maxBox;
				momentum = Vector3.zero;
			}

			if (target.position.y < minBox){
				prePos.y = minBox;
				momentum = Vector3.zero;
			}
			momentum.x = 0;
		
			
		} else {
			if (target.position.x > maxBox){
				prePos.x = maxBox;
				momentum = Vector3.zero;
			}

			if (target.position.x < minBox) {
				prePos.x = minBox;
				momentum = Vector3.zero;
			}
			momentum.y = 0;
			
		}

		// A drag with momentum coasts in Update, while a zero-momentum one, such as a release past
		// the box, is eased to prePos.
		if (!isMove) {
			OnPressed ();
		} else {
			if (momentum == Vector3.zero) {
				AnimationIn();
			}
		}
	}

	public void disableHold() {
		isHold = false;
	}
	
	void Update() {
		if (isHold) {
			Vector3 v = cam.ScreenToWorldPoint (Input.mousePosition);
			v.z = target.position.z;
			if (type == SCROLLTYPE.VERTICAL) {
				v.x = target.position.x;
				ddis = v.y - prePos.y;
				// Vertical drags move target by twice the pointer delta, and horizontal drags by
				// exactly the delta.
				target.position += Vector3.up * ddis * 2;
			} else {
				v.y = target.position.y;
				ddis = v.x - prePos.x;
				target.position += Vector3.right * ddis;
			}
			
			if (Mathf.Abs(ddis) > 0.05f) {
				isMove = true;
			}
			
			// Keeping the last pointer position means each frame applies only its new delta.
			prePos = v;
			Holding();
		}

		if (momentum != Vector3.zero) {
			// Applies a tenth of the remaining momentum and decays it by 5%, e.g. 1.0 moves 0.1
			// then becomes 0.95; it stops below 0.01, or outside the box and eases back.
			target.position += momentum / 10;
			if (momentum.magnitude <= 0.01f) {
				momentum = Vector3.zero;
			} else {
				momentum = momentum * 0.95f;
			}

			// Coasting past a bound stops the momentum, and the snap-back tween starts only once
			// the hold has ended.
			if (type == SCROLLTYPE.VERTICAL) {
				if (target.position.y > maxBox){
					momentum = Vector3.zero;
					if (!isHold)
						Animation(new Vector3(target.position.x, maxBox, target.position.z));
				}
				
				if (target.position.y < minBox){
					momentum = Vector3.zero;
					if (!isHold)
						Animation(new Vector3(target.position.x, minBox, target.position.z));
				}
			} else {
				if (target.position.x > maxBox){
					momentum = Vector3.zero;
					if (!isHold)
						Animation(new Vector3(maxBox, target.position.y, target.position.z));
				}
				
				if (target.position.x < minBox) {
					momentum = Vector3.zero;
					if (!isHold)
						Animation(new Vector3(minBox, target.position.y, target.position.z));
				}
			}

		}
	}

	public void AnimationIn() {
		TweenParms parms = new TweenParms();
		parms.Prop("position", prePos);
		parms.Ease(anitype);
		HOTween.To (target,0.5f, parms);
	}
	public void setBox(float _min, float _max) {
		minBox = _min;
		maxBox = _max;
	}

	public void Animation(Vector3 v) {
		TweenParms parms = new TweenParms();
		parms.Prop("position", v);
		parms.Ease(anitype);
		HOTween.To (target,0.5f, parms);
	}
	
	public abstract void Holding();
	
	public abstract void FinishHold();
	
	public abstract void OnPressed();
	
}
