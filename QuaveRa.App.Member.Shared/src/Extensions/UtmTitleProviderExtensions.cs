/*
 * Maps a view model's runtime class name to a fixed title through a static lookup table, returning
 * null for any class not listed. Pages and tiles share the table, and several entries map to the
 * same title, such as Dashboard.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Extensions
{
    internal static class UtmTitleProviderExtensions
    {
        /// <summary>
        /// Keys must be exact class names, since lookup is case-sensitive with the default string
        /// comparer; a duplicate key would throw when the static initializer runs.
        /// </summary>
        private static Dictionary<string, string> _utmTitles = new Dictionary<string, string>
        {
            #region Pages

            {"AppPreferencesPageViewModel", "Settings"},
            {"BringABuddyPageViewModel", "Bring A Buddy"},
            {"ActivitiesSubTabViewModel", "Class Search"},
            {"DigitalClassesPageViewModel", "Classes"},
            {"DeveloperMenuPageViewModel", "Developer Menu"},
            {"FeedbackCategoryPageViewModel", "Feedback"},
            {"GuestCreateMemberPageViewModel", "CONTINUE AS A GUEST"},
            {"GuestEmailInUsePageViewModel", "EMAIL ADDRESS IN USE"},
            {"GuestPersonalDetailsPageViewModel", "CONTINUE AS GUEST"},
            {"GymMembershipPageViewModel", "Your Gym Membership"},
            {"InboxPageViewModel", "Inbox"},
            {"JoinOrRestartPageViewModel", "Welcome"},
            {"MemberAccountPageViewModel", "Account"},
            {"SessionsOverviewSubTabViewModel", "Activity"},
            {"HomeTabPageViewModel", "Dashboard"},
            {"MemberGymListPageViewModel", "Your Gyms"},
            {"MemberLoginPageViewModel", "Login"},
            {"PersonalDetailsPageViewModel", "Personal Details"},
            {"RestartMembershipLoginPageViewModel", "Welcome"},
            {"RestartMembershipTileViewModel", "Dashboard"},
            {"TrainingTabPageViewModel", "Training"},
            {"DigitalClassesSubTabViewModel", "Home Workout Categories"},

            #endregion

            #region Tiles

            {"RestartDirectDebitTileViewModel", "Dashboard"},
            {"MemberBenefitsTileViewModel", "Dashboard"},
            {"GymInfoTileViewModel", "Dashboard"},
            {"GlobalNotificationTileViewModel", "GlobalNotification"},
            {"AppUpgradeNotificationTileViewModel", "AppUpgradeNotification"},

            #endregion
        };



        public static string GetUtmTitleForViewModel(this ViewModelBase viewmodel)
        {
            // GetType gives the runtime type, so a subclass of a listed view model gets null
            // unless its own name is in the table.
            var viewModelName = viewmodel.GetType().Name;

            if (_utmTitles.TryGetValue(viewModelName, out var utmTitle))
                return utmTitle;

            return null;
        }

    }
}
