/*
 * Switches the Home sound button off and back on, checking the IsSound pref, the button's sprite,
 * the kept background music and the Play1 screen's AudioSource.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class SoundTests : World
{
	static SoundSetting SoundButton() => GameObject.Find("SoundButton").GetComponent<SoundSetting>();

	static AudioSource PlayScreenSound()
	{
		Application.LoadLevel("Play1");
		Engine.Run(0.1f);
		return GameObject.Find("BGScreen").GetComponent<AudioSource>();
	}

	[Fact]
	public void SoundSettingSwitchesTheMusicTheSpriteAndTheOtherPlayers()
	{
		Register();
		First();
		// 5.1 s reaches Home, where the button sits at (-3, 1).
		Engine.Run(5.1f);
		Sound sound = GameObject.Find("BG").GetComponent<Sound>();
		Assert.True(sound.audioBG.isPlaying);
		Assert.Same(SoundButton().sprite_music, SoundButton().GetComponent<SpriteRenderer>().sprite);

		Click(-3, 1);
		// IsSound 1 means off and 0 means on, as the asserts after each click show.
		Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));
		Assert.Same(SoundButton().sprite_nomusic, SoundButton().GetComponent<SpriteRenderer>().sprite);
		Assert.False(sound.audioBG.isPlaying);
		// The click sounds before the switch, so it is still heard.
		Assert.True(sound.audioClick.isPlaying);
		Assert.False(PlayScreenSound().isPlaying);

		// After a reload the sprite still follows the stored pref.
		Application.LoadLevel("Home");
		Engine.Frame();
		Engine.Frame();
		Assert.Same(SoundButton().sprite_nomusic, SoundButton().GetComponent<SpriteRenderer>().sprite);
		Click(-3, 1);
		Assert.Equal(0, PlayerPrefs.GetInt("IsSound"));
		Assert.Same(SoundButton().sprite_music, SoundButton().GetComponent<SpriteRenderer>().sprite);
		Assert.True(sound.audioBG.isPlaying);
		Assert.True(PlayScreenSound().isPlaying);
	}
}
