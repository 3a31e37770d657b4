using UnityEngine;

/// <summary>
/// Object the player drags with the pointer; it goes back to where it started when let go.
/// </summary>
public abstract class Holdable : MonoBehaviour {

	private Vector3 origin;
	private bool isHold;

	void Start () {
		origin = transform.position;
		Prepare ();
	}

	public abstract void Prepare();

	public abstract void StartHold();

	public abstract void Holding();

	public abstract void Moving();

	public abstract void FinishHold();

	public abstract void End();

	void OnMouseDown () {
		isHold = true;
		StartHold ();
	}

	void Update () {
		if (isHold) {
			// Follows the pointer and keeps its own z.
			Vector3 v = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			v.z = transform.position.z;
			if (v != transform.position) {
				transform.position = v;
				Moving ();
			}
			Holding ();
		}
	}

	void OnMouseUp () {
		if (isHold) {
			isHold = false;
			FinishHold ();
			transform.position = origin;
		}
	}

	/// <summary>
	/// Ends the tool's turn: lets it go if held, then End.
	/// </summary>
	public void releaseHold () {
		OnMouseUp ();
		End ();
	}
}
