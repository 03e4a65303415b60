/*
 * Holds the culture names en-GB and en-US as string constants.
 */
namespace QuaveRa.Common.Monies
{
    public static class CultureConstants
    {
        public const string enGB = "en-GB";
        public const string enUS = "en-US";
    }
}
