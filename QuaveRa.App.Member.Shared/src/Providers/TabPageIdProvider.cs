/*
 * Defines the fixed uppercase identifiers of the app's tabs; as static readonly fields, they are
 * read at run time rather than copied into callers.
 */
namespace QuaveRa.App.Member.Shared.Providers
{
    public static class TabPageIdProvider
    {
        public static readonly string Home = "HOME";
        public static readonly string Activity = "ACTIVITY";
        public static readonly string Classes = "CLASSES";
        public static readonly string Bookings = "BOOKINGS";
        public static readonly string Workouts = "WORKOUTS";
        public static readonly string Membership = "MEMBERSHIP";
    }
}
