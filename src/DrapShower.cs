/*
 * Pressing the shower enables boxClean, shows the water and loops its sound when IsSound is 0.
 * Releasing disables boxClean, hides the water and stops the audio.
 */
using UnityEngine;

public class DrapShower : MonoBehaviour {

	public Collider2D boxClean;
	public GameObject effWater;
    public AudioClip audio_xanuoc;

	void Start()
	{

	}
	
	void Update () {

	}

    public void PlayAudioXanuoc()
    {
        if (PlayerPrefs.GetInt("IsSound") == 0 && audio_xanuoc != null)
        {
            audio.clip = audio_xanuoc;
            audio.volume = 1;
            audio.loop = true;
            audio.Play();
        }
    }

	void OnMouseDown()
	{
		if (Time.timeScale==0)return;
		boxClean.enabled=true;
		effWater.SetActive(true);
        PlayAudioXanuoc();
	}

	void OnMouseUp()
	{
		boxClean.enabled=false;
		effWater.SetActive(false);
        audio.Stop();
	}
}
