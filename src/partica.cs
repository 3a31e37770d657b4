using UnityEngine;

/// <summary>
/// Sets this object's renderer to the configured sorting layer and order at start.
/// </summary>
public class partica : MonoBehaviour {
	
	public int order;
	public string layer=string.Empty;
	void Start () {
		gameObject.renderer.sortingLayerName= layer;
		gameObject.renderer.sortingOrder=order;
		
	}
}
