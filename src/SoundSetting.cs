/*
 * Shows a music-on or music-off sprite based on IsSound and flips that setting when Setting runs,
 * starting or stopping the BG object's background music to match.
 */
using UnityEngine;

public class SoundSetting : MonoBehaviour
{
	public Sprite sprite_music;

	public Sprite sprite_nomusic;

	private SpriteRenderer render;

	private void Start()
	{
		render = GetComponent<SpriteRenderer>();
		if (PlayerPrefs.GetInt("IsSound") == 0)
		{
			render.sprite = sprite_music;
		}
		else
		{
			render.sprite = sprite_nomusic;
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// Nothing here calls this private method; it is reached by name, for example through
	/// SendMessage.
	/// </summary>
	private void Setting()
	{
		if (PlayerPrefs.GetInt("IsSound") == 0)
		{
			// The click sound plays before IsSound becomes 1, because Sound.PlayAudioClick stays
			// silent once muted.
			if (GameObject.Find("BG") != null)
			{
				GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
			}
			render.sprite = sprite_nomusic;
			PlayerPrefs.SetInt("IsSound", 1);
			if (GameObject.Find("BG") != null)
			{
				GameObject.Find("BG").GetComponent<Sound>().TurnoffSoundBG();
			}
		}
		else
		{
			render.sprite = sprite_music;
			PlayerPrefs.SetInt("IsSound", 0);
			if (GameObject.Find("BG") != null)
			{
				GameObject.Find("BG").GetComponent<Sound>().PlayAudioBG();
			}
		}
	}
}
