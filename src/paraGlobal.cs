using UnityEngine;

/// <summary>
/// Static values shared across scenes; admod counts load screens to limit interstitial ads.
/// </summary>
public class paraGlobal : MonoBehaviour {

	public static bool sound = true;
	public static bool enablePress = true;
	public static bool EnableParticle = true;
	public static int w = 480;
	public static int h = 800;
	public static int admod;
}
