// Stand-in for Holoville.HOTween, the tween library (no registry serves it): HOTween.To tweens the
// named Transform properties with the eases the game names, on scaled time unless the tween asks
// for UpdateType.TimeScaleIndependentUpdate. One kept object's Update drives every tween.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween {
	public enum EaseType { EaseOutExpo, EaseInExpo, EaseOutBounce }
	public enum UpdateType { Update, TimeScaleIndependentUpdate }

	public class TweenParms {
		internal List<KeyValuePair<string, Vector3>> props = new List<KeyValuePair<string, Vector3>> ();
		internal EaseType ease;
		internal Action onComplete;
		internal UpdateType updateType;

		// position, localPosition, localScale, or rotation as Euler angles.
		public TweenParms Prop (string name, object value) {
			props.Add (new KeyValuePair<string, Vector3> (name, (Vector3)value));
			return this;
		}
		public TweenParms Ease (EaseType type) {
			ease = type;
			return this;
		}
		public TweenParms OnComplete (Action callback) {
			onComplete = callback;
			return this;
		}
		public TweenParms UpdateType (UpdateType type) {
			updateType = type;
			return this;
		}
	}

	public static class HOTween {
		static List<Tween> tweens = new List<Tween> ();
		static GameObject driver;

		public static void To (object target, float duration, TweenParms parms) {
			if (driver == null) {
				tweens.Clear ();
				driver = new GameObject ("HOTween");
				UnityEngine.Object.DontDestroyOnLoad (driver);
				driver.AddComponent<Driver> ();
			}
			tweens.Add (new Tween ((Transform)target, duration, parms));
		}

		class Driver : MonoBehaviour {
			void Update () {
				foreach (Tween t in tweens.ToList ())
					if (t.Step ())
						tweens.Remove (t);
			}
		}

		class Tween {
			Transform target;
			float duration, elapsed;
			TweenParms parms;
			PropertyInfo[] props;
			Vector3[] from;

			public Tween (Transform target, float duration, TweenParms parms) {
				this.target = target;
				this.duration = duration;
				this.parms = parms;
				props = parms.props.Select (p => typeof(Transform).GetProperty (p.Key)).ToArray ();
				from = props.Select (p => Get (p)).ToArray ();
			}

			Vector3 Get (PropertyInfo p) {
				object v = p.GetValue (target);
				return v is Quaternion ? ((Quaternion)v).eulerAngles : (Vector3)v;
			}

			// True when done: the values are exact and the callback has run, or the target is gone.
			public bool Step () {
				if (target == null)
					return true;
				elapsed += parms.updateType == UpdateType.Update ? Time.deltaTime : Time.unscaledDeltaTime;
				float t = Math.Min (elapsed / duration, 1);
				float e = t == 1 ? 1 : Ease (parms.ease, t);
				for (int i = 0; i < props.Length; i++) {
					Vector3 v = from[i] + (parms.props[i].Value - from[i]) * e;
					props[i].SetValue (target, props[i].PropertyType == typeof(Quaternion) ? (object)Quaternion.Euler (v.x, v.y, v.z) : v);
				}
				if (t < 1)
					return false;
				if (parms.onComplete != null)
					parms.onComplete ();
				return true;
			}

			static float Ease (EaseType type, float t) {
				switch (type) {
				case EaseType.EaseInExpo:
					return (float)Math.Pow (2, 10 * (t - 1));
				case EaseType.EaseOutBounce:
					if (t < 1 / 2.75f)
						return 7.5625f * t * t;
					if (t < 2 / 2.75f)
						return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
					if (t < 2.5f / 2.75f)
						return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
					return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
				default:
					return 1 - (float)Math.Pow (2, -10 * t);
				}
			}
		}
	}
}
