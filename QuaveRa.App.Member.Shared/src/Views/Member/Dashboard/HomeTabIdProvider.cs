/*
 * Holds the three home tab keys and checks a string against them using ordinal, case-sensitive
 * equality.
 */
namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard
{
    public static class HomeTabIdProvider
    {
        public const string You = "YOU";
        public const string YourHealth = "HEALTH";
        public const string YourGym = "YOURGYM";

        public static bool IsValidTab(string key) => key == You || key == YourHealth || key == YourGym;
    }
}
