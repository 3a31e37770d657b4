using UnityEngine;
using Xunit;

// The engine is global state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene with a main camera at the origin.
/// </summary>
public abstract class SceneTest {

	protected SceneTest () {
		Engine.Reset ();
		Admob.bannerShown = false;
		Admob.interstitials = 0;
		paraGlobal.admod = 0;
		paraGlobal.EnableParticle = true;
		paraGlobal.enablePress = true;
		GameObject cam = Make ("Main Camera");
		cam.transform.position = new Vector3 (0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
	}

	protected static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null) {
		return SpaScene.Make (name, x, y, parent);
	}

	/// <summary>
	/// A scene object with a 1 x 1 collider, so the pointer can reach it.
	/// </summary>
	protected static T Button<T> (string name, float x = 0, float y = 0, GameObject parent = null) where T : MonoBehaviour, new() {
		GameObject g = Make (name, x, y, parent);
		g.AddComponent<BoxCollider2D> ();
		return g.AddComponent<T> ();
	}

	protected static void Pointer (float x, float y, bool pressed) {
		Engine.Mouse (Camera.main.WorldToScreenPoint (new Vector3 (x, y, 0)), pressed);
		Engine.Step ();
	}

	protected static void Click (Component c) {
		Pointer (c.transform.position.x, c.transform.position.y, true);
		Pointer (c.transform.position.x, c.transform.position.y, false);
	}

	/// <summary>
	/// Presses on c, drags it to x, y and lets go there.
	/// </summary>
	protected static void Drag (Component c, float x, float y) {
		Pointer (c.transform.position.x, c.transform.position.y, true);
		Pointer (x, y, true);
		Pointer (x, y, true);
		Pointer (x, y, false);
	}
}
