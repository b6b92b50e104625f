/*
 * Save calls cap.save and then deactivates Khunghih.
 */
using UnityEngine;

public class SaveImg : MonoBehaviour {
	public Capture  cap;
	public GameObject  Khunghih;

	void Start () {
	}
	
	void Update () {
	}

	void Save(){
		cap.save ();
		Khunghih.SetActive (false);
	}
}
