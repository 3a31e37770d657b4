using UnityEngine;

/// <summary>
/// Drop slot that accepts a dragged item by tag. When a collider enters whose tag matches this
/// slot's id, the slot takes that item's sprite, spawns a sparkle at its own position and destroys
/// the item. Each id accepts two tags: for example, id 0 takes moi or toc, and id 2 takes mi or
/// hoatai. Only hoatai also copies the sprite to render1.
/// </summary>
public class checkBox : MonoBehaviour {

	public SpriteRenderer render1;
	private SpriteRenderer render;
	/// <summary>
	/// Selects which tag pair this slot accepts; values outside 0 to 5 match nothing.
	/// </summary>
	public int id;
	void Start () {
		// render is fetched here, so triggers that fire before Start would find it unset.
		render=GetComponent<SpriteRenderer>();
	}
	
	/// <summary>
	/// The checks are independent ifs, but a collider has one tag and the slot has one id, so at
	/// most one branch fires per contact.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col){
		if(col.gameObject.tag=="moi" && id==0){

			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			// Relies on parti.current, which is registered in parti.Start.
			parti.current.initPar(gameObject.transform.position);
			// Removing the item stops it from filling this or another slot again.
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="may" && id==1){

			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			parti.current.initPar(gameObject.transform.position);
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="mi" && id==2){
			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			parti.current.initPar(gameObject.transform.position);
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="mat" && id==3){
			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			parti.current.initPar(gameObject.transform.position);
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="vongmi" && id==4){
			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			parti.current.initPar(gameObject.transform.position);
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="ma" && id==5){
			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			parti.current.initPar(gameObject.transform.position);
			Destroy(col.gameObject);
		}

		if(col.gameObject.tag=="toc" && id==0){
			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			parti.current.initPar(gameObject.transform.position);
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="vongco" && id==1){
			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			parti.current.initPar(gameObject.transform.position);
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="hoatai" && id==2){
			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			// render1 is an optional second renderer that mirrors the sprite and is skipped when
			// unassigned.
			if(render1!=null){
				render1.sprite=rendert.sprite;
			}
			parti.current.initPar(gameObject.transform.position);
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="khancai" && id==3){
			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			parti.current.initPar(gameObject.transform.position);
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="hoa" && id==4){
			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			parti.current.initPar(gameObject.transform.position);
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="vay" && id==5){
			SpriteRenderer rendert = col.gameObject.GetComponent<SpriteRenderer>();
			render.sprite=rendert.sprite;
			parti.current.initPar(gameObject.transform.position);
			Destroy(col.gameObject);
		}
	}
}
