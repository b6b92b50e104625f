/*
 * CloseCap hides gr and shows gr_button again, playing a click through BG's Sound when BG exists.
 */
using UnityEngine;

public class CloseCapture : MonoBehaviour {

	public GameObject gr;
	public GameObject gr_button;

	void Start()
	{

	}
	void Update () {
	    
	}
	void CloseCap(){
		if (Time.timeScale==0)return;
		if(GameObject.Find("BG")!=null)
			GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
		gr.SetActive(false);
		gr_button.SetActive(true);
	}
}
