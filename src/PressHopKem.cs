/*
 * On an unpaused click, hides Help and disables its own collider so the click works once, then
 * shows imgShow. It lifts OJNext 0.3 units over 0.6 s, returns it to its Start position over 0.5
 * s, and then calls OJNext.Active. Each Invoke delay equals the length of the tween before it.
 */
using UnityEngine;

public class PressHopKem : MonoBehaviour {
	 public ActiveToPlay OJNext;
	 public GameObject imgShow;

	Vector3 posDf;
	public GameObject Help;

	void Start () { 
		posDf = OJNext.transform.position; 
	}
	
	void Update () {
		
	}

	void OnMouseDown(){
		if (Time.timeScale == 0) {
			return;
		}
		Help.SetActive (false);
		collider2D.enabled = false;
		imgShow.SetActive (true);
		TweenUp ();
	}

	void TweenUp(){
		Holoville.HOTween.TweenParms tw = new Holoville.HOTween.TweenParms ();
		tw.Prop("position",(new Vector3(0.0f,0.3f, 0.0f) + OJNext.transform.position));
		Holoville.HOTween.HOTween.To (OJNext.transform,0.6f,tw);
		Invoke ("TweenDown",0.6f);
	}

	void TweenDown(){
		Holoville.HOTween.TweenParms tw = new Holoville.HOTween.TweenParms ();
		tw.Prop("position",posDf);
		Holoville.HOTween.HOTween.To (OJNext.transform,0.5f,tw);
		Invoke ("Active",0.5f);
	}


	void Active(){
		OJNext.Active ();
	}
}
