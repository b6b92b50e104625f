/*
 * A custom in-app purchase exposes its product id and records how its purchase resolved.
 */
namespace GoogleMobileAds.Api
{
	public interface ICustomInAppPurchase
	{
		string ProductId
		{
			get;
		}

		void RecordResolution(PurchaseResolutionType resolution);
	}
}
