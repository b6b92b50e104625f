/*
 * Fades in objects named Kemduongmat1 to Kemduongmat4 while this trigger stays on them. Each one
 * that becomes opaque is renamed and tagged Kemduongmat. When exactly four objects carry that tag,
 * Update plays the finish sound, spawns eff and resets the drag item. After 1.1 s it enables
 * ClearKemduongDa and activates NextItem.
 */
using UnityEngine;

public class ShowKem : MonoBehaviour {
	public GameObject[] Help;
	public GameObject eff;
	public Transform  TransformEff;

	public DrapItem drap;
	public GameObject NextItem;

	public ClearKemduong ClearKemduongDa;
	bool Check = false;
	 
	void Start () { }
	
	void Update () {
		
		if (Time.timeScale == 0) {
			return;
		}
		if (Check) {
			GameObject[] finishedPatches = GameObject.FindGameObjectsWithTag("Kemduongmat");
			if (finishedPatches.Length == 4) {

				if (GameObject.Find ("BGScreen") != null) {
					GameObject.Find ("BGScreen").GetComponent<SoundEffect> ().PlayAudioFinishAction ();	
				}

				Check = false;
				if (eff != null) {
					Instantiate (eff, TransformEff.position, Quaternion.identity);
				}
				drap.StopMove ();
				drap.SetPosDefault (false);


				Invoke ("NextGroup", 1.1f);
			}
		}

	}

	void NextGroup(){
		ClearKemduongDa.enabled = true;
		NextItem.GetComponent<ActiveToPlay> ().Active ();
	}

	void OnTriggerStay2D (Collider2D other) {
		for (int i = 1; i <= 4; i++) {
	
			if (other.gameObject.name == "Kemduongmat" + i) {
	
				Check = true;
				Color myColor = other.GetComponent<SpriteRenderer> ().color;
				// Adds 0.025 alpha per overlap callback, so a patch starting at 0 needs about 40
				// callbacks to become opaque.
				myColor = new Color (myColor.r, myColor.g, myColor.b, myColor.a + 0.025f); 
				other.GetComponent<SpriteRenderer> ().color = myColor;
				if (myColor.a >= 1) {
					if(Help[(i-1)] != null){
						Destroy (Help [i-1]);	
					}
					
					other.gameObject.tag = "Kemduongmat";
					other.gameObject.name = "Kemduongmat";
				}
			}
		}
	}

}
