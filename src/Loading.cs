/*
 * Runs the loading screen before a play scene, in one of three timing cases chosen by the remote
 * config read from LoadAdsApp. Cases 1 and 2 count seconds in timeSpend through InvokeRepeating,
 * and case 3 leaves at once. An interstitial is offered only while fewer than four have been
 * shown. Each case ends in Next once its counter or check completes.
 */
using UnityEngine;

public class Loading : MonoBehaviour {


	private GameObject canvasPause;
	private int loadTime = 5;
	private int showTime = 2;
	private int caseToUse = 2;
	private int timeSpend = -1;


	void Start(){

		MyAdsManager.HideBanner ();

		loadTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
		showTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
		caseToUse = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse;

		GameObject.Find ("ImageLoad").GetComponent<Animator> ().enabled = false;

		// Case 1 counts from 0, and cases 2 and 3 from -1, because case 2 calls its counter once
		// straight away. Any other case value starts nothing.
		if (caseToUse == 1) {
			timeSpend = 0;
			docase1 ();
		} else if(caseToUse == 2){
			timeSpend = -1;
			docase2 ();
		}else if(caseToUse == 3){
			timeSpend = -1;
			docase3 ();
		}
	}

	void loadingCase(){
		timeSpend++;
		Debug.Log ("timer "+timeSpend);
		if(timeSpend >= loadTime){
			CancelInvoke ();
			Next ();
		}
	}

	public void startCaseone (){
		canvasPause.SetActive (true);

		// Fits the animation speed to the wait: a loadTime of 5 gives a speed of 0.4.
		float animationShow = (2.0f / loadTime);
		Debug.Log ("animationShow "+animationShow);
		GameObject.Find ("ImageLoad").GetComponent<Animator> ().speed = animationShow;
		GameObject.Find ("ImageLoad").GetComponent<Animator> ().enabled = true;

		InvokeRepeating ("loadingCase", 1.0f, 1.0f);
	}

	void docase1(){
		canvasPause = GameObject.Find ("Canvas");
		canvasPause.SetActive (false);
		if (MyAdsManager.GetNumAdsShow () < 4) {
				Debug.Log ("MyAdsManager.interstitial.IsLoaded()  "+MyAdsManager.interstitial.IsLoaded());
			if (MyAdsManager.interstitial.IsLoaded ()) {
				// With an ad, the counter starts half a second after the ad is requested; without
				// one, it starts at once.
				Invoke ("startCaseone", 0.5f);
				MyAdsManager.ShowInterStitial ();
			} else {
				startCaseone ();
			}
		} else {
			startCaseone ();
		}
	}

	void docase2(){
		
		float animationShow = (2.0f / loadTime);
		GameObject.Find ("ImageLoad").GetComponent<Animator> ().speed = animationShow;
		GameObject.Find ("ImageLoad").GetComponent<Animator> ().enabled = true;

		// This first call moves timeSpend from -1 to 0. With loadTime 5 and showTime 2, the ticks
		// at 1 s and 2 s reach 2, and from then on each tick tries the interstitial, which leaves
		// through Next if the ad shows. Otherwise the tick at 5 s calls Next.
		doLoadingCount ();
		if(loadTime == 0){

			if (MyAdsManager.GetNumAdsShow () < 4) {
				if (MyAdsManager.interstitial.IsLoaded ()) {
					CancelInvoke ();
					MyAdsManager.ShowInterStitial ();
				} else {
					Next ();
				}
			} else {
				Next ();
			}
		}else{

			InvokeRepeating ("doLoadingCount", 1.0f, 1.0f);
		}

	}

	void docase3(){


		GameObject.Find("Canvas").SetActive (false);

		if (MyAdsManager.GetNumAdsShow () < 4) {
			if (MyAdsManager.interstitial.IsLoaded ()) {
				MyAdsManager.ShowInterStitial ();
			} else {
			}
		} else {
		}
		Next ();
	}

	void ShowInterStitial(){
		if (MyAdsManager.GetNumAdsShow () < 4) {
			if (MyAdsManager.interstitial.IsLoaded ()) {
				CancelInvoke ();
				// The scene load is requested before the interstitial is shown.
				Next ();
				MyAdsManager.ShowInterStitial ();
			} 
		}
	}

	void Update(){
		
	}




	void doLoadingCount(){
		timeSpend++;
		if(timeSpend >= loadTime){
			Debug.Log ("Done Loading");
			CancelInvoke ();
			Next ();
		}

		if(timeSpend >= showTime){
			ShowInterStitial ();
		}
			

	}

	public void Next(){
		// GetInt returns 0 for a missing key, so Play0 is the default. Values outside 0 to 8 load
		// nothing.
		if (PlayerPrefs.GetInt ("Scene") == 0) {
			Application.LoadLevel ("Play0");
		} else if (PlayerPrefs.GetInt ("Scene") == 1) {
			Application.LoadLevel ("Play1");
		} else if (PlayerPrefs.GetInt ("Scene") == 2) {
			Application.LoadLevel ("Play2");
		}else if (PlayerPrefs.GetInt ("Scene") == 3) {
			Application.LoadLevel ("Play3");
		}else if (PlayerPrefs.GetInt ("Scene") == 4) {
			Application.LoadLevel ("Play4");
		}else if (PlayerPrefs.GetInt ("Scene") == 5) {
			Application.LoadLevel ("Play5");
		}else if (PlayerPrefs.GetInt ("Scene") == 6) {
			Application.LoadLevel ("Play6");
		}else if (PlayerPrefs.GetInt ("Scene") == 7) {
			Application.LoadLevel ("Play7");
		}else if (PlayerPrefs.GetInt ("Scene") == 8) {
			Application.LoadLevel ("Play8");
		} 
	}

	void OnDestroy(){
		
	}

}
