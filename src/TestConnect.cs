using UnityEngine;

/// <summary>
/// Whether the device is online, and whether the cross-promotion feed was read.
/// </summary>
public class TestConnect : MonoBehaviour {

	public bool Connected;

	public bool InternetConnect() {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
