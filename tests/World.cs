using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world and builds what it needs as a scene would hold it.
/// </summary>
public abstract class World
{
	protected World()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		// MyAdsManager keeps its ad count in a static that outlives scenes; each test starts at none.
		typeof(MyAdsManager).GetField("numAdsShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
	}

	// An object built inactive, so that its fields are filled before it wakes; box > 0 gives it a
	// collider of that size.
	protected static GameObject Obj(string name, float x = 0, float y = 0, float box = 0)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		g.transform.position = new Vector3(x, y, 0);
		if (box > 0)
			g.AddComponent<BoxCollider2D>().size = new Vector2(box, box);
		return g;
	}

	// The main camera at the origin, 3 units half high on the 1000 x 600 screen: 100 pixels a unit.
	protected static Camera MainCamera()
	{
		GameObject g = Obj("Main Camera");
		g.tag = "MainCamera";
		Camera camera = g.AddComponent<Camera>();
		camera.orthographicSize = 3;
		g.SetActive(true);
		return camera;
	}

	protected static void Point(float x, float y) => Engine.Pointer(x * 100 + 500, y * 100 + 300);

	protected static void Click(float x, float y)
	{
		Point(x, y);
		Engine.Press();
		Engine.Frame();
		Engine.Release();
		Engine.Frame();
	}
}
