/*
 * Gender options for ads; Unknown comes first, so it is the zero default.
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
