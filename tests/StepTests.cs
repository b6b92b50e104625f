/*
 * Walks the care steps one tool at a time. Each test builds tools with Tool, targets with Patch
 * and a follow-on item, then drags a tool over its targets for a set time. It then checks which
 * targets change or are destroyed, which hints switch, and when the next item or group turns on,
 * mostly about a second after the step ends.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class StepTests : World
{
	[Fact]
	public void DragPicksUpFollowsAndTweensHomeRestoringHintsAndLayers()
	{
		Stage();
		GameObject item = Obj("Item", -2, 0, 1), child = Obj("Child"), help1 = Obj("Help1"), help2 = Obj("Help2"), shadow = Obj("Shadow");
		item.AddComponent<SpriteRenderer>().sortingOrder = 2;
		child.AddComponent<SpriteRenderer>().sortingOrder = 1;
		DrapItem drap = Drap(item, -2, 0);
		drap.layerDrap = 10;
		drap.Help1 = help1;
		drap.Help2 = new[] { help2 };
		drap.Shadow = shadow;
		drap.OJChild = new[] { child };
		Show(item, child, help1, shadow);

		// With time frozen a grab changes nothing, and the first hint stays on.
		Time.timeScale = 0;
		Grab(-2, 0);
		Assert.True(help1.activeSelf);
		Drop();
		Time.timeScale = 1;
		Grab(-2, 0);
		Assert.False(help1.activeSelf);
		Assert.True(help2.activeSelf);
		Assert.False(shadow.activeSelf);
		// Picking up adds layerDrap 10 to each sorting order, so 2 becomes 12 and the child's 1
		// becomes 11; they go back to 2 and 1 once the item is home.
		Assert.Equal((12, 11), (item.renderer.sortingOrder, child.renderer.sortingOrder));
		Drag(1, 1, 0.1f);
		AssertAt(1, 1, item.transform);
		Drop();
		// Dropped away from a target, the item goes back to (-2, 0) within 1 s and only then gets
		// its collider back.
		Assert.False(item.collider2D.enabled);
		// It cannot be caught on its way home.
		Grab(1, 1);
		Drop();
		Engine.Run(1);
		AssertAt(-2, 0, item.transform);
		Assert.True(item.collider2D.enabled);
		Assert.True(help1.activeSelf);
		Assert.False(help2.activeSelf);
		Assert.True(shadow.activeSelf);
		Assert.Equal((2, 1), (item.renderer.sortingOrder, child.renderer.sortingOrder));
	}

	[Fact]
	public void WashingRunsTheWaterWhileHeldAndShrinksTheBubblesAway()
	{
		Stage();
		ClearBubble sponge = Tool<ClearBubble>(-2, 0);
		sponge.Parent = sponge.GetComponent<DrapItem>();
		sponge.NextItem = NextItem();
		sponge.eff = Eff();
		sponge.TransformEff = sponge.transform;
		sponge.Gr_watereff = Obj("WaterEff");
		GameObject tap = Obj("Tap", 3, -2, 1);
		Voisen voisen = tap.AddComponent<Voisen>();
		voisen.audio_xanuoc = Source(tap, 1).clip;
		voisen.effWater = Obj("Water");
		voisen.Box = sponge;
		Show(sponge.gameObject, tap);
		foreach (float x in new[] { 2f, 2.2f })
			Patch("Bubble", x, 0, 1, "bubbleTag").AddComponent<SoapDestroy>();

		// Holding the tap runs its water effect and sound; letting go stops both.
		Grab(3, -2);
		Assert.True(voisen.effWater.activeSelf);
		Assert.True(tap.GetComponent<AudioSource>().isPlaying);
		Drop();
		Assert.False(voisen.effWater.activeSelf);
		Assert.False(tap.GetComponent<AudioSource>().isPlaying);

		Grab(-2, 0);
		// A second over the bubbles at 2 and 2.2 removes every bubbleTag object and turns on
		// Gr_watereff, but NextItem waits a further 1.1 s.
		Drag(2.1f, 0, 1);
		Assert.Null(GameObject.FindGameObjectWithTag("bubbleTag"));
		Assert.True(sponge.Gr_watereff.activeSelf);
		Assert.False(sponge.NextItem.gameObject.activeSelf);
		Engine.Run(1.1f);
		AssertActive(sponge.NextItem);
		Assert.True(sponge.NextItem.GetComponent<DrapItem>().Help1.activeSelf);
	}

	[Fact]
	public void DryingRemovesEachDropAfterThreeSecondsOfItsOwnContact()
	{
		Stage();
		ClearWater towel = Tool<ClearWater>(-2, 0);
		towel.Parent = towel.GetComponent<DrapItem>();
		towel.NextItem = NextItem();
		Show(towel.gameObject);
		Patch("Drop", 2, 0, 1, "waterMini");
		Patch("Drop", 2, 2, 1, "waterMini");

		Grab(-2, 0);
		// The first drop survives 2.9 s of contact and is gone after 3.1 s.
		Drag(2, 0, 2.9f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("waterMini").Length);
		Engine.Run(0.2f);
		Assert.Single(GameObject.FindGameObjectsWithTag("waterMini"));
		// Time spent on the first drop does not count for the second, which again outlasts 2.9 s.
		Drag(2, 2, 2.9f);
		Assert.Single(GameObject.FindGameObjectsWithTag("waterMini"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.FindGameObjectWithTag("waterMini"));
		Engine.Run(1.2f);
		AssertActive(towel.NextItem);
	}

	// The water item that a cream step starts again.
	static ClearWater Water()
	{
		ClearWater water = Tool<ClearWater>(-4, 0);
		water.gameObject.AddComponent<ActiveToPlay>();
		// One empty Help2 slot, and Check set so the restart can be seen clearing it.
		water.GetComponent<DrapItem>().Help2 = new GameObject[1];
		water.Check = true;
		return water;
	}

	[Fact]
	public void FaceCreamRaisesFourPatchesThenClearsThemAndRestartsTheWater()
	{
		Stage();
		ShowKem cream = Tool<ShowKem>(-2, 1);
		ClearKemduong clear = Tool<ClearKemduong>(-2, -1);
		clear.gameObject.AddComponent<ActiveToPlay>();
		clear.enabled = false;
		clear.drap = clear.GetComponent<DrapItem>();
		clear.NextItem = Water().gameObject;
		clear.Activelater = NextItem();
		clear.Gr_watereff = Obj("WaterEff");
		cream.drap = cream.GetComponent<DrapItem>();
		cream.NextItem = clear.gameObject;
		cream.ClearKemduongDa = clear;
		cream.Help = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			Show(cream.Help[i] = Obj("Help"));
			// Integer division puts the four patches on a square: i = 0 to 3 gives (2, 0), (2.2,
			// 0), (2, 0.2) and (2.2, 0.2), with (2.1, 0.1) at its centre.
			Patch("Kemduongmat" + (i + 1), 2 + i % 2 * 0.2f, i / 2 * 0.2f, 0);
		}
		Show(cream.gameObject);

		Grab(-2, 1);
		Drag(2.1f, 0.1f, 1);
		// Covering them tags all four Kemduongmat and destroys each hint; within 1.1 s clear is
		// enabled and shown.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Kemduongmat").Length);
		Assert.All(cream.Help, help => Assert.True(help == null));
		Engine.Run(1.1f);
		Assert.True(clear.enabled);
		Assert.True(clear.gameObject.activeSelf);

		Grab(-2, -1);
		Drag(2.1f, 0.1f, 1.1f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Kemduongmat"));
		Engine.Run(1.2f);
		ClearWater water = clear.NextItem.GetComponent<ClearWater>();
		Assert.True(water.gameObject.activeSelf);
		// Restarting the water clears its Check and hands it the clear step's Activelater as its
		// NextItem.
		Assert.False(water.Check);
		Assert.Same(clear.Activelater, water.NextItem);
	}

	[Fact]
	public void BodyCreamRaisesThreePatchesThenFadesThem()
	{
		Stage();
		// The cream's tip is a trigger of its own under the tool, so it stays on after StopMove.
		GameObject tool = Obj("Cream", -2, 1, 1), tip = Obj("Tip", 0.4f, 0, 0.2f);
		tip.transform.parent = tool.transform;
		showKemduongda cream = tip.AddComponent<showKemduongda>();
		ClearKemduongthe clear = Tool<ClearKemduongthe>(-2, -1);
		clear.enabled = false;
		clear.GetComponent<DrapItem>().Help2 = new GameObject[3];
		clear.drap = clear.GetComponent<DrapItem>();
		clear.NextItem = Water().gameObject;
		clear.Activelater = NextItem();
		clear.Gr_watereff = Obj("WaterEff");
		cream.drap = Drap(tool, -2, 1);
		(cream.eff = Eff()).tag = "Eff";
		cream.TransformEff = tip.transform;
		cream.NextItem = clear.gameObject.AddComponent<ActiveToPlay>();
		cream.ClearKemduongthe = clear;
		cream.Help = clear.Help = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			Show(cream.Help[i] = Obj("Help"));
			Patch("Kemduongthe" + (i + 1), 2 + i * 0.2f, 0, 0);
		}
		Show(tool, tip);

		Grab(-2, 1);
		// The tip sits 0.4 right of the tool, so the tool at 1.8 puts it at 2.2, among patches at
		// 2, 2.2 and 2.4.
		Drag(1.8f, 0, 1);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Kemduongthe").Length);
		Assert.Single(GameObject.FindGameObjectsWithTag("Eff"));
		// Both steps share one Help array, which also becomes clear's Help2; the hints are hidden
		// here and destroyed only by the clear step.
		Assert.Equal(cream.Help, clear.GetComponent<DrapItem>().Help2);
		Assert.All(cream.Help, help => Assert.False(help.activeSelf));
		Engine.Run(1.1f);
		Assert.True(clear.enabled);
		AssertActive(cream.NextItem);

		// The tip went on over the patches on its way home, so they start above full.
		Grab(-2, -1);
		Drag(2.2f, 0, 1.5f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Kemduongthe"));
		Assert.All(cream.Help, help => Assert.True(help == null));
		// Within 1.2 s the water restarts with its hint slot emptied and Activelater handed on as
		// its NextItem.
		Engine.Run(1.2f);
		Assert.True(clear.NextItem.activeSelf);
		Assert.Null(clear.NextItem.GetComponent<DrapItem>().Help2[0]);
		Assert.Same(clear.Activelater, clear.NextItem.GetComponent<ClearWater>().NextItem);
	}

	[Fact]
	public void HairCombsOneStrandASecondThenTheJarTakesTheFireflies()
	{
		Stage();
		ClearLongmayroi comb = Tool<ClearLongmayroi>(-2, 1);
		CreatEffLongmay jar = Tool<CreatEffLongmay>(-2, -1);
		comb.nameClear = "Toc";
		comb.drap = comb.GetComponent<DrapItem>();
		comb.effLongmayroi = Eff();
		comb.NextItem = jar.gameObject.AddComponent<ActiveToPlay>();
		jar.Parent = jar.gameObject;
		jar.eff = Eff();
		jar.NextItem = NextItem();
		Show(comb.gameObject);
		foreach (float x in new[] { 2f, 2.2f })
		{
			Patch("Toc", x, 0);
			Patch("Longmayroi", x, 2);
		}

		Grab(-2, 1);
		Drag(2.1f, 0, 0.5f);
		// Half a second in, one Toc strand is left, and the second goes within the next 0.6 s.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Toc");
		Engine.Run(0.6f);
		Assert.Null(GameObject.Find("Toc"));
		Engine.Run(1.2f);
		AssertActive(comb.NextItem);

		Grab(-2, -1);
		// The jar at (2.1, 2) takes the Longmayroi patches at once, turns on its NextItem and is
		// destroyed itself.
		Drag(2.1f, 2, 0.1f);
		Assert.Null(GameObject.Find("Longmayroi"));
		AssertActive(jar.NextItem);
		Assert.True(jar == null);
	}

	[Fact]
	public void SpotsTurnRedThenTheTreatmentFadesThem()
	{
		Stage();
		Nanmun tool = Tool<Nanmun>(-2, 1);
		Chuabenh cure = Tool<Chuabenh>(-2, -1);
		tool.Parent = tool.gameObject;
		tool.eff = Eff();
		tool.img_vetdo = Blank();
		tool.Helps = new[] { Obj("Help"), Obj("Help") };
		tool.CurrentGR = Obj("Group");
		tool.CurrentGR.AddComponent<TweenManager>().posNew = new Vector3(0, 10, 0);
		tool.NextGR = cure.gameObject;
		cure.Parent = cure.gameObject;
		cure.eff = Eff();
		cure.Helps = new GameObject[5];
		cure.NextItem = NextItem();
		Show(tool.gameObject, tool.CurrentGR);
		GameObject[] spots = { Patch("vetbenh1", 2, 0, 1, "vetbenh"), Patch("vetbenh2", 2.2f, 0, 1, "vetbenh") };

		Grab(-2, 1);
		Drag(2.1f, 0, 0.1f);
		// Touching a spot renames vetbenhN to vetdoN, retags it vetdo and swaps in img_vetdo.
		Assert.Equal(new[] { "vetdo1", "vetdo2" }, new[] { spots[0].name, spots[1].name });
		Assert.All(spots, spot => Assert.Equal("vetdo", spot.tag));
		Assert.Same(tool.img_vetdo, spots[0].GetComponent<SpriteRenderer>().sprite);
		Engine.Run(1.2f);
		Assert.True(cure.gameObject.activeSelf);
		// The treatment tool shows within 1.2 s, and Group is destroyed a second later.
		Engine.Run(1);
		Assert.Null(GameObject.Find("Group"));

		Grab(-2, -1);
		Drag(2.1f, 0, 0.6f);
		Assert.Null(GameObject.FindGameObjectWithTag("vetdo"));
		Engine.Run(1.2f);
		AssertActive(cure.NextItem);
		// Its next item shows with Animator state 1, and the treatment tool is destroyed.
		Assert.Equal(1, cure.NextItem.GetComponent<Animator>().GetInteger("state"));
		Assert.True(cure == null);
	}

	[Fact]
	public void FadingClearsTheTanThenTheLooseHairAndMovesTheGroupOn()
	{
		Stage();
		ClearTannhan tan = Tool<ClearTannhan>(-2, 1);
		ClearTocroi hair = Tool<ClearTocroi>(-2, -1);
		hair.gameObject.AddComponent<Animator>();
		tan.Parent = tan.GetComponent<DrapItem>();
		tan.eff = hair.eff = Eff();
		tan.Target = Patch("Tannhan", 2, 0).collider2D;
		tan.NextItem = hair.gameObject.AddComponent<ActiveToPlay>();
		GameObject strands = Patch("Tocroi", 2, 2);
		strands.AddComponent<Animator>();
		hair.Target = strands.collider2D;
		hair.CurrentGR = Obj("Group");
		hair.CurrentGR.AddComponent<TweenManager>();
		hair.NextGr = Obj("NextGroup");
		Show(tan.gameObject, hair.CurrentGR);

		Grab(-2, 1);
		// 2.9 s over the tan is enough to destroy it.
		Drag(2, 0, 2.9f);
		Assert.True(tan.Target == null);
		Engine.Run(1);
		AssertActive(tan.NextItem);
		Assert.Equal(1, hair.GetComponent<Animator>().GetInteger("state"));

		Grab(-2, -1);
		Drag(2, 2, 1);
		Assert.Equal(1, strands.GetComponent<Animator>().GetInteger("state"));
		// The strands, set to state 1, are destroyed within 6.1 s; the next group follows within
		// 1.1 s, and Group goes a second after that.
		Engine.Run(6.1f);
		Assert.True(strands == null);
		Engine.Run(1.1f);
		Assert.True(hair.NextGr.activeSelf);
		Engine.Run(1);
		Assert.Null(GameObject.Find("Group"));
	}

	[Fact]
	public void CucumberOnBothEyesFinishesThreeSecondsLater()
	{
		Stage();
		DrapCucumber cucumber = Tool<DrapCucumber>(-2, 0);
		cucumber.Help1 = Obj("Help1");
		cucumber.Help2 = Obj("Help2");
		cucumber.NextItem = NextItem();
		cucumber.TargetEye1 = Patch("Eye1", 1, 1).collider2D;
		cucumber.TargetEye2 = Patch("Eye2", 3, 1).collider2D;
		// The hidden eyes show where the cucumber lands: each touch turns the eye's renderer on
		// and its collider off.
		cucumber.TargetEye1.renderer.enabled = cucumber.TargetEye2.renderer.enabled = false;
		Show(cucumber.gameObject);

		Grab(-2, 0);
		Drag(1, 1, 0.1f);
		Assert.True(cucumber.TargetEye1.renderer.enabled);
		Assert.False(cucumber.TargetEye1.enabled);
		Drag(3, 1, 0.1f);
		Assert.True(cucumber.TargetEye2.renderer.enabled);
		// The eyes are still there 2.8 s after the second drag and gone 0.2 s later; NextItem
		// follows within 1.1 s.
		Engine.Run(2.8f);
		Assert.True(cucumber.TargetEye1 != null);
		Engine.Run(0.2f);
		Assert.True(cucumber.TargetEye1 == null);
		Assert.False(cucumber.NextItem.gameObject.activeSelf);
		Engine.Run(1.1f);
		AssertActive(cucumber.NextItem);
	}
}
