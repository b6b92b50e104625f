/*
 * Default purchase handling: supplies the Android public key, decides whether a SKU is valid, and
 * processes completed purchase results.
 */
namespace GoogleMobileAds.Api
{
	public interface IDefaultInAppPurchaseProcessor
	{
		string AndroidPublicKey
		{
			get;
		}

		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

		bool IsValidPurchase(string sku);
	}
}
