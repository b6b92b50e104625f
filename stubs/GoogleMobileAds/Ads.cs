// Stand-in for the Google Mobile Ads plug-in's ad types that src/ names and its own files lack
// (GoogleMobileAds.Api): no ads are fetched or drawn; a banner keeps whether it is shown, and an
// interstitial is loaded by LoadAd, closed by the user as soon as it is shown, and freed by Destroy.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public bool IsShown { get; private set; }

		public void LoadAd(AdRequest request)
		{
		}

		public void Show() => IsShown = true;

		public void Hide() => IsShown = false;
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd(AdRequest request) => loaded = true;

		public bool IsLoaded() => loaded;

		// Shown once, then closed as a user would close it.
		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			Console.WriteLine("Interstitial shown");
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		// Freed: it can't be shown again and sends no more events.
		public void Destroy()
		{
			loaded = false;
			OnAdClosed = null;
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
