/*
 * Runs a timed popup: it scales to 0.9 over 0.6 s, plays the first clip, then either closes after
 * time or plays a second clip and closes after time2. Closing shrinks it to zero over 1 s,
 * activates NextItem and destroys the popup. For example, with time 2 and no second clip, closing
 * starts at 2.6 s and the popup is gone at 3.6 s.
 */
using UnityEngine;
using Holoville.HOTween;

public class ShowPopup : MonoBehaviour {
	public AudioClip audio_popup;
	public AudioClip audio_popup2;
	public float time;
	public float time2;
	public ActiveToPlay NextItem;
	public GameObject Panel;

	void Start () {
		TweenParms tween1 = new TweenParms ();
		tween1.Prop("localScale",new Vector3(0.9f,0.9f,1.0f));
		tween1.OnComplete(PlayAudio);
		HOTween.To (transform,0.6f,tween1);
		Invoke ("ShowPanel",0.2f);

	}

	void ShowPanel(){
		if(Panel != null){
			Panel.SetActive (true); 
		}
	}

	void PlayAudio(){ 
	
		// An IsSound value of 0, which is also the value when the key is unset, lets the clip
		// play. The waits run either way.
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audio_popup != null) {
			audio.clip = audio_popup;
			audio.loop = false;
			audio.Play ();	
		}

		if (audio_popup2 == null) {
			Invoke ("ClosePopup",time);
		} else {
			Invoke ("PlayAudio2",time); 
		}
	}

	void PlayAudio2(){
		
		if (PlayerPrefs.GetInt ("IsSound") == 0 && audio_popup2 != null) {
			audio.clip = audio_popup2;
			audio.loop = false;
			audio.Play ();	
		}

		Invoke ("ClosePopup",time2);
	}


	void ClosePopup(){

		if(Panel != null){
           Panel.SetActive (false);
		}


		audio.Stop ();
		TweenParms tween1 = new TweenParms ();
		tween1.Prop("localScale",new Vector3(0,0,1.0f));
		tween1.OnComplete(Next);
		HOTween.To (transform,1.0f,tween1);
		 
	}

	void Next(){
		if (NextItem != null) {
			NextItem.gameObject.SetActive (true);
			NextItem.Active ();
		}
		Destroy (gameObject);
	}

	void Update () {
	}
}
