/*
 * Exercises the menu scripts through clicks and the back key on hand-built objects. It covers
 * ButtonControl callbacks, the quit dialog that FullScreen opens, TweenPress timing, the
 * level-select shortcut after the ad cap, CheckActive's unlocking, and Escape closing a popup
 * before it opens the quit dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class MenuTests : World
{
	static T Button<T>(string name, float x) where T : MonoBehaviour
	{
		GameObject g = Obj(name, x, 0, 1);
		T button = g.AddComponent<T>();
		g.SetActive(true);
		return button;
	}

	[Fact]
	public void MenuButtons()
	{
		Show(MainCamera());
		Button<ButtonControl>("Play1", 0).MethodCallback = "PlayGame1";
		Button<ButtonControl>("More", 2).MethodCallback = "MoreGame";
		Engine.Frame();

		// With time frozen the click loads nothing, so loadedLevelName stays null.
		Time.timeScale = 0;
		Click(0, 0);
		Assert.Null(Application.loadedLevelName);

		Time.timeScale = 1;
		Click(2, 0);
		Assert.Equal("market://search?q=pub:Selvelio+Studio", Assert.Single(Engine.OpenedURLs));
		// Play1 unlocks level 1, stores 1 under Scene (the value AdsTests sets before Loading to
		// reach Play1) and loads Loading.
		Click(0, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Scene"));
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void TheQuitDialogsCloseAndQuitWorkWhileItFreezesTime()
	{
		GameObject camera = MainCamera();
		GameObject dialog = camera.AddComponent<FullScreen>().DialogQuit = Obj("DialogQuit");
		GameObject ads = Obj("Ads");
		ads.AddComponent<MyAdsManager>();
		Show(ads, camera);
		Button<ButtonControl>("More", -2).MethodCallback = "MoreGame";
		ButtonControl close = Button<ButtonControl>("Close", 0);
		close.MethodCallback = "CloseDialogExit";
		close.DialogExit = dialog;
		Button<ButtonControl>("Quit", 2).MethodCallback = "QuitGame";
		// Escape opens the dialog and freezes time, as the back-key test checks; More then opens
		// no URL, but Close still works.
		Engine.Key(KeyCode.Escape);
		Engine.Frame();

		Click(-2, 0);
		Assert.Empty(Engine.OpenedURLs);
		Click(0, 0);
		Assert.False(dialog.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);

		Engine.Key(KeyCode.Escape);
		Engine.Frame();
		Assert.True(dialog.activeSelf);
		Click(2, 0);
		Assert.True(Engine.QuitCalled);
	}

	[Fact]
	public void TweenPressShrinksRestoresThenSendsItsMessage()
	{
		Show(MainCamera());
		GameObject target = Obj("Target");
		target.AddComponent<ButtonControl>();
		target.SetActive(true);
		TweenPress press = Button<TweenPress>("Press", 0);
		press.timeEff = 0.1f;
		press.EnableCallback = true;
		press.OJCallback = target;
		press.MessageCallback = "Home";
		Engine.Frame();

		Click(0, 0);
		// With timeEff 0.1 the press shrinks to 0.8 of its scale in the first 0.1 s and sends
		// nothing yet. The next 0.1 s restores 1 and sends Home to the target, whose ButtonControl
		// loads Home.
		Engine.Run(0.1f);
		Assert.Equal(0.8f, press.transform.localScale.x, 3);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal(1f, press.transform.localScale.x, 3);
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void LevelsGoStraightToPlayOnceFourInterstitialsWereShown()
	{
		Register();
		First();
		Engine.Frame();
		Application.LoadLevel("SelectLevel");
		Engine.Frame();
		// Four shown interstitials reach the manager's cap, so level 1 now opens Play1 directly
		// instead of Loading.
		for (int i = 0; i < 4; i++)
			MyAdsManager.ShowInterStitial();

		Click(0, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel1"));
		Assert.Equal("Play1", Application.loadedLevelName);
	}

	[Fact]
	public void CheckActiveOpensUnlockedLevelsAndAnimatesTheNextOrTheFirst()
	{
		PlayerPrefs.SetInt("UnlockLevel2", 1);
		GameObject[] buttons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Buttons sit at x 0, 2 and 4. With only UnlockLevel2 stored, Level1 and Level2 open
			// and Level3 stays shut, as the collider asserts show.
			buttons[i] = Obj("Level" + (i + 1), i * 2, 0, 1);
			buttons[i].collider2D.enabled = false;
			buttons[i].AddComponent<CheckActive>().level = i + 1;
			Animator animator = buttons[i].AddComponent<Animator>();
			animator.enabled = false;
			animator.SetInteger("state", 5);
		}
		for (int i = 0; i < 3; i++)
		{
			buttons[i].GetComponent<CheckActive>().ani_BT1 = buttons[0].GetComponent<Animator>();
			// Each button's next animator is the following one, wrapping: (2 + 1) % 3 = 0 makes
			// Level1 the next of Level3.
			buttons[i].GetComponent<CheckActive>().ani_BTNext = buttons[(i + 1) % 3].GetComponent<Animator>();
		}
		Show(buttons);
		Assert.True(buttons[0].collider2D.enabled);
		Assert.True(buttons[1].collider2D.enabled);
		Assert.False(buttons[2].collider2D.enabled);

		buttons[0].SendMessage("FinishAnimation");
		Assert.Equal(1, buttons[0].GetComponent<Animator>().GetInteger("state"));
		Assert.True(buttons[1].GetComponent<Animator>().enabled);
		Assert.Equal(0, buttons[1].GetComponent<Animator>().GetInteger("state"));

		// Level2's next is the locked Level3, which keeps state 5, so the first button's animator
		// gets state 0 instead.
		buttons[1].SendMessage("FinishAnimation");
		Assert.Equal(5, buttons[2].GetComponent<Animator>().GetInteger("state"));
		Assert.Equal(0, buttons[0].GetComponent<Animator>().GetInteger("state"));
	}

	[Fact]
	public void BackKeyClosesAPopupFirstThenTogglesTheQuitDialog()
	{
		GameObject ads = Obj("Ads");
		ads.AddComponent<MyAdsManager>();
		GameObject camera = MainCamera();
		FullScreen full = camera.AddComponent<FullScreen>();
		full.EnableBanner = true;
		full.DialogQuit = Obj("DialogQuit");
		GameObject terms = Obj("TermOfUse1");
		terms.AddComponent<TermOfUse>();
		GameObject canvas = Obj("Canvas");
		GraphicRaycaster raycaster = canvas.AddComponent<GraphicRaycaster>();
		Show(ads, camera, terms, canvas);
		Engine.Frame();
		Assert.Equal(100f / 60f, camera.GetComponent<Camera>().aspect, 4);
		Assert.Equal(GraphicRaycaster.BlockingObjects.All, raycaster.blockingObjects);
		Assert.True(Banner().IsShown);

		// The first Escape only closes the TermOfUse popup; the quit dialog opens on the second.
		Engine.Key(KeyCode.Escape);
		Engine.Frame();
		Assert.False(terms.activeSelf);
		Assert.False(full.DialogQuit.activeSelf);

		Engine.Key(KeyCode.Escape);
		Engine.Frame();
		Assert.True(full.DialogQuit.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.False(Banner().IsShown);
		// No physics while time is frozen: a treatment tool over a spot leaves it as it is.
		Show(Tool<Chuabenh>(5, 0).gameObject);
		SpriteRenderer spot = Patch("vetdo1", 5, 0).GetComponent<SpriteRenderer>();
		Engine.Run(0.1f);
		Assert.Equal(1, spot.color.a);

		// Closing restores time, sound and banner, and the treatment tool still over the spot now
		// fades it within one frame.
		Engine.Key(KeyCode.Escape);
		Engine.Frame();
		Assert.False(full.DialogQuit.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(Banner().IsShown);
		Assert.True(spot.color.a < 1);
	}
}
