/*
 * Animates a popup in on enable and out before disabling, showing and hiding midbg with it. Start
 * saves the initial pose, and OnDisable restores it so the next enable animates from the same
 * pose. AnimationIn tweens to half a unit above the camera position captured in OnEnable, with
 * unit scale and zero rotation. AnimationOut tweens to y 10 and then disables both objects.
 */
using UnityEngine;
using Holoville.HOTween;

public class PopupAni : MonoBehaviour {
	
	private Vector3 origin_pos;
	private Quaternion origin_rot;
	private Vector3 origin_sca;
	public GameObject midbg;

	private Vector3 camera_pos;

	// Use this for initialization
	void Start () {
		origin_pos = transform.position;
		origin_rot = transform.rotation;
		origin_sca = transform.localScale;
	}

	void OnEnable () {
		if (!midbg.activeSelf)
			midbg.SetActive(true);
		camera_pos = Camera.main.transform.position;
		AnimationIn ();
	}

	void OnDisable () {
		transform.position = origin_pos;
		transform.rotation = origin_rot;
		transform.localScale = origin_sca;
	}

	public void AnimationIn() {
		TweenParms parms = new TweenParms();
		parms.Prop("position", new Vector3(camera_pos.x, camera_pos.y + 0.5f, transform.position.z));
		parms.Prop("rotation", new Vector3(0,0,0));
		parms.Prop("localScale", new Vector3(1,1,1));
		parms.Ease(EaseType.EaseOutExpo);
		HOTween.To (transform,1, parms);
	}
	
	public void AnimationOut () {
		TweenParms parms = new TweenParms();
		parms.Prop("position", new Vector3(0, 10, transform.position.z));
		parms.Prop("rotation", new Vector3(0,0,0));
		parms.Prop("localScale", new Vector3(1,1,1));
		parms.Ease(EaseType.EaseInExpo);
		parms.OnComplete(disable);
		HOTween.To (transform, 1, parms);
	}
	
	public void disable() {
		this.gameObject.SetActive (false);
		if (midbg.activeSelf)
			midbg.SetActive (false);
	}
}
