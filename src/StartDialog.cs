using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Drops a dialog panel into view while freezing game time and audio, then restores both when
/// disabled.
/// </summary>
public class StartDialog : MonoBehaviour {

	public GameObject sub;
	private static bool check;
	public GameObject yes;
	public GameObject no;
	public bool checkbanner;
	public GameObject checkShow;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// check is static, so only the first instance to update after a reset runs Move; OnDisable
		// clears it.
		if (!check) {
			check=true;
			Move();
		}
	}
	void OnDisable(){
		// Puts the panel back at y 5 so the next Move drops it in again.
		sub.transform.localPosition = new Vector3 (0, 5, 0);
		check = false;
		Time.timeScale = 1;
		AudioListener.pause=false;
		if (checkbanner) {
			if(checkShow==null || !checkShow.activeSelf){
				Admob.showBanner ();
			}
		}
	}
	void Move(){
		if (checkbanner) {
			Admob.hideBanner ();
		}
		Time.timeScale = 0;
		AudioListener.pause = true;
		// The tween is timescale-independent because timeScale was just set to 0, and a scaled
		// tween would never advance.
		HOTween.To (sub.transform, 1, new TweenParms ().Prop ("localPosition", Vector3.zero).Ease (EaseType.EaseOutBounce )
			.UpdateType(UpdateType.TimeScaleIndependentUpdate).OnComplete(EnableBox));
	}

	void EnableBox(){

	}
}
