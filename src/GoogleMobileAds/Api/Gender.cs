/*
 * Gender values, with Unknown as the first member and so the default value.
 */
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}
}
