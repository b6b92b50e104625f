/*
 * Drives the start-up scenes into Loading under each remote ad case and checks when Play1 follows
 * and how many interstitials MyAdsManager counts. It also checks how the manager reuses its banner
 * and interstitial and caps the count.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Scenes;

public class AdsTests : World
{
	// The game as far as Home, then the loading screen for level 1.
	static LoadRemotePolicy ToLoading(int caseToUse)
	{
		Register();
		First();
		// 5.5 s is past the intro, which StartTests shows reaching Home between 4.9 and 5.1 s.
		Engine.Run(5.5f);
		LoadRemotePolicy policy = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>();
		policy.caseToUse = caseToUse;
		PlayerPrefs.SetInt("Scene", 1);
		Application.LoadLevel("Loading");
		Engine.Frame();
		return policy;
	}

	[Fact]
	public void LoadingCase2ShowsTheLoadedInterstitialAtShowTime()
	{
		ToLoading(2);
		// Case 2 with a loaded ad is still in Loading at 0.9 s and in Play1 by 1.1 s, bracketing
		// the showTime of 1 that the server gives.
		Engine.Run(0.9f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Play1", Application.loadedLevelName);
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
	}

	[Fact]
	public void LoadingCase2WithoutALoadedInterstitialWaitsTheLoadTime()
	{
		ToLoading(2);
		// With this fresh interstitial in place no ad is shown, and the switch waits for loadTime
		// 4: still Loading at 3.9 s, Play1 by 4.1 s.
		MyAdsManager.interstitial = new InterstitialAd("not loaded");
		Engine.Run(3.9f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Play1", Application.loadedLevelName);
		Assert.Equal(0, MyAdsManager.GetNumAdsShow());
	}

	[Fact]
	public void LoadingCase1ShowsTheAdThenTheCanvasAndItsTimerAndCase3GoesOnAtOnce()
	{
		LoadRemotePolicy policy = ToLoading(1);
		Engine.Frame();
		GameObject canvas = GameObject.Find("Canvas");
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
		Assert.Null(canvas);
		Engine.Run(0.5f);
		Assert.NotNull(GameObject.Find("Canvas"));
		Assert.Equal(0.5f, GameObject.Find("ImageLoad").GetComponent<Animator>().speed);
		Engine.Run(3.9f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Play1", Application.loadedLevelName);

		// Case 3 goes on at once: two frames after the load Play1 is up and the count has gone
		// from 1 to 2.
		policy.caseToUse = 3;
		Application.LoadLevel("Loading");
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("Play1", Application.loadedLevelName);
		Assert.Equal(2, MyAdsManager.GetNumAdsShow());
	}

	[Fact]
	public void AdsManagerMakesItsAdsOnceAndCountsInterstitialsUpToTheCap()
	{
		GameObject first = Obj("Ads");
		first.AddComponent<MyAdsManager>();
		Show(first);
		Engine.Frame();
		BannerView banner = Banner();
		InterstitialAd interstitial = MyAdsManager.interstitial;
		Assert.False(banner.IsShown);
		MyAdsManager.ShowBanner();
		Assert.True(banner.IsShown);
		GameObject second = Obj("Ads");
		second.AddComponent<MyAdsManager>();
		Show(second);
		Assert.Same(banner, Banner());
		Assert.Same(interstitial, MyAdsManager.interstitial);

		MyAdsManager.ShowInterStitial();
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
		Assert.NotSame(interstitial, MyAdsManager.interstitial);
		Assert.True(MyAdsManager.interstitial.IsLoaded());
		// One call plus four more leave the count at 4, so it stops there while an interstitial is
		// still loaded.
		for (int i = 0; i < 4; i++)
			MyAdsManager.ShowInterStitial();
		Assert.Equal(4, MyAdsManager.GetNumAdsShow());
		Assert.True(MyAdsManager.interstitial.IsLoaded());
	}
}
