using UnityEngine;
using Xunit;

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
		MainCamera();
		Button<ButtonControl>("Play1", 0).MethodCallback = "PlayGame1";
		Button<ButtonControl>("More", 2).MethodCallback = "MoreGame";
		Engine.Frame();

		Time.timeScale = 0;
		Click(0, 0);
		Assert.Null(Application.loadedLevelName);

		Time.timeScale = 1;
		Click(2, 0);
		Assert.Equal("market://search?q=pub:Selvelio+Studio", Assert.Single(Engine.OpenedURLs));
		Click(0, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Scene"));
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void CloseDialogExitRestoresTimeAndQuitGameQuits()
	{
		MainCamera();
		GameObject dialog = Obj("DialogExit");
		ButtonControl close = Button<ButtonControl>("Close", 0);
		close.MethodCallback = "CloseDialogExit";
		close.DialogExit = dialog;
		Button<ButtonControl>("Quit", 2).MethodCallback = "QuitGame";
		dialog.SetActive(true);
		Engine.Frame();

		close.SendMessage("CloseDialogExit");
		Assert.False(dialog.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Click(2, 0);
		Assert.True(Engine.QuitCalled);
	}

	[Fact]
	public void TweenPressShrinksRestoresThenSendsItsMessage()
	{
		MainCamera();
		GameObject target = Obj("Target");
		ButtonControl receiver = target.AddComponent<ButtonControl>();
		target.SetActive(true);
		TweenPress press = Button<TweenPress>("Press", 0);
		press.timeEff = 0.1f;
		press.EnableCallback = true;
		press.OJCallback = target;
		press.MessageCallback = "Home";
		Engine.Frame();

		Click(0, 0);
		Engine.Run(0.1f);
		Assert.Equal(0.8f, press.transform.localScale.x, 3);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal(1f, press.transform.localScale.x, 3);
		Assert.Equal("Home", Application.loadedLevelName);
	}
}
