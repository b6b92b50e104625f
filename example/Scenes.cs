using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The engine's part: the game's scenes as Unity would load them, built in code on the stand-in,
/// and the player's hands. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	// An object built inactive, so that its fields are filled before it wakes; box > 0 gives it a
	// collider of that size.
	public static GameObject Obj(string name, float x = 0, float y = 0, float box = 0)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		g.transform.position = new Vector3(x, y, 0);
		if (box > 0)
			g.AddComponent<BoxCollider2D>().size = new Vector2(box, box);
		return g;
	}

	public static void Show(params GameObject[] objects)
	{
		foreach (GameObject g in objects)
			g.SetActive(true);
	}

	// The main camera at the origin, 3 units half high on the 1000 x 600 screen: 100 pixels a unit.
	public static GameObject MainCamera()
	{
		GameObject g = Obj("Main Camera", 0, 0);
		g.tag = "MainCamera";
		g.AddComponent<Camera>().orthographicSize = 3;
		return g;
	}

	public static Sprite Blank() => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

	public static AudioClip Clip(float seconds) => AudioClip.Create("clip", (int)(seconds * 44100), 1, 44100, false);

	public static AudioSource Source(GameObject g, float seconds, bool loop = false)
	{
		AudioSource source = g.AddComponent<AudioSource>();
		source.clip = Clip(seconds);
		source.loop = loop;
		return source;
	}

	// The pointer at a world point.
	public static void Point(float x, float y) => Engine.Pointer(x * 100 + 500, y * 100 + 300);

	public static void Click(float x, float y)
	{
		Point(x, y);
		Engine.Press();
		Engine.Frame();
		Engine.Release();
		Engine.Frame();
	}

	// A file URL for a text of the policy server stand-in, its image fields pointed at blank.png.
	public static string Server(string file)
	{
		string folder = Path.Combine(AppContext.BaseDirectory, "server");
		string text = File.ReadAllText(Path.Combine(folder, file)).Replace("blank.png", new Uri(Path.Combine(folder, "blank.png")).AbsoluteUri);
		string path = Path.Combine(Path.GetTempPath(), "served_" + file);
		File.WriteAllText(path, text);
		return new Uri(path).AbsoluteUri;
	}

	public static void Register()
	{
		Engine.Level("Home", Home);
		Engine.Level("SelectLevel", SelectLevel);
		Engine.Level("Loading", Loading);
		Engine.Level("Play1", Play1);
	}

	// The first level: music, the remote policy and the ads, all kept across loads.
	public static void First()
	{
		GameObject bg = Obj("BG");
		Sound sound = bg.AddComponent<Sound>();
		sound.audio_NPT = Source(bg, 3);
		sound.audioBG = Source(bg, 60, true);
		sound.audioClick = Source(bg, 0.2f);
		GameObject intro = Obj("Intro");
		Source(intro, 3);
		intro.AddComponent<intro>();
		GameObject app = Obj("LoadAdsApp");
		LoadRemotePolicy policy = app.AddComponent<LoadRemotePolicy>();
		policy.LinkServer = Server("policy.txt");
		policy.LinkServerForEnd = Server("policy_end.txt");
		app.AddComponent<TestConnect>().Link = policy.LinkServer;
		app.AddComponent<LoadXmlImage>();
		app.AddComponent<LoadAdsInApp>();
		GameObject ads = Obj("AdsManager");
		ads.AddComponent<MyAdsManager>();
		Show(MainCamera(), bg, intro, app, ads);
	}

	static void Home()
	{
		GameObject camera = MainCamera();
		camera.AddComponent<FullScreen>().EnableBanner = true;
		GameObject play = Obj("Play", 0, -1, 1);
		play.AddComponent<ButtonControl>().MethodCallback = "Play";
		GameObject promo = Obj("XmlImage", 3, 1, 1);
		XmlImage image = promo.AddComponent<XmlImage>();
		image.isFirst = true;
		image.myXmlImage = promo.AddComponent<SpriteRenderer>();
		promo.AddComponent<ButtonControl>().MethodCallback = "gotoLink";
		GameObject sound = Obj("SoundButton", -3, 1, 1);
		sound.AddComponent<SpriteRenderer>();
		SoundSetting setting = sound.AddComponent<SoundSetting>();
		setting.sprite_music = Blank();
		setting.sprite_nomusic = Blank();
		sound.AddComponent<ButtonControl>().MethodCallback = "Setting";
		Show(camera, play, promo, sound);
	}

	static void SelectLevel()
	{
		GameObject level1 = Obj("Level1", 0, 0, 1);
		level1.collider2D.enabled = false;
		level1.AddComponent<ButtonControl>().MethodCallback = "PlayGame1";
		CheckActive check = level1.AddComponent<CheckActive>();
		check.level = 1;
		check.ani_BT1 = check.ani_BTNext = level1.AddComponent<Animator>();
		Show(MainCamera(), level1);
	}

	static void Loading()
	{
		GameObject image = Obj("ImageLoad");
		image.AddComponent<Animator>();
		GameObject loading = Obj("Loading");
		loading.AddComponent<Loading>();
		Show(MainCamera(), image, Obj("Canvas"), loading);
	}

	static void Play1()
	{
		GameObject screen = Obj("BGScreen");
		screen.AddComponent<SoundEffect>().audio_start = Clip(2);
		Show(MainCamera(), screen);
	}
}
