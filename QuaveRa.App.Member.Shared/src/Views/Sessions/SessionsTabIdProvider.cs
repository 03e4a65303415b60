/*
 * Upper-case ids for the two sessions tabs, history and achievements.
 */
namespace QuaveRa.App.Member.Shared.Views.Sessions
{
    public static class SessionsTabIdProvider
    {
        public const string History = "HISTORY";
        public const string Achievements = "ACHIEVEMENTS";
    }
}
