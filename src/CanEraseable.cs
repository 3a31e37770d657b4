using UnityEngine;

/// <summary>
/// Mask painted by a round brush at the pointer: fill paints the cover texture's pixels, clear
/// paints transparent ones. A step finishes once nine tenths of the mask has been passed.
/// </summary>
public abstract class CanEraseable : MonoBehaviour {

	public Texture2D cover;
	public int brushSize = 30;
	private Texture2D mask;
	private bool[] passed;
	private int count;
	private bool canFill;
	private bool canClear;
	private Vector3 adjust;

	void Start () {
		mask = new Texture2D (cover.width, cover.height);
		for (int x = 0; x < mask.width; x++) {
			for (int y = 0; y < mask.height; y++) {
				mask.SetPixel (x, y, new Color (0, 0, 0, 0));
			}
		}
		mask.Apply ();
		passed = new bool[mask.width * mask.height];
		GetComponent<SpriteRenderer> ().sprite = Sprite.Create (mask, new Rect (0, 0, mask.width, mask.height), new Vector2 (0.5f, 0.5f));
	}

	public void setCanFill(bool b) {
		canFill = b;
	}

	public void setCanClear(bool b) {
		canClear = b;
	}

	public void setAdjust(Vector3 v) {
		adjust = v;
	}

	public void setCoverText(Texture2D t) {
		cover = t;
	}

	public abstract void Finish_Clear();

	public abstract void Finish_Fill();

	void Update () {
		if (canFill || canClear) {
			// Brush centre in mask pixels: 100 pixels a unit, the mask centred on this object.
			Vector3 p = (Camera.main.ScreenToWorldPoint (Input.mousePosition) + adjust - transform.position) * 100;
			int cx = (int)(p.x + mask.width / 2f);
			int cy = (int)(p.y + mask.height / 2f);
			for (int x = cx - brushSize; x <= cx + brushSize; x++) {
				for (int y = cy - brushSize; y <= cy + brushSize; y++) {
					if (x < 0 || y < 0 || x >= mask.width || y >= mask.height || (x - cx) * (x - cx) + (y - cy) * (y - cy) > brushSize * brushSize)
						continue;
					mask.SetPixel (x, y, canFill ? cover.GetPixel (x, y) : new Color (0, 0, 0, 0));
					if (!passed [y * mask.width + x]) {
						passed [y * mask.width + x] = true;
						count++;
					}
				}
			}
			mask.Apply ();
			if (count * 10 >= passed.Length * 9) {
				passed = new bool[passed.Length];
				count = 0;
				if (canFill)
					Finish_Fill ();
				else
					Finish_Clear ();
			}
		}
	}
}
