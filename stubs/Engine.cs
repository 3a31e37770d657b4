// Stand-in for the Unity engine's player loop: the host's part, which Unity itself plays and the
// scripts never call. A frame: Starts due, triggers, pointer events, Update, due Invokes and
// coroutines, then a pending LoadLevel.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public const float Frame = 1 / 60f;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static float time;
		internal static string level;
		internal static Vector3 mouse;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static Vector3 nextMouse;
		static HashSet<KeyCode> nextKeys = new HashSet<KeyCode> ();
		static bool pressed, nextPressed, inFrame;
		static GameObject down, over;
		static HashSet<(BoxCollider2D, BoxCollider2D)> overlaps = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
		static List<Timer> timers = new List<Timer> ();

		class Timer {
			public MonoBehaviour owner;
			public float due;
			public string method;
			public IEnumerator routine;
		}

		// Seen by the next frame.
		public static void Mouse (Vector3 screenPosition, bool pressed) {
			nextMouse = screenPosition;
			nextPressed = pressed;
		}
		public static void Key (KeyCode key) {
			nextKeys.Add (key);
		}

		public static void Run (float seconds) {
			for (int i = 0; i < (int)System.Math.Round (seconds / Frame); i++)
				Step ();
		}

		public static void Step () {
			inFrame = true;
			time += Time.deltaTime;
			mouse = nextMouse;
			keys = nextKeys;
			nextKeys = new HashSet<KeyCode> ();
			Wake ();
			foreach (MonoBehaviour b in Behaviours ().Where (Runs))
				StartOnce (b);
			Triggers ();
			Pointer ();
			foreach (MonoBehaviour b in Behaviours ().Where (Runs)) {
				StartOnce (b);
				b.Send ("Update");
			}
			foreach (Timer t in timers.Where (t => t.due <= time + 1e-4f).ToList ()) {
				timers.Remove (t);
				if (t.owner == null)
					continue;
				if (t.routine != null)
					Resume (t.owner, t.routine);
				else
					t.owner.Send (t.method);
			}
			if (level != null) {
				foreach (GameObject g in objects.ToList ())
					if (!g.kept && g.transform.parent == null)
						g.Kill ();
				Application.loadedLevelName = level;
				level = null;
			}
			inFrame = false;
		}

		// Destroys everything and clears prefs, time, input and the level name.
		public static void Reset () {
			foreach (GameObject g in objects.ToList ())
				g.Kill ();
			PlayerPrefs.DeleteAll ();
			time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Mouse (Vector3.zero, false);
			mouse = Vector3.zero;
			pressed = false;
			keys.Clear ();
			nextKeys.Clear ();
			overlaps.Clear ();
			timers.Clear ();
			level = null;
			Application.loadedLevelName = null;
			Application.openedURL = null;
			Application.quitRequested = false;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		internal static void WakeInFrame () {
			if (inFrame)
				Wake ();
		}

		static void Wake () {
			foreach (MonoBehaviour b in Behaviours ().Where (b => b != null && !b.awoken && b.gameObject.activeInHierarchy)) {
				b.awoken = true;
				b.Send ("Awake");
				if (Runs (b))
					b.Send ("OnEnable");
			}
		}

		static bool Runs (MonoBehaviour b) {
			return b != null && b.enabled && b.awoken && b.gameObject.activeInHierarchy;
		}

		// A snapshot: the loops check each behaviour again as they reach it, since scripts change the scene.
		static List<MonoBehaviour> Behaviours () {
			return objects.ToList ().Where (g => g.activeInHierarchy).SelectMany (g => g.Behaviours ()).ToList ();
		}

		// Start runs before a script's first Update.
		static void StartOnce (MonoBehaviour b) {
			if (!b.started) {
				b.started = true;
				b.Send ("Start");
			}
		}

		internal static void Later (MonoBehaviour owner, float delay, string method, IEnumerator routine) {
			timers.Add (new Timer { owner = owner, due = time + delay, method = method, routine = routine });
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Later (owner, wait == null ? 0 : wait.seconds, null, routine);
			}
		}

		static IEnumerable<BoxCollider2D> Colliders () {
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<BoxCollider2D> ()).Where (c => c.enabled);
		}

		// New overlaps send OnTriggerEnter2D to both objects.
		static void Triggers () {
			List<BoxCollider2D> all = Colliders ().ToList ();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].Box ().Overlaps (all[j].Box ()))
						now.Add ((all[i], all[j]));
			foreach ((BoxCollider2D a, BoxCollider2D b) in now.Except (overlaps).ToList ()) {
				if (a != null && b != null)
					a.gameObject.Send ("OnTriggerEnter2D", b);
				if (a != null && b != null)
					b.gameObject.Send ("OnTriggerEnter2D", a);
			}
			overlaps = now;
		}

		// The enabled collider under the pointer nearest the camera gets the pointer's messages.
		static void Pointer () {
			Camera cam = Camera.main;
			GameObject under = null;
			if (cam != null) {
				Vector3 p = cam.ScreenToWorldPoint (mouse);
				BoxCollider2D hit = Colliders ().Where (c => c.Box ().Contains (p)).OrderBy (c => c.transform.position.z).FirstOrDefault ();
				under = hit == null ? null : hit.gameObject;
			}
			if (under != over) {
				if (over != null)
					over.Send ("OnMouseExit", null);
				if (under != null)
					under.Send ("OnMouseEnter", null);
				over = under;
			}
			if (nextPressed && !pressed && under != null) {
				down = under;
				under.Send ("OnMouseDown", null);
			}
			if (!nextPressed && pressed && down != null) {
				down.Send ("OnMouseUp", null);
				if (down == under)
					down.Send ("OnMouseUpAsButton", null);
				down = null;
			}
			pressed = nextPressed;
		}
	}
}
