using GoogleMobileAds.Api;
using System;
using UnityEngine;

/// <summary>
/// Static ad state is shared across scenes; only the first instance creates the banner and
/// interstitial.
/// </summary>
public class MyAdsManager : MonoBehaviour
{
	private static BannerView bannerView;
	private static AdRequest request;

	private static string BANNERID = "YOUR_BANNER_AD_UNIT_ID";
	private static string INTERSTITITALID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	public static InterstitialAd interstitial;

	public static string myURL = "market://search?q=pub:Selvelio+Studio";

	private static int numAdsShow = 0;

	public static int GetNumAdsShow(){
		return numAdsShow;
	}

	public static void ShowMoreGame(){ 
		Application.OpenURL (myURL);
	}

	static public bool firstPlay;
	static bool created = false;

	// Use this for initialization
	void Awake ()
	{
		// A later instance keeps the existing ads instead of creating and loading new ones.
		if (bannerView != null) {
			return;
		}

		// Create a banner at the top of the screen.
		bannerView = new BannerView (BANNERID, AdSize.SmartBanner, AdPosition.Top);
		// Create an empty ad request.
		request = new AdRequest.Builder ().Build ();
		// Load the banner with the request.
		bannerView.LoadAd (request);

		// Create an interstitial.
		interstitial = new InterstitialAd (INTERSTITITALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;

		// Create an empty ad request.
		AdRequest requestint = new AdRequest.Builder ().Build ();
		// Load the interstitial with the request.
		interstitial.LoadAd (requestint);

	}

	// Use this for initialization
	void Start ()
	{
		HideBanner();
	}

	void NextScreen ()
	{
		
		Application.LoadLevel ("Home"); 
	}

	// Update is called once per frame
	void Update ()
	{

		 
	}

	public static void  ShowBanner ()
	{
		// The editor has no ad views to show, so the call is skipped.
		if(Application.isEditor){
			return;
		}
		bannerView.Show ();
	}

	public static void  HideBanner ()
	{
		if(Application.isEditor){
			return;
		}
		bannerView.Hide ();
	}

	public static void  ShowInterStitial ()
	{
		if(Application.isEditor){
			return;
		}
		// Each interstitial shown counts toward the cap of 4 that the level buttons and Loading read.
		if (numAdsShow < 4) {
			if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			numAdsShow++;
			}
		} 
		 
	}

	/// <summary>
	/// An interstitial is shown only once, so whenever the last one closes it is destroyed, a new one
	/// is created and loaded, and the handler is attached again.
	/// </summary>
	public void HandleInterstitialClosed (object sender, EventArgs args)
	{
		// The closed one is freed before its replacement is made.
		interstitial.Destroy ();
		interstitial = new InterstitialAd (INTERSTITITALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
		Debug.Log ("close called");
	}


	void OnDestroy ()
	{
		if(Application.isEditor){
			return;
		}
	}

}
