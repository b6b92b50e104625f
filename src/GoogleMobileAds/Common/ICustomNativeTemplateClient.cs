/*
 * Internal access to a custom native template ad: its template id, the asset names, text or image
 * bytes per asset name, click reporting per asset and impression recording.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
	internal interface ICustomNativeTemplateClient
	{
		string GetTemplateId();

		byte[] GetImageByteArray(string key);

		List<string> GetAvailableAssetNames();

		string GetText(string key);

		void PerformClick(string assetName);

		void RecordImpression();
	}
}
