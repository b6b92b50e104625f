/*
 * Drives the example's tool scripts through simulated input and time, one scenario per test, and
 * checks which objects each step turns on, turns off, moves or destroys. Each test inherits
 * World's constructor, which resets the engine, the saved preferences and the ad statics, so no
 * state carries from one test to the next. Input goes through World's Grab, Drag and Drop, which
 * place the pointer and advance frames. Engine.Run advances simulated seconds, so the assertions
 * between runs pin each effect to a timing window.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class ToolTests : World
{
	[Fact]
	public void CreamBoxLiftsDropsThenRunsItsAnimationOnTheFace()
	{
		// Pressing the lid is expected to hide its help, disable the lid's collider and show the
		// image. The box's y must pass -1.8 after 0.5 s and be back at (-1, -2) after 1.2 s in
		// all, so it rises and then drops home before OJNext is turned on.
		Stage();
		GameObject lid = Obj("HopKem", -3, -2, 1);
		PressHopKem press = lid.AddComponent<PressHopKem>();
		press.Help = Obj("Help");
		press.imgShow = Obj("Image");
		DrapHopKem box = Tool<DrapHopKem>(-1, -2);
		box.gameObject.AddComponent<Animator>();
		press.OJNext = box.gameObject.AddComponent<ActiveToPlay>();
		box.FaceTarget = Patch("Face", 2, 1).collider2D;
		// Dropping on the face snaps the box to PosFixToRunAnimation rather than to the pointer:
		// the drag ends at (2, 1), but the box is expected at (2, 0.5) with the animator state set
		// to 1.
		box.PosFixToRunAnimation = new Vector3(2, 0.5f, 0);
		box.Bubble = new[] { Obj("B1"), Obj("B2"), Obj("B3"), Obj("B4") };
		box.NextItem = NextItem();
		Show(lid, press.Help);

		Click(-3, -2);
		Assert.False(press.Help.activeSelf);
		Assert.False(lid.collider2D.enabled);
		Assert.True(press.imgShow.activeSelf);
		Engine.Run(0.5f);
		Assert.True(box.transform.position.y > -1.8f);
		Engine.Run(0.7f);
		AssertAt(-1, -2, box.transform);
		AssertActive(press.OJNext);

		Grab(-1, -2);
		Drag(2, 1, 0.1f);
		AssertAt(2, 0.5f, box.transform);
		Assert.Equal(1, box.GetComponent<Animator>().GetInteger("state"));
		// Each of the four messages is sent directly. After them every bubble is expected on,
		// while the next item stays off until FinishAnimation is sent.
		foreach (string show in new[] { "Show1", "Show2", "Show3", "Show4" })
			box.SendMessage(show);
		Assert.All(box.Bubble, bubble => Assert.True(bubble.activeSelf));
		Assert.False(box.NextItem.gameObject.activeSelf);
		box.SendMessage("FinishAnimation");
		AssertActive(box.NextItem);
	}

	[Fact]
	public void BrushOnBothLegsFiresAndMovesToTheNextGroup()
	{
		// Pointing at Leg1 lights its renderer, but the brush stays home with its collider off
		// until the HelpBegin hint is tapped. The tap's callback sends "Active" to the brush,
		// which has its collider enabled again by 0.2 s after the 0.1 s effect starts.
		Stage();
		GameObject brush = Obj("Brush", -2, 0, 1);
		Duachuot duachuot = brush.AddComponent<Duachuot>();
		brush.AddComponent<ActiveToPlay>();
		GameObject hint = Obj("HelpBegin", -4, 2, 1);
		TweenPress tap = hint.AddComponent<TweenPress>();
		tap.timeEff = 0.1f;
		tap.EnableCallback = true;
		tap.OJCallback = brush;
		tap.MessageCallback = "Active";
		duachuot.HelpBegin = hint;
		duachuot.HelpEnd1 = Obj("HelpEnd1");
		duachuot.HelpEnd2 = Obj("HelpEnd2");
		duachuot.Target1 = Patch("Leg1", 1, 1).collider2D;
		duachuot.Target2 = Patch("Leg2", 3, 1).collider2D;
		// Both legs start hidden, so a renderer turning on shows which leg has been brushed.
		duachuot.Target1.renderer.enabled = duachuot.Target2.renderer.enabled = false;
		duachuot.firework = Eff();
		duachuot.box = Patch("Body", 0, -2.5f).collider2D;
		duachuot.CurrentGr = Obj("Group");
		duachuot.CurrentGr.AddComponent<TweenManager>();
		duachuot.NextGr = Obj("NextGroup");
		Show(brush, hint, duachuot.CurrentGr);

		Point(1, 1);
		Engine.Frame();
		Assert.True(duachuot.Target1.renderer.enabled);
		AssertAt(-2, 0, brush.transform);
		Assert.False(brush.collider2D.enabled);
		Assert.True(hint.activeSelf);

		Click(-4, 2);
		Engine.Run(0.2f);
		Assert.True(brush.collider2D.enabled);
		Point(3, 1);
		Engine.Frame();
		Assert.True(duachuot.Target2.renderer.enabled);
		// After the second leg, the body patch's collider is expected to be gone altogether, not
		// just disabled.
		Assert.True(duachuot.box.gameObject.collider2D == null);
		// The next group must appear between 2.9 s and 3.1 s after the second leg. By then the
		// brush and Leg1 are destroyed.
		Engine.Run(2.9f);
		Assert.False(duachuot.NextGr.activeSelf);
		Engine.Run(0.2f);
		Assert.True(duachuot.NextGr.activeSelf);
		Assert.True(brush == null);
		Assert.Null(GameObject.Find("Leg1"));
	}

	[Fact]
	public void ShowerRunsItsWaterBoxEffectAndSoundWhileHeld()
	{
		Stage();
		GameObject shower = Obj("Shower", -2, 0, 1);
		DrapShower drap = shower.AddComponent<DrapShower>();
		drap.audio_xanuoc = Source(shower, 1).clip;
		drap.effWater = Obj("Water");
		drap.boxClean = Patch("Box", 2, 0).collider2D;
		drap.boxClean.enabled = false;
		Show(shower);

		// With timeScale at 0, a grab must not enable the clean box, so the shower reacts only
		// while time runs.
		Time.timeScale = 0;
		Grab(-2, 0);
		Assert.False(drap.boxClean.enabled);
		Drop();
		Time.timeScale = 1;
		Grab(-2, 0);
		Assert.True(drap.boxClean.enabled);
		Assert.True(drap.effWater.activeSelf);
		// The sound is checked only after 2 s of holding. Releasing turns the box, the water
		// effect and the sound off together.
		Engine.Run(2);
		Assert.True(shower.GetComponent<AudioSource>().isPlaying);
		Drop();
		Assert.False(drap.boxClean.enabled);
		Assert.False(drap.effWater.activeSelf);
		Assert.False(shower.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PowderAddsUpFiveSecondsOnTheBodyThenFinishesTheScreen()
	{
		Stage();
		DrapPhan powder = Tool<DrapPhan>(-2, 0);
		powder.Target = Patch("Body", 2, 0).collider2D;
		powder.effPhan = Obj("Powder");
		GameObject finish = Obj("Finish");
		powder.ControlFinish = finish.AddComponent<FinishScreen>();
		powder.ControlFinish.aniNext = Obj("Ani").AddComponent<Animator>();
		powder.ControlFinish.aniNext.enabled = false;
		powder.ControlFinish.effFinishScreen = Obj("FinishEff");
		Show(powder.gameObject, finish);

		// Time on the body adds up across drags. It runs 3 s on the body, then a 0.1 s step off
		// the body hides the effect, then 1.9 s more brings the total to 4.9 s. The finish shows
		// only after the further 0.2 s run passes 5 s.
		Grab(-2, 0);
		Drag(2, 0, 3);
		Assert.True(powder.effPhan.activeSelf);
		Drag(-2, 2, 0.1f);
		Assert.False(powder.effPhan.activeSelf);
		Drag(2, 0, 1.9f);
		Assert.False(powder.ControlFinish.aniNext.enabled);
		Engine.Run(0.2f);
		Assert.True(powder.ControlFinish.aniNext.enabled);
		Assert.True(powder.ControlFinish.effFinishScreen.activeSelf);
		Assert.False(powder.effPhan.activeSelf);
		Assert.False(powder.collider2D.enabled);
	}

	[Fact]
	public void PopupScalesInPlaysClosesAndHandsOn()
	{
		Stage();
		GameObject popup = Obj("Popup");
		popup.transform.localScale = new Vector3(0, 0, 1);
		ShowPopup show = popup.AddComponent<ShowPopup>();
		show.audio_popup = Source(popup, 0.5f).clip;
		show.time = 1;
		show.Panel = Obj("Panel");
		show.NextItem = NextItem();
		Show(popup);

		// With time set to 1, the panel is on by 0.3 s. By 0.7 s the scale reads 0.9 and the sound
		// is playing. By 1.7 s the panel is off, and by 2.7 s the next item is on and the popup is
		// destroyed.
		Engine.Run(0.3f);
		Assert.True(show.Panel.activeSelf);
		Engine.Run(0.4f);
		Assert.Equal(0.9f, popup.transform.localScale.x);
		Assert.True(popup.GetComponent<AudioSource>().isPlaying);
		Engine.Run(1);
		Assert.False(show.Panel.activeSelf);
		Assert.False(show.NextItem.gameObject.activeSelf);
		Engine.Run(1);
		AssertActive(show.NextItem);
		Assert.Null(GameObject.Find("Popup"));
	}

	[Fact]
	public void HintsGroupsScrollingAndParticleLayers()
	{
		Stage();
		GameObject helps = Obj("Helps", 0, 0, 1), hint = Obj("Hint");
		// Helps holds a null next to the hint. Grabbing must still show the hint, and dropping
		// must hide it, with that null present.
		helps.AddComponent<ShowHelps>().Helps = new[] { hint, null };
		GameObject groups = Obj("Groups", 2, 0, 1);
		CheckShowGR check = groups.AddComponent<CheckShowGR>();
		check.gr_active = Obj("GroupA");
		// gr_active is also listed in gr_disactive. After Show it is still expected on while
		// GroupB goes off, so the active group wins.
		check.gr_disactive = new[] { Obj("GroupB"), check.gr_active };
		TweenPress press = groups.AddComponent<TweenPress>();
		press.EnableCallback = true;
		press.OJCallback = groups;
		press.MessageCallback = "Show";
		GameObject scroll = Obj("Scroll");
		TweenScrollEff scrollEff = scroll.AddComponent<TweenScrollEff>();
		scrollEff.Target = Obj("Destination", 3, 1).transform;
		scrollEff.TimeSroll = 1;
		GameObject particles = Obj("Particles");
		particles.AddComponent<SpriteRenderer>();
		SortingLayer layer = particles.AddComponent<SortingLayer>();
		layer.IsSortLayer = layer.IsDestroy = true;
		// The sorting order 7 and the layer "Particle" are expected right after Show. With
		// timeLife 0.5, the particles are expected destroyed once 1.1 s have run.
		layer.layer = 7;
		layer.timeLife = 0.5f;
		GameObject board = Obj("Board", 1, 1), group = Obj("Group");
		group.transform.parent = board.transform;
		TweenManager tween = group.AddComponent<TweenManager>();
		// posNew is applied relative to the parent at (1, 1), so (0, 5) brings the group to world
		// (1, 6).
		tween.posNew = new Vector3(0, 5, 0);
		Show(helps, groups, check.gr_disactive[0], scroll, particles, board, group);
		Assert.Equal((7, "Particle"), (particles.renderer.sortingOrder, particles.renderer.sortingLayerName));

		Grab(0, 0);
		Assert.True(hint.activeSelf);
		Drop();
		Assert.False(hint.activeSelf);
		Click(2, 0);
		Engine.Run(0.1f);
		Assert.True(check.gr_active.activeSelf);
		Assert.False(check.gr_disactive[0].activeSelf);
		Engine.Run(1);
		AssertAt(3, 1, scroll.transform);
		Assert.True(particles == null);

		// A group under an offset parent goes back to where it started.
		tween.MoveToNewPosition(false);
		Engine.Run(1);
		AssertAt(1, 6, group.transform);
		tween.MoveToPositionDefault(false);
		Engine.Run(1);
		AssertAt(1, 1, group.transform);
	}

	[Fact]
	public void DressUpSavesTheItemRestoresItAndCyclesOnToTheEndMenus()
	{
		// dresses ends in null while trims has four sprites. Index 3 is the last, and a click on
		// the dress moves both items from 2 to 3.
		Sprite[] dresses = { Blank(), Blank(), Blank(), null }, trims = { Blank(), Blank(), Blank(), Blank() };
		GameObject menu1 = null, menu2 = null;
		// The builder runs on each load of "Dress", so the scene is rebuilt from scratch. Only
		// PlayerPrefs carries the chosen index into the second load. The menus are captured so
		// they can be checked after that load.
		Engine.Level("Dress", () =>
		{
			GameObject camera = MainCamera(), dress = Obj("Dress", 0, 0, 1), trim = Obj("Trim"), button = Obj("Pick", 2, 0, 1);
			camera.AddComponent<FullScreen>().EnableBanner = true;
			ItemManager item = dress.AddComponent<ItemManager>();
			dress.AddComponent<SpriteRenderer>();
			dress.AddComponent<ButtonControl>().MethodCallback = "AutoChange";
			trim.AddComponent<SpriteRenderer>();
			(item.ChildOJ = trim.AddComponent<ItemManager>()).imgs = trims;
			item.imgs = dresses;
			item.isEnd = true;
			item.menu1 = menu1 = Obj("Menu1");
			item.menu2 = menu2 = Obj("Menu2");
			ChangeModelWithIndex change = button.AddComponent<ChangeModelWithIndex>();
			change.Model = item;
			change.index = 2;
			button.AddComponent<ButtonControl>().MethodCallback = "ChangeModel";
			Show(camera, dress, trim, button);
		});
		First();
		Engine.Run(0.5f);
		Application.LoadLevel("Dress");
		Engine.Frame();

		// Picking index 2 sets the dress and its child trim to the same index and saves it under
		// the key "Dress".
		Click(2, 0);
		Assert.Same(dresses[2], GameObject.Find("Dress").GetComponent<SpriteRenderer>().sprite);
		Assert.Same(trims[2], GameObject.Find("Trim").GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(2, PlayerPrefs.GetInt("Dress"));

		Application.LoadLevel("Dress");
		Engine.Frame();
		ItemManager restored = GameObject.Find("Dress").GetComponent<ItemManager>();
		Assert.Same(dresses[2], restored.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(dresses[2], restored.GetSprite());
		Engine.Frame();
		// Clicking the dress at index 2 moves both items to 3, the last index. Since isEnd is set,
		// the dress hides, both menus show, the banner is not shown and the camera's EnableBanner
		// is turned off.
		Click(0, 0);
		Assert.False(restored.gameObject.activeSelf);
		Assert.Equal((3, 3), (PlayerPrefs.GetInt("Dress"), PlayerPrefs.GetInt("Trim")));
		Assert.Same(trims[3], GameObject.Find("Trim").GetComponent<SpriteRenderer>().sprite);
		Assert.True(menu1.activeSelf && menu2.activeSelf);
		Assert.False(Banner().IsShown);
		Assert.False(GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner);
	}
}
