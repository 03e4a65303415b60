/*
 * Holds the ISO 4217 currency codes GBP and USD as string constants.
 */
namespace QuaveRa.Common.Monies
{
    public static class CurrencyConstants
    {
        public const string GBP = "GBP";
        public const string USD = "USD";
    }
}
