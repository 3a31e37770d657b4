using UnityEngine;
using System.Xml.Serialization;


/// <summary>
/// Shows a promo sprite taken from the LoadXmlImage component on the LoadAdsApp object, or
/// deactivates itself when the connection checks fail or no sprite or Play id is available. isFirst
/// chooses between the first pair, mySprite and GooglePlayId, and the end pair, mySpriteEnd and
/// GooglePlayIdEnd. gotoLink destroys the object and opens the Play Store page for the chosen id,
/// and DestroyXmlImage only removes the object.
/// </summary>
public class XmlImage : MonoBehaviour {

	public SpriteRenderer myXmlImage;
	public bool isFirst;
	private TestConnect Testconnect;
	private LoadXmlImage loadXmlImage;
	// Use this for initialization
	void Awake () {
		if (isFirst) {
			// Requires a scene object named LoadAdsApp that carries both LoadXmlImage and
			// TestConnect.
			loadXmlImage=GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
			Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			// Deactivating here does not end Awake, so the Connected branch below still runs.
			if(!Testconnect.InternetConnect() || !Testconnect.Connected){
				this.gameObject.SetActive(false);
			}
			if(Testconnect.Connected){
				if(loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId==string.Empty || loadXmlImage.GooglePlayId==null){
					gameObject.SetActive(false);
				}else{
					myXmlImage.sprite=loadXmlImage.mySprite;
				}
			}

		} else {
			loadXmlImage=GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
			Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
			if(!Testconnect.InternetConnect() || !Testconnect.Connected){
				this.gameObject.SetActive(false);
			}
			if(Testconnect.Connected){
				// An empty or missing end id hides the image even when a sprite was loaded.
				if(loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd==string.Empty || loadXmlImage.GooglePlayIdEnd==null){
					gameObject.SetActive(false);
				}else{
					myXmlImage.sprite=loadXmlImage.mySpriteEnd;
				}
			}


		}
	}
	void gotoLink(){
		if (isFirst) {
			if(loadXmlImage.mySprite != null || loadXmlImage.GooglePlayId!=string.Empty || loadXmlImage.GooglePlayId!=null){
				Destroy(this.gameObject);
				// The market scheme opens the store app page for the given package id.
				Application.OpenURL("market://details?id="+loadXmlImage.GooglePlayId);
			}
			
		} else {
			if(loadXmlImage.mySpriteEnd != null || loadXmlImage.GooglePlayIdEnd!=string.Empty || loadXmlImage.GooglePlayIdEnd!=null) {
				Destroy(this.gameObject);
				Application.OpenURL("market://details?id="+loadXmlImage.GooglePlayIdEnd);
			}
			
		}
	}
	void DestroyXmlImage(){
		Destroy (this.gameObject);
	}
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
