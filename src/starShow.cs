using UnityEngine;

/// <summary>
/// Sets the sprite by index into sprite; show picks index 1, so the array needs at least two
/// entries.
/// </summary>
public class starShow : MonoBehaviour {
	private SpriteRenderer render;
	public Sprite[] sprite;
	// Use this for initialization
	void Start () {
		render=GetComponent<SpriteRenderer>();
	}
	public void setSprite(int i){
		render.sprite=sprite[i];
	}
	public void show(){
		setSprite(1);
	}

}
