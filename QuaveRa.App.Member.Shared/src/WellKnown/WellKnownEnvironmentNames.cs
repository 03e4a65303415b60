/*
 * Lower-case environment names; ordinal comparisons against input with other casing will not
 * match.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownEnvironmentNames
    {
        public const string Development = "development";
        public const string Alpha = "alpha";
        public const string Beta = "beta";
        public const string Production = "production";
    }
}
