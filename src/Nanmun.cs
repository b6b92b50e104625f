/*
 * Changes objects named vetbenh1 to vetbenh5 while this trigger stays on them, and moves on once
 * none tagged vetbenh remain. The trigger swaps their sprite, renames and retags them, and sets
 * Check. Update then polls for that tag, and when it is gone it plays the finish sound, spawns eff
 * and returns Parent to its default position. After 1.1 s it moves CurrentGR and activates NextGR.
 */
using UnityEngine;

public class Nanmun : MonoBehaviour {
	public GameObject Parent;
	public GameObject eff;
	public GameObject[] Helps;
	public Sprite img_vetdo;
	public GameObject CurrentGR;
	public GameObject NextGR;

	bool Check = false;
	void Start () {
	}
	
	void Update () {
		if(Time.timeScale == 0){
			return;
		}
		if (Check) {
			if (GameObject.FindGameObjectWithTag("vetbenh") == null) {
				if (GameObject.Find ("BGScreen") != null) {
					GameObject.Find ("BGScreen").GetComponent<SoundEffect> ().PlayAudioFinishAction ();	
				}

				Instantiate (eff);

				Parent.GetComponent<DrapItem> ().StopMove ();
				Parent.GetComponent<DrapItem> ().SetPosDefault (false);


				// Cleared first, so the finish sequence runs only once.
				Check = false;
				Invoke ("NextGr", 1.1f);
			}
		}
	}


	void NextGr(){
		CurrentGR.GetComponent<TweenManager>().MoveToNewPosition(true);
		NextGR.SetActive (true);
	}


	void OnTriggerStay2D (Collider2D other) {

		if (Time.timeScale == 0) {
			return;
		}

		if (other.gameObject.name == "vetbenh1" || other.gameObject.name == "vetbenh2" || other.gameObject.name == "vetbenh3" || other.gameObject.name == "vetbenh4" || other.gameObject.name == "vetbenh5") {
				
			other.gameObject.GetComponent<SpriteRenderer> ().sprite = img_vetdo;

			// Renaming and retagging happen only while the matching Helps entry exists. The new
			// name stops later overlaps from matching, and the vetdo tag takes the object out of
			// the vetbenh search.
			if (other.gameObject.name == "vetbenh1" && Helps [0] != null) {
				Destroy (Helps [0]);
				other.gameObject.name = "vetdo1";
				other.gameObject.tag = "vetdo";
			} else if (other.gameObject.name == "vetbenh2" && Helps [1] != null) {
				Destroy (Helps [1]);
				other.gameObject.name = "vetdo2";
				other.gameObject.tag = "vetdo";
			} else if (other.gameObject.name == "vetbenh3" && Helps [2] != null) {
				Destroy (Helps [2]);
				other.gameObject.name = "vetdo3";
				other.gameObject.tag = "vetdo";
			} else if (other.gameObject.name == "vetbenh4" && Helps [3] != null) {
				Destroy (Helps [3]);
				other.gameObject.name = "vetdo4";
				other.gameObject.tag = "vetdo";
			} else if (other.gameObject.name == "vetbenh5" && Helps [4] != null) {
				Destroy (Helps [4]);
				other.gameObject.name = "vetdo5";
				other.gameObject.tag = "vetdo";
			} 
			Check = true;
		}
	}

}
