using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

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
}
