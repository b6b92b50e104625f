/*
 * Internal contract for loading ads from a request, reporting failure or a loaded custom native
 * template ad through events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		void LoadAd(AdRequest request);

		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
	}
}
