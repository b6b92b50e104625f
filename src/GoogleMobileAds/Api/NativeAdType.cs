/*
 * Native ad kinds; CustomTemplate is the only member.
 */
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate
	}
}
