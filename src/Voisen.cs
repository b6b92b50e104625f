using UnityEngine;

public class Voisen : MonoBehaviour
{
	public AudioClip audio_xanuoc;

	public GameObject effWater;

	public ClearBubble Box;

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// The water effect and looping sound run only while the mouse is held. OnMouseUp stops both.
	/// </summary>
	private void OnMouseDown()
	{
		if (Time.timeScale == 0f)
		{
			return;
		}
		this.effWater.SetActive(true);
		this.PlayAudio();
	}

	private void OnMouseUp()
	{
		if (this.Box != null)
		{
			// Releasing the mouse clears Box.Check.
			this.Box.Check = false;
		}
		this.effWater.SetActive(false);
		base.audio.Stop();
	}

	public void PlayAudio()
	{
		if (PlayerPrefs.GetInt("IsSound") == 0 && this.audio_xanuoc != null)
		{
			base.audio.clip = this.audio_xanuoc;
			base.audio.volume = 1f;
			base.audio.loop = true;
			base.audio.Play();
		}
	}
}
