/*
 * Checks start-up and the remote data: the intro's timing and the move to Home with the Sound
 * object kept, and the fields LoadRemotePolicy, LoadXmlImage and LoadAdsInApp take from the
 * server. It also checks the cross-promotion image's sprite and store links, and that the image
 * hides when the server does not answer.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class StartTests : World
{
	[Fact]
	public void StartUpPlaysTheIntroThenLoadsHomeKeepingTheMusic()
	{
		Register();
		First();
		Engine.Frame();
		Sound sound = GameObject.Find("BG").GetComponent<Sound>();
		AudioSource intro = GameObject.Find("Intro").GetComponent<AudioSource>();
		Assert.True(sound.audio_NPT.isPlaying);
		Assert.False(intro.isPlaying);

		// The intro clip starts within 1.6 s, the music stops by 4.9 s, and Home loads between 4.9
		// and 5.1 s.
		Engine.Run(1.6f);
		Assert.True(intro.isPlaying);
		Engine.Run(3.3f);
		Assert.False(sound.audioBG.isPlaying);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Home", Application.loadedLevelName);
		// The same Sound component survives the load, while Intro does not.
		Assert.Same(sound, GameObject.Find("BG").GetComponent<Sound>());
		Assert.True(sound.audioBG.isPlaying);
		Assert.Null(GameObject.Find("Intro"));
	}

	[Fact]
	public void RemotePolicyTakesTheServersFieldsAndHandsThemOn()
	{
		// The policy fields are set within 0.5 s; the end screen's pair stays null until the next
		// 3 s.
		First();
		Engine.Run(0.5f);
		GameObject app = GameObject.Find("LoadAdsApp");
		LoadRemotePolicy policy = app.GetComponent<LoadRemotePolicy>();
		LoadXmlImage images = app.GetComponent<LoadXmlImage>();
		LoadAdsInApp inApp = app.GetComponent<LoadAdsInApp>();
		Assert.Equal((2, 4, 1), (policy.caseToUse, policy.loadTime, policy.showTime));
		Assert.Equal(LoadRemotePolicy.ParentsControl.On, policy.BtPrivacyShow);
		Assert.Equal(LoadRemotePolicy.PolicyControl.Off, policy.PolicyShow);
		Assert.Equal("com.example.promo", images.GooglePlayId);
		Assert.Equal(8, images.mySprite.texture.width);
		Assert.Equal("com.example.app", inApp.LinkApp);
		Assert.EndsWith("/server/blank.png", inApp.ImageApp);
		Assert.Null(images.GooglePlayIdEnd);

		Engine.Run(3);
		Assert.Equal("com.example.promo.end", images.GooglePlayIdEnd);
		Assert.Equal(8, images.mySpriteEnd.texture.height);
		Assert.Equal("com.example.app.end", inApp.LinkAppEnd);
		Assert.EndsWith("/server/blank.png", inApp.ImageAppEnd);
	}

	[Fact]
	public void CrossPromotionShowsTheDownloadedImageAndOpensItsStorePage()
	{
		Register();
		First();
		Engine.Run(5.5f);
		GameObject promo = GameObject.Find("XmlImage");
		Assert.Same(GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().mySprite, promo.GetComponent<SpriteRenderer>().sprite);

		Click(3, 1);
		Assert.Equal("market://details?id=com.example.promo", Assert.Single(Engine.OpenedURLs));
		// The click opens the store page and removes the image from Home.
		Assert.Null(GameObject.Find("XmlImage"));

		// The end screen's image shows the end pair.
		GameObject end = Obj("XmlImageEnd", 3, -2, 1);
		XmlImage image = end.AddComponent<XmlImage>();
		image.myXmlImage = end.AddComponent<SpriteRenderer>();
		end.AddComponent<ButtonControl>().MethodCallback = "gotoLink";
		Show(end);
		Assert.Same(GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().mySpriteEnd, image.myXmlImage.sprite);
		Click(3, -2);
		Assert.Equal("market://details?id=com.example.promo.end", Engine.OpenedURLs[1]);
	}

	[Fact]
	public void CrossPromotionHidesWhenItsServerDoesNotAnswer()
	{
		Register();
		First();
		// With TestConnect pointed at a missing file, Connected is false and Home loads without
		// the promotion image.
		GameObject.Find("LoadAdsApp").GetComponent<TestConnect>().Link = "file:///nonexistent/policy.txt";
		Engine.Run(5.5f);
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.False(GameObject.Find("LoadAdsApp").GetComponent<TestConnect>().Connected);
		Assert.Null(GameObject.Find("XmlImage"));
	}
}
