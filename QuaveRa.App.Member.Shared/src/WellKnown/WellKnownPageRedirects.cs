/*
 * Names of redirect targets; the string value is what code receives, and several values differ
 * from their field names. Public constants are compiled into every assembly that references them,
 * so those assemblies must be rebuilt after a value changes.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownPageRedirects
    {
        public const string AchievementsPage = "AchievementsPage";
        
        /// <summary>
        /// ActivityTabPage holds "SessionsTabPage", not "ActivityTabPage".
        /// </summary>
        public const string ActivityTabPage = "SessionsTabPage";

        public const string BookedPage = "BookedPage";
        
        public const string ActivitiesPage = "ActivitiesPage";

        public const string FavouriteClassesPage = "FavouriteClassesPage";

        public const string GymSlotsPage = "GymSlotsPage";
        
        public const string HistoryPage = "HistoryPage";

        public const string HomeHealth = "HomeHealth";

        public const string HomeYou = "HomeYou";

        public const string HomeYourGym = "HomeYourGym";

        public const string ActivityOverviewPage = "ActivityOverviewPage";

        /// <summary>
        /// Just "Login", without the Page suffix that most page values carry.
        /// </summary>
        public const string LoginPage = "Login";

        public const string MemberBookedClassPage = "MemberBookedClassPage";

        public const string MemberFeedbackPage = "MemberFeedbackPage";

        public const string MemberInboxPage = "MemberInboxPage";

        /// <summary>
        /// Field MembersBookingPage holds "MemberBookingsPage", so the plural falls on a different
        /// word.
        /// </summary>
        public const string MembersBookingPage = "MemberBookingsPage";

        public const string NewClassesPage = "NewClassesPage";

        public const string PlusUpgradePage = "PlusUpgradePage";

        public const string PopularClassesPage = "PopularClassesPage";

        public const string SignatureClassesPage = "SignatureClassesPage";
        
        public const string TrainingAtHomePage = "TrainingAtHomePage";
        
        public const string TrainingAtHomeWorkoutPage = "TrainingAtHomeWorkoutPage";
        
        public const string TrainingInGymPage = "TrainingInGymPage";

        /// <summary>
        /// These two values drop the Training prefix and the Page suffix: "IndividualWorkouts" and
        /// "IndividualWorkout" differ only by the final s.
        /// </summary>
        public const string TrainingIndividualWorkoutsPage = "IndividualWorkouts";

        public const string TrainingIndividualWorkoutPage = "IndividualWorkout";

        public const string VideoPlayerPage = "VideoPlayerPage";

        public const string VideoPlayerPageFromExtLink = "VideoPlayerPageFromExtLink";
    }
}
