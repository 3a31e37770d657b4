/*
 * Tests that drive the game's scripts through the simulated engine. Each test builds objects with
 * Make or Button, moves the engine forward with Step, Run, Key or the pointer helpers, and then
 * checks the result in the scene, PlayerPrefs, Application, Admob or paraGlobal. The nested
 * subclasses override script hooks so the tests can count or log the callbacks. AdsScene builds
 * the promotion scene and is shared with RuleTests, as is Scroll.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, through its scripts as a scene holds them.
/// </summary>
public class JobTests : SceneTest {

	// A 2 x 1 PNG: a red pixel, then a blue one.
	public static readonly byte[] Png = Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAIAAAABCAYAAAD0In+KAAAADklEQVR4nGP4z8AAQv8BD/kD/YURmXYAAAAASUVORK5CYII=");

	/// <summary>
	/// Counts OnClicked calls, so ButtonPopsOnceThenActs can show that a second press during the
	/// pop does not act again.
	/// </summary>
	class ClickEffect : btn_click_effect {
		public int clicks;
		public override void OnClicked () {
			clicks++;
		}
	}

	/// <summary>
	/// prepare sets the slide target to (-2, 1, 0), where ItemSlidesInAndBack expects the slide in
	/// to end. The log records each end callback in the order it runs.
	/// </summary>
	public class Item : CanMoveItem {
		public string log = "";
		public override void prepare () {
			target = new Vector3 (-2, 1, 0);
		}
		public override void endAnimationIn () {
			log += "in ";
		}
		public override void endAnimationOut () {
			log += "out";
		}
	}

	/// <summary>
	/// The hold hooks are left empty, so only the base class moves the target. presses counts taps,
	/// so a drag can be shown not to count as one.
	/// </summary>
	public class Scroll : MoveAndTouchContainerAbstract {
		public int presses;
		public override void Prepare () {
		}
		public override void StartHold () {
		}
		public override void Holding () {
		}
		public override void FinishHold () {
		}
		public override void OnPressed () {
			presses++;
		}
	}

	/// <summary>
	/// With the terms object inactive, the first gate shows the terms and hides itself. Clicking
	/// read opens the URL without loading anything, and ok loads "Intro". After that, a second gate
	/// given fresh terms hides them and stays active itself.
	/// </summary>
	[Fact]
	public void TermsGateShowsTermsUntilOkAccepts () {
		GameObject terms = Make ("terms");
		TermsOfUse read = Button<TermsOfUse> ("read", 2, 0, terms);
		read.url = "https://terms.invalid/";
		Button<TermsOfUse> ("ok", -2, 0, terms).ok = true;
		terms.SetActive (false);
		CheckRun gate = Make ("gate").AddComponent<CheckRun> ();
		gate.intro = terms;
		Engine.Step ();
		Assert.True (terms.activeSelf);
		Assert.False (gate.gameObject.activeSelf);
		Click (read);
		Assert.Equal (read.url, Application.openedURL);
		Assert.Null (Application.loadedLevelName);
		// ok is looked up by name because the value Button returned was only used to set its flag.
		Click (GameObject.Find ("ok").transform);
		Assert.Equal ("Intro", Application.loadedLevelName);
		gate = Make ("gate").AddComponent<CheckRun> ();
		gate.intro = Make ("terms");
		Engine.Step ();
		Assert.False (gate.intro.activeSelf);
		Assert.True (gate.gameObject.activeSelf);
	}

	[Fact]
	public void IntroPlaysItsSoundAfterOneAndAHalfSeconds () {
		AudioSource sound = Make ("intro").AddComponent<AudioSource> ();
		sound.gameObject.AddComponent<intro> ();
		Engine.Run (1.4f);
		Assert.False (sound.isPlaying);
		Engine.Run (0.2f);
		Assert.True (sound.isPlaying);
	}

	[Fact]
	public void LoadingScreenShowsAnInterstitialThenTheCamera () {
		// The banner is shown first so that the check after the first step proves load hides it.
		Admob.showBanner ();
		load l = Make ("load").AddComponent<load> ();
		l.cam = Make ("game camera");
		l.loading = Make ("loading");
		l.cam.SetActive (false);
		l.loading.SetActive (false);
		Engine.Step ();
		Assert.False (Admob.bannerShown);
		Assert.True (l.loading.activeSelf);
		// At 2 s one interstitial has been shown and the camera is still off. By 2.2 s the loading
		// object is hidden, the banner is back and the camera is on.
		Engine.Run (2);
		Assert.Equal (1, Admob.interstitials);
		Assert.False (l.cam.activeSelf);
		Engine.Run (0.2f);
		Assert.False (l.loading.activeSelf);
		Assert.True (Admob.bannerShown);
		Assert.True (l.cam.activeSelf);
		// HomeMNG hides the banner again on its first step.
		Make ("home").AddComponent<HomeMNG> ();
		Engine.Step ();
		Assert.False (Admob.bannerShown);
	}

	[Fact]
	public void WaitingSceneAdvancesProgressAndLoadsTheNextScene () {
		// Starting from Level 2, after 0.9 of the 1 s wait both Level and Scene already read 3,
		// but nothing is loaded. The load of nameScene comes only once the wait has passed.
		PlayerPrefs.SetInt ("Level", 2);
		WaitingControl wait = Make ("wait").AddComponent<WaitingControl> ();
		wait.time = 1;
		wait.nameScene = "man3";
		Engine.Run (0.9f);
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Scene"));
		Assert.Null (Application.loadedLevelName);
		Engine.Run (0.2f);
		Assert.Equal ("man3", Application.loadedLevelName);
	}

	[Fact]
	public void NextButtonRemovesParAndLoadsItsScene () {
		// A press alone, with no release, on the next button destroys par and loads man.
		next button = Button<next> ("next");
		button.man = "man4";
		button.par = Make ("par");
		// par is kept across loads, so par == null afterwards shows the button destroyed it, not
		// the scene load.
		UnityEngine.Object.DontDestroyOnLoad (button.par);
		Engine.Step ();
		Pointer (0, 0, true);
		Assert.True (button.par == null);
		Assert.Equal ("man4", Application.loadedLevelName);
	}

	[Fact]
	public void ExitDialogFreezesTheGameUntilAnswered () {
		GameObject popup = Make ("popup");
		StartDialog dialog = popup.AddComponent<StartDialog> ();
		dialog.checkbanner = true;
		dialog.sub = Make ("sub", 0, 5, popup);
		Button<YesNoController> ("yes", -1, 5, dialog.sub).yes = true;
		YesNoController no = Button<YesNoController> ("no", 1, 5, dialog.sub);
		popup.SetActive (false);
		Make ("quit").AddComponent<QuitGame> ().popup = popup;
		Admob.showBanner ();
		Engine.Key (KeyCode.Escape);
		Engine.Run (1.1f);
		Assert.True (popup.activeSelf);
		Assert.False (paraGlobal.enablePress);
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.False (Admob.bannerShown);
		Assert.Equal (Vector3.zero, dialog.sub.transform.localPosition);
		// The pointer is over no but not pressed, so hovering alone produces the 1.2 scale.
		Pointer (1, 0, false);
		Assert.Equal (new Vector3 (1.2f, 1.2f, 1), no.transform.localScale);
		Click (GameObject.Find ("yes").transform);
		Assert.True (Application.quitRequested);
		Click (no);
		Assert.False (popup.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.True (Admob.bannerShown);
	}

	[Fact]
	public void CameraSetsItsAspectAndEscapeTogglesAction () {
		CameraFollow follow = Make ("follow").AddComponent<CameraFollow> ();
		follow.scalesize = 1.5f;
		follow.action = Make ("action");
		Engine.Step ();
		Assert.Equal (1.5f, Camera.main.aspect);
		Engine.Key (KeyCode.Escape);
		Engine.Step ();
		Assert.False (follow.action.activeSelf);
		Engine.Key (KeyCode.Escape);
		Engine.Step ();
		Assert.True (follow.action.activeSelf);
	}

	[Fact]
	public void MusicFollowsTheSoundSettingAcrossLoads () {
		SoundBackground music = Make ("music").AddComponent<SoundBackground> ();
		music.source = music.gameObject.AddComponent<AudioSource> ();
		Engine.Step ();
		Assert.True (music.source.isPlaying);
		Application.LoadLevel ("home");
		PlayerPrefs.SetInt ("Sound", 1);
		Engine.Run (0.1f);
		Assert.True (music != null);
		Assert.False (music.source.isPlaying);
		PlaySoundController effect = Make ("effect").AddComponent<PlaySoundController> ();
		effect.source = effect.gameObject.AddComponent<AudioSource> ();
		effect.Play ();
		Assert.False (effect.source.isPlaying);
		PlayerPrefs.SetInt ("Sound", 0);
		effect.time = 1;
		effect.isNowPlay = true;
		Engine.Run (0.9f);
		Assert.False (effect.source.isPlaying);
		Engine.Run (0.2f);
		Assert.True (effect.source.isPlaying);
		effect.Stop ();
		Engine.Run (1.1f);
		Assert.False (effect.source.isPlaying);
		Assert.True (music.source.isPlaying);
	}

	[Fact]
	public void ParticlesSpawnInTheirPoolsAndGo () {
		GM gm = Make ("gm").AddComponent<GM> ();
		gm.particle = new[] { Make ("spark", 0, -9) };
		parti sparkles = Make ("parti").AddComponent<parti> ();
		sparkles.par = Make ("sparkle", 0, -9);
		GM other = Make ("gm2").AddComponent<GM> ();
		partica layer = Make ("layer").AddComponent<partica> ();
		layer.gameObject.AddComponent<SpriteRenderer> ();
		layer.layer = "Front";
		layer.order = 3;
		Make ("life").AddComponent<TimeLife> ();
		Engine.Step ();
		// Unity's == reports a destroyed object as null, which is what these null checks on live
		// references rely on.
		Assert.True (other == null);
		Assert.Equal ("Front", layer.gameObject.renderer.sortingLayerName);
		Assert.Equal (3, layer.gameObject.renderer.sortingOrder);
		GM.current.getParticle (0, new Vector3 (1, 2, 0));
		GameObject spark = GameObject.Find ("spark(Clone)");
		Assert.Equal (new Vector3 (1, 2, 0), spark.transform.position);
		Assert.Equal ("ParticlePool", spark.transform.parent.gameObject.name);
		Assert.Equal (spark.transform.parent.gameObject, GameObject.FindGameObjectWithTag ("Particle"));
		GM.current.destroyParticles ();
		Assert.True (spark == null);
		parti.current.initPar (new Vector3 (1, 1, 0));
		Assert.Equal (sparkles.transform, GameObject.Find ("sparkle(Clone)").transform.parent);
		Engine.Run (1.4f);
		Assert.NotNull (GameObject.Find ("life"));
		Engine.Run (0.2f);
		Assert.Null (GameObject.Find ("life"));
	}

	[Fact]
	public void ButtonPopsOnceThenActs () {
		Make ("pool").tag = "Particle";
		Make ("gm").AddComponent<GM> ().particle = new GameObject[0];
		ClickEffect button = Button<ClickEffect> ("button");
		Engine.Step ();
		Pointer (0, 0, true);
		Assert.False (paraGlobal.EnableParticle);
		Assert.Null (GameObject.FindGameObjectWithTag ("Particle"));
		Engine.Run (0.2f);
		Assert.InRange (button.transform.localScale.x, 1.19f, 1.2f);
		Pointer (0, 0, false);
		Pointer (0, 0, true);
		Engine.Run (0.3f);
		Assert.Equal (1, button.clicks);
		Assert.Equal (new Vector3 (1, 1, 1), button.transform.localScale);
	}

	[Fact]
	public void ItemSlidesInAndBack () {
		Item item = Make ("item", 2, 1).AddComponent<Item> ();
		Engine.Step ();
		item.AnimationIn ();
		item.AnimationOut ();
		Engine.Run (1.1f);
		Assert.Equal (new Vector3 (-2, 1, 0), item.transform.position);
		item.AnimationOut ();
		Engine.Run (1.1f);
		Assert.Equal (new Vector3 (2, 1, 0), item.transform.position);
		Assert.Equal ("in out", item.log);
	}

	[Fact]
	public void ContainerTapsAndScrollsWithMomentum () {
		Scroll scroll = Button<Scroll> ("scroll");
		scroll.target = Make ("content").transform;
		scroll.setBox (-5, 5);
		Engine.Step ();
		Click (scroll);
		Assert.Equal (1, scroll.presses);
		for (int i = 0; i <= 10; i++)
			Pointer (i / 10f, 0, true);
		// The precision argument 2 compares the values rounded to two decimals.
		Assert.Equal (1, scroll.target.position.x, 2);
		Pointer (1, 0, false);
		Engine.Run (3);
		Assert.InRange (scroll.target.position.x, 2.5f, 3.1f);
		Assert.Equal (1, scroll.presses);
	}

	[Fact]
	public void PopupFliesToTheCameraAndAway () {
		Camera.main.transform.position = new Vector3 (1, 1, -10);
		GameObject bg = Make ("bg");
		bg.SetActive (false);
		PopupAni popup = Make ("popup", 0, -5).AddComponent<PopupAni> ();
		popup.midbg = bg;
		Engine.Run (1.1f);
		Assert.True (bg.activeSelf);
		Assert.Equal (new Vector3 (1, 1.5f, 0), popup.transform.position);
		popup.AnimationOut ();
		Engine.Run (1.1f);
		Assert.False (popup.gameObject.activeSelf);
		Assert.False (bg.activeSelf);
		Assert.Equal (new Vector3 (0, -5, 0), popup.transform.position);
	}

	[Fact]
	public void SpaTreatmentPlaysItsStepsInOrderToItsEnd () {
		Engine.Reset ();
		SpaScene.Build ();
		Assert.True (SpaScene.hint.hintOne.activeSelf);
		Assert.Equal (0, SpaScene.On ());
		// After each step: whose collider is on, the cover texture, the hint shown, the cucumber's end.
		List<string> seen = new List<string> ();
		// The cap of 20 ends the loop if Done never comes, so the test fails instead of hanging.
		while (!SpaScene.Done && seen.Count < 20) {
			SpaScene.PlayStep ();
			seen.Add (SpaScene.On () + ":" + Array.IndexOf (SpaScene.tex, SpaScene.mask.cover) + (SpaScene.hint.hintOne.activeSelf ? "One" : "Two")
				+ (GameObject.Find ("dua_chuot") != null ? "+" : ""));
		}
		// Only the first eleven entries are compared, and the twelfth is checked only through the
		// count. As a worked entry, "3:1One" means On() returned 3, the cover is tex[1] and
		// hintOne is shown. A trailing "+" appears once dua_chuot exists.
		Assert.Equal (new[] { "1:4Two", "2:4One", "3:1One", "1:4Two", "2:4One", "4:4One", "5:4Two", "6:2Two", "7:2Two", "1:4Two+", "2:4One+" }, seen.Take (11));
		Assert.Equal (12, seen.Count);
		Assert.True (SpaScene.Done);
		Assert.False (SpaScene.mask.matban.activeSelf);
		Assert.All (SpaScene.spots.Concat (SpaScene.hairs), piece => Assert.True (piece == null));
	}

	[Fact]
	public void SlotTakesAFittingPieceAndSparkles () {
		Make ("parti").AddComponent<parti> ().par = Make ("sparkle", 0, -9);
		SpriteRenderer render = Make ("body").AddComponent<SpriteRenderer> ();
		checkBox slot = Button<checkBox> ("slot", 2, 0);
		slot.gameObject.AddComponent<SpriteRenderer> ();
		slot.id = 2;
		slot.render1 = render;
		CanHold piece = Button<CanHold> ("piece", -2, 0);
		piece.gameObject.tag = "hoatai";
		SpriteRenderer look = piece.gameObject.AddComponent<SpriteRenderer> ();
		// A real sprite gives the equality checks below a non-null value to compare.
		look.sprite = Sprite.Create (new Texture2D (1, 1), new Rect (0, 0, 1, 1), new Vector2 (0.5f, 0.5f));
		Engine.Step ();
		Drag (piece, 2, 0);
		Assert.True (piece == null);
		Assert.Equal (look.sprite, slot.GetComponent<SpriteRenderer> ().sprite);
		Assert.Equal (look.sprite, render.sprite);
		Assert.Equal (slot.transform.position, GameObject.Find ("sparkle(Clone)").transform.position);
	}

	[Fact]
	public void CharactersStayAcrossLoadsUntilHome () {
		nhanvat first = Make ("first").AddComponent<nhanvat> ();
		nhanvat1 second = Make ("second").AddComponent<nhanvat1> ();
		Engine.Step ();
		Application.LoadLevel ("man3");
		// The 0.05 s run lets the load finish and the characters react to it.
		Engine.Run (0.05f);
		Assert.Equal (new Vector3 (0.58f, 0.56f, 0), first.transform.position);
		Application.LoadLevel ("man4");
		Engine.Run (0.05f);
		Assert.Equal (new Vector3 (-1.09f, 0.86f, 0), first.transform.position);
		Assert.Equal (new Vector3 (-0.55f, -0.2f, 0), second.transform.position);
		Application.LoadLevel ("home");
		Engine.Run (0.05f);
		Assert.True (first == null && second == null);
	}

	/// <summary>
	/// Writes a feed and builds LoadAdsApp and the two image slots that read it.
	/// </summary>
	public static XmlImage[] AdsScene (string url, LoadXmlImage.Feed feed) {
		// With a null feed no file is written, so url may point at a path that does not exist, as
		// RuleTests does.
		if (feed != null) {
			using (FileStream f = File.Create (url)) {
				new XmlSerializer (typeof(LoadXmlImage.Feed)).Serialize (f, feed);
			}
		}
		GameObject ads = Make ("LoadAdsApp");
		ads.AddComponent<TestConnect> ();
		ads.AddComponent<LoadXmlImage> ().url = url;
		// Two slots are made in order, first with isFirst true and then false, so images[0] is
		// always the first slot.
		return new[] { true, false }.Select (first => {
			XmlImage image = Make ("image").AddComponent<XmlImage> ();
			image.isFirst = first;
			image.myXmlImage = image.gameObject.AddComponent<SpriteRenderer> ();
			return image;
		}).ToArray ();
	}

	[Fact]
	public void PromotionImageShowsTheFeedAndOpensTheStore () {
		string url = Path.GetTempFileName ();
		XmlImage[] images = AdsScene (url, new LoadXmlImage.Feed { GooglePlayId = "com.first", Image = Png });
		Engine.Step ();
		Assert.True (images[0].gameObject.activeSelf);
		Texture2D tex = images[0].myXmlImage.sprite.texture;
		Assert.Equal (2, tex.width);
		Assert.Equal (1, tex.GetPixel (0, 0).r);
		Assert.Equal (1, tex.GetPixel (1, 0).b);
		Assert.False (images[1].gameObject.activeSelf);
		// SendMessage calls gotoLink by its name on the image's object.
		images[0].gameObject.SendMessage ("gotoLink");
		Assert.Equal ("market://details?id=com.first", Application.openedURL);
		Assert.True (images[0] == null);
		File.Delete (url);
	}

	[Fact]
	public void StarShowsItsSecondSprite () {
		starShow star = Make ("star").AddComponent<starShow> ();
		star.gameObject.AddComponent<SpriteRenderer> ();
		// The two sprites are separate objects, so the equality check proves that show picked
		// index 1.
		star.sprite = new[] { Sprite.Create (new Texture2D (1, 1), new Rect (), new Vector2 ()), Sprite.Create (new Texture2D (1, 1), new Rect (), new Vector2 ()) };
		Engine.Step ();
		star.show ();
		Assert.Equal (star.sprite[1], star.GetComponent<SpriteRenderer> ().sprite);
	}
}
