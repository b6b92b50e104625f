/*
 * Shows every non-null Helps object while the mouse is held on this collider and hides them on
 * release; release ignores pause.
 */
using UnityEngine;

public class ShowHelps : MonoBehaviour {
	public GameObject[] Helps; 
	
	void Start () { }
	
	void Update () {
	}
	void OnMouseDown(){
		if (Time.timeScale == 0) {
			return;
		}
		for (int i = 0; i < Helps.Length; i++) {
			if(Helps [i] != null)
				Helps [i].SetActive (true);
		}
	}

	void OnMouseUp(){

		for (int i = 0; i < Helps.Length; i++) {
			if(Helps [i] != null)
				Helps [i].SetActive (false);
		}
	}
}
