/*
 * Maps page keys to the navigation paths that should open instead, and follows those mappings when
 * asked to resolve a page. The table is built once in the constructor from a fixed set of entries,
 * iOS variants for the inbox and external-link video player, and entries that exist only when
 * their feature switches are on. IsValidRedirect tells callers whether a key has a mapping.
 * ResolveRedirect returns the final target, or the input itself when no mapping applies.
 */
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Bookings.Tab;
using QuaveRa.App.Member.Shared.Views.Training;
using Prism.Services;
using System.Collections.Generic;
using Prism.AppModel;

namespace QuaveRa.App.Member.Shared.Services.Navigation
{
    public class PageRedirectService : IPageRedirectService
    {
        private const string Modal = "Modal";
        
        /// <summary>
        /// Keys use the default ordinal, case-sensitive string comparer. Values are navigation
        /// paths that can carry query parameters such as Tab, Modal or ActivityType.
        /// </summary>
        private readonly Dictionary<string, string> _redirectPaths;
        
        public PageRedirectService(IFeatureSwitchProvider featureSwitchProvider, IDeviceService deviceService)
        {
            var homeTabTemplateRedirectUri = "HomeTabPage?Tab={0}";
            var myGymTabTemplateRedirectUri = "BookingsTabPage?Tab={0}";
            var trainingTabTemplateRedirectUri = "TrainingTabPage?Tab={0}";
            var onDemandWorkoutsPageTemplateRedirectUri = "TrainingTabPage/DigitalClassesPage?ActivityType={0}";

            // On iOS the inbox and external-link video player paths repeat the HomeTabPage
            // segment, while other platforms use it once. The collection initializer calls Add, so
            // a duplicate key in this block throws when the service is constructed.
            _redirectPaths = new Dictionary<string, string>
            {
                { "MemberInboxPage", deviceService.RuntimePlatform == RuntimePlatform.iOS ? "HomeTabPage/HomeTabPage/InboxPage?Modal=true" : "HomeTabPage/InboxPage?Modal=true" },
                { "HomeHealth", string.Format(homeTabTemplateRedirectUri, "HEALTH") },
                { "HomeYou", string.Format(homeTabTemplateRedirectUri, "YOU") },
                { "HomeYourGym", string.Format(homeTabTemplateRedirectUri, "YOURGYM") },
                { "BookedPage", string.Format(myGymTabTemplateRedirectUri, BookingsTabIdProvider.Booked) },
                { "MemberBookingsPage", string.Format(myGymTabTemplateRedirectUri, BookingsTabIdProvider.Booked) },
                { "ActivitiesPage", string.Format(myGymTabTemplateRedirectUri,BookingsTabIdProvider.Classes) },
                { "GymSlotsPage", string.Format(myGymTabTemplateRedirectUri,BookingsTabIdProvider.GymSlots)},
                { "MemberBookedClassPage", "MemberBookingsPage/ActivityDetailsPage" },
                { "MemberFeedbackPage", "HomeTabPage/FeedbackPage" },
                { "TrainingAtHomePage", string.Format(trainingTabTemplateRedirectUri,TrainingTabIdProvider.AtHome) },
                { "TrainingInGymPage", string.Format(trainingTabTemplateRedirectUri,TrainingTabIdProvider.InGym) },
                { "TrainingAtHomeWorkoutPage", "TrainingAtHomePage/DigitalClassesPage" },
                { "PopularClassesPage", string.Format(onDemandWorkoutsPageTemplateRedirectUri, ClassVideosPageType.Popular) },
                { "NewClassesPage", string.Format(onDemandWorkoutsPageTemplateRedirectUri, ClassVideosPageType.New) },
                { "SignatureClassesPage", string.Format(onDemandWorkoutsPageTemplateRedirectUri, ClassVideosPageType.Signature) },
                { "FavouriteClassesPage", "TrainingTabPage?Tab="+TrainingTabIdProvider.AtHome+"/FavouritesPage?Modal=true" },
                { "VideoPlayerPage", "PgVideoPlayerPage?Modal=true" },
                { "VideoPlayerPageFromExtLink", deviceService.RuntimePlatform == RuntimePlatform.iOS ? "HomeTabPage/HomeTabPage/PgVideoPlayerPage?Modal=true" : "HomeTabPage/PgVideoPlayerPage?Modal=true" }
            };

            // Entries after the initializer use the indexer, which adds or overwrites without
            // throwing. IndividualWorkouts, IndividualWorkout and PlusUpgradePage are absent when
            // their switch is off, so IsValidRedirect returns false for them.
            if (featureSwitchProvider.Training.IndividualWorkouts.ShowSubTab)
            {
                _redirectPaths["IndividualWorkouts"] = string.Format(trainingTabTemplateRedirectUri, TrainingTabIdProvider.Workouts);
                _redirectPaths["IndividualWorkout"] = "IndividualWorkouts/IndividualWorkoutsPage";
            }
            
            if (featureSwitchProvider.Membership.Upgrade.Premium.IsAnySwitchEnabled)
            {
                _redirectPaths["PlusUpgradePage"] = "MemberAccountPage/GymMembershipPage/PremiumBenefitsPage?Modal=true";
            }

            // Login is always mapped, but its target depends on whether the brand selector page is
            // switched on.
            _redirectPaths["Login"] = featureSwitchProvider.GroupBrands.ShowBrandSelectorPage
                                          ? "BrandSelectorPage"
                                          : "WelcomePage/MemberLoginPage?Modal=true";
            
            var sessionsTabTemplateRedirectUri = "SessionsTabPage?Tab={0}";
            // ActivityOverviewPage and HistoryPage both open the HISTORY tab of SessionsTabPage.
            _redirectPaths["ActivityOverviewPage"] = string.Format(sessionsTabTemplateRedirectUri, "HISTORY");
            _redirectPaths["HistoryPage"] = string.Format(sessionsTabTemplateRedirectUri, "HISTORY");
            _redirectPaths["AchievementsPage"] = string.Format(sessionsTabTemplateRedirectUri, "ACHIEVEMENTS");
        }
        /// <summary>
        /// A null key throws ArgumentNullException, here and in ResolveRedirect.
        /// </summary>
        public bool IsValidRedirect(string key)
        {
            return _redirectPaths.ContainsKey(key);
        }

        public string ResolveRedirect(string page)
        {
            // Recurses on the mapped value, so a value that is itself a key is followed to its own
            // target. Mapped values must never lead back to an earlier key, or the recursion does
            // not end. For example, HomeYou maps to HomeTabPage?Tab=YOU, which is not a key, so
            // the second call returns it unchanged.
            if (_redirectPaths.TryGetValue(page, out string path))
            {
                return ResolveRedirect(path);
            }
            else
            {
                return page; //no redirect needs to be made, continue
            }
        }
    }
}
