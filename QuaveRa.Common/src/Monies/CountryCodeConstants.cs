/*
 * Holds the two-letter country codes GB and US as string constants.
 */
namespace QuaveRa.Common.Monies
{
    public static class CountryCodeConstants
    {
        public const string GB = "GB";
        public const string US = "US";
    }
}
