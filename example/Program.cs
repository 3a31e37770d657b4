// The start: does the engine's part for the spa scene (man1). It builds the scene as the editor
// would hold it, then plays it with the pointer, step by step, until man2 loads.
using System;
using System.Linq;
using UnityEngine;

public static class SpaScene {
	public static GameObject[] tools = new GameObject[8];
	public static GameObject[] spots, hairs;
	public static Texture2D[] tex;
	public static matna mask;
	public static HintController hint;

	public static GameObject Make (string name, float x, float y, GameObject parent = null) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	static Texture2D Plain () {
		return new Texture2D (200, 200);
	}

	static Sprite PlainSprite () {
		return Sprite.Create (Plain (), new Rect (0, 0, 200, 200), new Vector2 (0.5f, 0.5f));
	}

	static T Tool<T> (int i) where T : CanHold, new() {
		GameObject g = tools[i] = Make (typeof(T).Name, i < 4 ? -3.5f : 3.5f, 1.5f - i % 4);
		g.AddComponent<SpriteRenderer> ();
		g.AddComponent<BoxCollider2D> ().enabled = false;
		T tool = g.AddComponent<T> ();
		foreach (string field in new[] { "sprite1", "sprite2", "mat_na" }) {
			System.Reflection.FieldInfo f = typeof(T).GetField (field);
			if (f != null)
				f.SetValue (tool, field == "mat_na" ? (object)mask : PlainSprite ());
		}
		return tool;
	}

	// A small collider on the tool's tip, and the pieces it picks off the face.
	static GameObject[] Tip<T> (GameObject tool, string tag, int count) where T : MonoBehaviour, new() {
		GameObject tip = Make ("tip", tool.transform.position.x, tool.transform.position.y + 0.4f, tool);
		tip.AddComponent<BoxCollider2D> ().size = new Vector2 (0.2f, 0.2f);
		tip.AddComponent<T> ();
		return Enumerable.Range (0, count).Select (i => {
			GameObject g = Make (tag, -0.8f + i % 4 * 0.5f, 0.8f - i / 4 * 0.4f);
			g.tag = tag;
			g.AddComponent<BoxCollider2D> ().size = new Vector2 (0.1f, 0.1f);
			return g;
		}).ToArray ();
	}

	public static void Build () {
		GameObject cam = Make ("Main Camera", 0, 0);
		cam.transform.position = new Vector3 (0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		Make ("parti", 0, 0).AddComponent<parti> ().par = Make ("sparkle", 0, 0);
		hint = Make ("hint", 0, 0).AddComponent<HintController> ();
		hint.hintOne = Make ("hintOne", 0, 0, hint.gameObject);
		hint.hintTwo = Make ("hintTwo", 0, 0, hint.gameObject);
		GameObject face = Make ("matna", 0, 0);
		face.AddComponent<SpriteRenderer> ();
		mask = face.AddComponent<matna> ();
		mask.cover = Plain ();
		mask.matban = Make ("matban", 0, 0);
		mask.par = Make ("par", 0, 0);
		Tool<voi_sen> (0).phun_nuoc = Make ("phun_nuoc", -3.5f, 1.5f);
		tools[0].AddComponent<AudioSource> ();
		Tool<khan> (1);
		Tool<lo_kem> (2);
		Tool<tuyp> (3);
		spots = Tip<mun> (Tool<nan_mun> (4).gameObject, "mun", 13);
		hairs = Tip<nho_long_may> (Tool<nhip> (5).gameObject, "longmay", 16);
		tools[5].AddComponent<Animator> ();
		Tool<lp_kem> (6);
		dualeo cucumber = Tool<dualeo> (7);
		cucumber.dua = Make ("dua", 0, 0);
		dua end = cucumber.dua.AddComponent<dua> ();
		end.dua_chuot = Make ("dua_chuot", 0, 0);
		end.dua_chuot.SetActive (false);
		cucumber.dua.SetActive (false);
		cucumber.dua1 = Make ("dua1", 0, 0);
		tool_controller controller = Make ("tool_controller", 0, 0).AddComponent<tool_controller> ();
		controller.objects = tools;
		controller.tex = tex = Enumerable.Range (0, 5).Select (i => Plain ()).ToArray ();
		controller.canEarse = mask;
		Engine.Step ();
	}

	public static bool Done { get { return Application.loadedLevelName == "man2"; } }

	public static int On () {
		return Array.FindIndex (tools, t => t.GetComponent<BoxCollider2D> ().enabled);
	}

	static void Point (float x, float y, bool pressed) {
		Engine.Mouse (Camera.main.WorldToScreenPoint (new Vector3 (x, y, 0)), pressed);
		Engine.Step ();
	}

	// Plays the tool whose collider is on as a user would, and tells what came of it.
	public static string PlayStep () {
		GameObject tool = tools[On ()];
		Point (tool.transform.position.x, tool.transform.position.y, true);
		dualeo cucumber = tool.GetComponent<dualeo> ();
		if (cucumber != null) {
			Point (0, 0, false);
			Engine.Run (6);
			// The cucumber's animation event.
			cucumber.dua.SendMessage ("des");
		} else {
			// A grid wide enough for the brush's adjust and the tool's tip.
			for (float y = 1.8f; y > -1.9f && !Done; y -= 0.2f)
				for (float x = -1.8f; x < 1.9f && !Done; x += 0.2f)
					Point (x, y, true);
		}
		if (!Done) {
			Point (0, 0, false);
			Engine.Run (1.2f);
		}
		GameObject shown = hint.hintOne.activeSelf ? hint.hintOne : hint.hintTwo;
		return string.Format ("{0} done; hint at {1}; collider on: {2}; spots left {3}, hairs left {4}", tool.name,
			shown.activeSelf ? shown.transform.position.ToString () : "none", tools[On ()].name, spots.Count (s => s != null), hairs.Count (h => h != null));
	}

	public static int Main () {
		Build ();
		for (int i = 0; i < 12 && !Done; i++)
			Console.WriteLine (PlayStep ());
		Console.WriteLine ("Level loaded: " + Application.loadedLevelName);
		return Done ? 0 : 1;
	}
}
