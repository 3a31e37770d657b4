/*
 * Tests for the edge cases and branches under the scripts checked in JobTests. These cover the
 * nine-tenths threshold of the erase mask, the two ways a held tool is released, which pieces end
 * a spa step, a slot refusing a piece, the cap on interstitials, a scroll springing back into its
 * bounds, the particle guards and the promotion image with no feed or network. Mask and Probe log
 * their callbacks, and Paint points the mouse at one mask pixel per step.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : SceneTest {

	/// <summary>
	/// Logs the finish callback of each mode, so the test can see when each one fires.
	/// </summary>
	class Mask : CanEraseable {
		public string log = "";
		public override void Finish_Fill () {
			log += "fill ";
		}
		public override void Finish_Clear () {
			log += "clear";
		}
	}

	/// <summary>
	/// Logs start, finish and end, to tell a plain release apart from releaseHold.
	/// </summary>
	class Probe : CanHold {
		public string log = "";
		public override void StartHold () {
			log += "start ";
		}
		public override void FinishHold () {
			log += "finish ";
		}
		public override void End () {
			log += "end ";
		}
	}

	// Points at mask pixel (x, y) of a 10 x 10 mask at the origin: a screen pixel is a mask pixel.
	static void Paint (int x, int y) {
		Engine.Mouse (new Vector3 (395.5f + x, 235.5f + y, 0), true);
		Engine.Step ();
	}

	[Fact]
	public void MaskStepEndsAtNineTenthsWithTheFinishOfItsMode () {
		Mask mask = Make ("mask").AddComponent<Mask> ();
		mask.gameObject.AddComponent<SpriteRenderer> ();
		mask.cover = new Texture2D (10, 10);
		mask.cover.SetPixel (0, 0, new Color (1, 1, 1, 1));
		mask.brushSize = 0;
		Engine.Step ();
		// The texture is read once here, so later reads through it show that painting changes that
		// same texture.
		Texture2D shown = mask.GetComponent<SpriteRenderer> ().sprite.texture;
		mask.setCanFill (true);
		for (int i = 0; i < 89; i++)
			Paint (i % 10, i / 10);
		Paint (0, 0);
		Assert.Equal ("", mask.log);
		Assert.Equal (1, shown.GetPixel (0, 0).a);
		Paint (9, 8);
		Assert.Equal ("fill ", mask.log);
		mask.setCanFill (false);
		mask.setCanClear (true);
		for (int i = 0; i < 90; i++)
			Paint (i % 10, i / 10);
		Assert.Equal ("fill clear", mask.log);
		Assert.Equal (0, shown.GetPixel (0, 0).a);
	}

	[Fact]
	public void PlainReleaseReturnsAToolWithoutEndAndReleaseHoldEndsIt () {
		Probe probe = Button<Probe> ("probe", 1, 1);
		Engine.Step ();
		Pointer (1, 1, true);
		Pointer (2, -1, true);
		Assert.Equal (new Vector3 (2, -1, 0), probe.transform.position);
		Pointer (2, -1, false);
		Assert.Equal (new Vector3 (1, 1, 0), probe.transform.position);
		Assert.Equal ("start finish ", probe.log);
		Pointer (1, 1, true);
		Pointer (0, 0, true);
		probe.releaseHold ();
		Assert.Equal (new Vector3 (1, 1, 0), probe.transform.position);
		Assert.Equal ("start finish start finish end ", probe.log);
		Pointer (0, 0, false);
		Assert.Equal ("start finish start finish end ", probe.log);
	}

	[Fact]
	public void OnlyTheThirteenthSpotAndSixteenthHairEndTheirSteps () {
		Engine.Reset ();
		SpaScene.Build ();
		tool_controller.current_tool.setBox (4);
		UnityEngine.Object.Destroy (SpaScene.spots[0]);
		UnityEngine.Object.Destroy (SpaScene.hairs[0]);
		foreach (string tag in new[] { "mun", "longmay" }) {
			int on = SpaScene.On ();
			SpaScene.PlayStep ();
			Assert.Equal (on, SpaScene.On ());
			GameObject piece = Make (tag);
			piece.tag = tag;
			piece.AddComponent<BoxCollider2D> ().size = new Vector2 (0.1f, 0.1f);
			SpaScene.PlayStep ();
			Assert.Equal (on + 1, SpaScene.On ());
		}
	}

	[Fact]
	public void SlotIgnoresPiecesOfOtherIds () {
		checkBox slot = Button<checkBox> ("slot", 2, 0);
		slot.gameObject.AddComponent<SpriteRenderer> ();
		slot.id = 2;
		CanHold piece = Button<CanHold> ("piece", -2, 0);
		piece.gameObject.tag = "moi";
		piece.gameObject.AddComponent<SpriteRenderer> ().sprite = Sprite.Create (new Texture2D (1, 1), new Rect (), new Vector2 ());
		Engine.Step ();
		Drag (piece, 2, 0);
		Assert.Equal (new Vector3 (-2, 0, 0), piece.transform.position);
		Assert.Null (slot.GetComponent<SpriteRenderer> ().sprite);
	}

	[Fact]
	public void InterstitialsShowOnTheFirstFourLoadsOnly () {
		for (int i = 0; i < 4; i++) {
			load l = Make ("load").AddComponent<load> ();
			l.loading = Make ("loading");
			l.cam = Make ("game camera");
			l.cam.SetActive (false);
			Engine.Run (2.2f);
		}
		Assert.Equal (4, Admob.interstitials);
		load last = Make ("load").AddComponent<load> ();
		last.cam = Make ("game camera");
		last.cam.SetActive (false);
		Engine.Step ();
		Assert.True (last.cam.activeSelf);
		Assert.Equal (4, Admob.interstitials);
	}

	[Fact]
	public void ContainerReleasedPastItsBoundsEasesBack () {
		JobTests.Scroll scroll = Button<JobTests.Scroll> ("scroll");
		scroll.target = Make ("content").transform;
		scroll.setBox (-0.5f, 0.5f);
		Engine.Step ();
		for (int i = 0; i <= 10; i++)
			Pointer (i / 10f, 0, true);
		Pointer (1, 0, false);
		Engine.Run (0.6f);
		Assert.Equal (new Vector3 (0.5f, 0, 0), scroll.target.position);
		Assert.Equal (0, scroll.presses);
	}

	[Fact]
	public void NoParticleWhenParticlesAreOffOrTheIndexIsOutOfRange () {
		GM gm = Make ("gm").AddComponent<GM> ();
		gm.particle = new[] { Make ("spark", 0, -9) };
		Engine.Step ();
		gm.getParticle (1, Vector3.zero);
		Assert.Null (GameObject.Find ("spark(Clone)"));
		paraGlobal.EnableParticle = false;
		gm.getParticle (0, Vector3.zero);
		Assert.Null (GameObject.Find ("spark(Clone)"));
	}

	[Fact]
	public void PromotionImageHidesWithoutAFeedOrANetwork () {
		XmlImage[] images = JobTests.AdsScene ("/nonexistent/feed.xml", null);
		Engine.Step ();
		Assert.All (images, image => Assert.False (image.gameObject.activeSelf));
		Engine.Reset ();
		string url = System.IO.Path.GetTempFileName ();
		Application.internetReachability = NetworkReachability.NotReachable;
		images = JobTests.AdsScene (url, new LoadXmlImage.Feed { GooglePlayId = "a", GooglePlayIdEnd = "b", Image = JobTests.Png, ImageEnd = JobTests.Png });
		Engine.Step ();
		Assert.All (images, image => Assert.False (image.gameObject.activeSelf));
		System.IO.File.Delete (url);
	}
}
