using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Reads the cross-promotion feed at url (a file path or an address): the store ids and images of
/// the first and the end slot.
/// </summary>
public class LoadXmlImage : MonoBehaviour {

	public string url;
	public string GooglePlayId;
	public string GooglePlayIdEnd;
	public Sprite mySprite;
	public Sprite mySpriteEnd;

	/// <summary>
	/// The feed document; XmlSerializer holds the images as base64.
	/// </summary>
	public class Feed {
		public string GooglePlayId;
		public string GooglePlayIdEnd;
		public byte[] Image;
		public byte[] ImageEnd;
	}

	void Awake () {
		Feed feed;
		try {
			using (XmlReader reader = XmlReader.Create (url)) {
				feed = (Feed)new XmlSerializer (typeof(Feed)).Deserialize (reader);
			}
		} catch (System.Exception) {
			// An unreadable feed leaves the slots empty and Connected false.
			return;
		}
		GooglePlayId = feed.GooglePlayId;
		GooglePlayIdEnd = feed.GooglePlayIdEnd;
		mySprite = toSprite (feed.Image);
		mySpriteEnd = toSprite (feed.ImageEnd);
		GetComponent<TestConnect> ().Connected = true;
	}

	private Sprite toSprite(byte[] bytes) {
		Texture2D tex = new Texture2D (2, 2);
		if (bytes == null || !tex.LoadImage (bytes))
			return null;
		return Sprite.Create (tex, new Rect (0, 0, tex.width, tex.height), new Vector2 (0.5f, 0.5f));
	}
}
