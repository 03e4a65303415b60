/*
 * Holds the identifier strings for the app's tab pages (home, activity, classes, bookings,
 * workouts and membership) as shared static fields.
 */
namespace QuaveRa.App.Common.Providers
{
    public static class TabPageIdProvider
    {
        public static string Home = "HOME";

        public static string Activity = "ACTIVITY";

        public static string Classes = "CLASSES";

        public static string Bookings = "BOOKINGS";

        public static string Workouts = "WORKOUTS";

        public static string Membership = "MEMBERSHIP";
    }
}
