/*
 * Persistent audio and touch-effect object that survives scene loads, plays an intro clip,
 * switches to the Home scene after five seconds and then starts background music. Every play
 * method checks the PlayerPrefs key IsSound, where 0 (also the value Unity returns when the key is
 * unset) means sound is on and 1 means muted. SoundSetting and TweenPress reach a Sound through
 * the GameObject named BG.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Sound : MonoBehaviour
{
	public AudioSource audioBG;

	public AudioClip[] soundBG;

	public AudioSource audioClick;

	public AudioSource audio_NPT;

	public AudioSource audio_beatuful;

	public GameObject particlesTouch;

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	private void Start()
	{
		if (PlayerPrefs.GetInt("IsSound") == 0 && audio_NPT != null)
		{
			audio_NPT.Play();
		}
		// Invoke calls NextScreen by its name as a string, so renaming that method stops the scene
		// change.
		Invoke("NextScreen", 5f);
	}

	private void NextScreen()
	{
		PlayAudioBG();
		Application.LoadLevel("Home");
	}

	private void Update()
	{
		if (Time.timeScale == 0f)
		{
			return;
		}
		if (!Input.GetMouseButtonDown(0))
		{
			return;
		}
		Vector3 vector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (particlesTouch != null)
		{
			Instantiate(particlesTouch, new Vector3(vector.x, vector.y, 0f), Quaternion.identity);
		}
	}

	public void PlayAudioClick()
	{
		if (PlayerPrefs.GetInt("IsSound") == 0 && audioClick != null)
		{
			audioClick.Play();
		}
	}

	public void PlayAudioBeautyful()
	{
		if (PlayerPrefs.GetInt("IsSound") == 0 && !audio_beatuful.isPlaying)
		{
			audio_beatuful.Play();
		}
	}

	public void PlayAudioBG()
	{
		if (PlayerPrefs.GetInt("IsSound") == 0 && audioBG != null)
		{
			audioBG.Play();
		}
	}

	public void SetMusicBG(int index)
	{
		if (audioBG != null)
		{
			// index must lie within soundBG; the new clip only starts playing when sound is on.
			audioBG.clip = soundBG[index];
		}
		if (PlayerPrefs.GetInt("IsSound") == 0 && audioBG != null)
		{
			audioBG.Play();
		}
	}

	public void TurnoffSoundBG()
	{
		if (audioBG != null)
		{
			audioBG.Stop();
		}
	}
}
