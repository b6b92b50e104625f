using UnityEngine;
using Xunit;
using static Scenes;

public class SoundTests : World
{
	[Fact]
	public void SoundSettingSwitchesMusicSpriteAndEffects()
	{
		Show(MainCamera());
		GameObject bg = Obj("BG");
		Sound sound = bg.AddComponent<Sound>();
		sound.audioBG = Source(bg, 60, true);
		sound.audioClick = Source(bg, 1);
		bg.SetActive(true);
		GameObject screen = Obj("BGScreen");
		SoundEffect effects = screen.AddComponent<SoundEffect>();
		effects.audio_DoneAction = new[] { AudioClip.Create("done", 44100, 1, 44100, false) };
		screen.SetActive(true);
		GameObject button = Obj("Sound", 0, 0, 1);
		SpriteRenderer render = button.AddComponent<SpriteRenderer>();
		SoundSetting setting = button.AddComponent<SoundSetting>();
		setting.sprite_music = Blank();
		setting.sprite_nomusic = Blank();
		button.AddComponent<ButtonControl>().MethodCallback = "Setting";
		button.SetActive(true);
		Engine.Frame();
		sound.PlayAudioBG();
		Assert.Same(setting.sprite_music, render.sprite);

		Click(0, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));
		Assert.Same(setting.sprite_nomusic, render.sprite);
		Assert.False(sound.audioBG.isPlaying);
		// The click sounds before the switch, so it is still heard.
		Assert.True(sound.audioClick.isPlaying);
		effects.PlayAudioFinishAction();
		Assert.False(screen.GetComponent<AudioSource>().isPlaying);

		Click(0, 0);
		Assert.Equal(0, PlayerPrefs.GetInt("IsSound"));
		Assert.Same(setting.sprite_music, render.sprite);
		Assert.True(sound.audioBG.isPlaying);
		effects.PlayAudioFinishAction();
		Assert.True(screen.GetComponent<AudioSource>().isPlaying);
	}
}
