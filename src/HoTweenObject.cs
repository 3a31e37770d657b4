using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Base of objects animated with HOTween; type is the ease of their tweens.
/// </summary>
public abstract class HoTweenObject : MonoBehaviour {

	public EaseType type = EaseType.EaseOutExpo;
}
