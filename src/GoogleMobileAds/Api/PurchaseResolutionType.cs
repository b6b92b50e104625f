/*
 * Resolution outcomes a custom purchase can record; Failure is the default value.
 */
namespace GoogleMobileAds.Api
{
	public enum PurchaseResolutionType
	{
		Failure,
		Success,
		Cancelled,
		InvalidProduct
	}
}
