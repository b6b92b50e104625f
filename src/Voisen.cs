/*
 * While the mouse is held on it, shows a water effect and loops a clip if sound is on; on release
 * it hides the effect, stops the audio and clears Check on Box.
 */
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

	private void OnMouseDown()
	{
		// Only the press is blocked while paused; a release still runs its cleanup.
		if (Time.timeScale == 0f)
		{
			return;
		}
		effWater.SetActive(true);
		PlayAudio();
	}

	private void OnMouseUp()
	{
		if (Box != null)
		{
			Box.Check = false;
		}
		effWater.SetActive(false);
		audio.Stop();
	}

	public void PlayAudio()
	{
		if (PlayerPrefs.GetInt("IsSound") == 0 && audio_xanuoc != null)
		{
			audio.clip = audio_xanuoc;
			audio.volume = 1f;
			audio.loop = true;
			audio.Play();
		}
	}
}
