using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Scenes;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world, as a fresh start of the game, and builds what it needs
/// with the example's scenes and helpers.
/// </summary>
public abstract class World
{
	protected World()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		// MyAdsManager keeps its ads and their count in statics that outlive scenes.
		foreach (string field in new[] { "bannerView", "interstitial" })
			typeof(MyAdsManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).SetValue(null, null);
		typeof(MyAdsManager).GetField("numAdsShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
	}

	protected static BannerView Banner() => (BannerView)typeof(MyAdsManager).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

	// The play screen: the camera and "BGScreen" with its sound effects.
	protected static void Stage()
	{
		GameObject screen = Obj("BGScreen");
		screen.AddComponent<SoundEffect>().audio_DoneAction = new AudioClip[1];
		Show(MainCamera(), screen);
	}

	protected static GameObject Eff() => Engine.Prefab("eff");

	// A draggable tool at home (x, y) with the step's script.
	protected static T Tool<T>(float x, float y) where T : Component
	{
		GameObject g = Obj(typeof(T).Name, x, y, 1);
		Drap(g, x, y);
		return g.AddComponent<T>();
	}

	// A DrapItem as a scene holds it: home at (x, y), its arrays empty.
	protected static DrapItem Drap(GameObject g, float x, float y)
	{
		DrapItem drap = g.AddComponent<DrapItem>();
		drap.positionDefaultToUse = new Vector3(x, y, 0);
		drap.Help2 = drap.OJChild = new GameObject[0];
		return drap;
	}

	protected static void AssertAt(float x, float y, Transform transform)
	{
		Assert.Equal(x, transform.position.x, 3);
		Assert.Equal(y, transform.position.y, 3);
	}

	// What a tool works on: a half-unit sprite with a collider, shown.
	protected static GameObject Patch(string name, float x, float y, float alpha = 1, string tag = "Untagged")
	{
		GameObject g = Obj(name, x, y, 0.5f);
		g.tag = tag;
		g.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
		g.SetActive(true);
		return g;
	}

	// The item a step hands on to: off, its collider off, with a hint for when it is turned on.
	protected static ActiveToPlay NextItem()
	{
		GameObject g = Obj("Next", -4, -2, 1);
		g.collider2D.enabled = false;
		Drap(g, -4, -2).Help1 = Obj("NextHelp");
		g.AddComponent<Animator>();
		return g.AddComponent<ActiveToPlay>();
	}

	protected static void AssertActive(ActiveToPlay item)
	{
		Assert.True(item.gameObject.activeSelf);
		Assert.True(item.collider2D.enabled);
	}

	protected static void Grab(float x, float y)
	{
		Point(x, y);
		Engine.Press();
		Engine.Frame();
	}

	protected static void Drag(float x, float y, float seconds)
	{
		Point(x, y);
		Engine.Run(seconds);
	}

	protected static void Drop()
	{
		Engine.Release();
		Engine.Frame();
	}
}
