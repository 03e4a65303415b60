/*
 * Maps sub-tab page names, which are view-model names with "ViewModel" removed, to the tab page
 * path whose Tab query selects that sub-tab. Lookups of unknown names give an empty string.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Brand;
using QuaveRa.App.Member.Shared.Views.Bookings.Tab;
using QuaveRa.App.Member.Shared.Views.Training;

namespace QuaveRa.App.Member.Shared.Helpers.Navigation
{
    public class SubTabPathHelper : ISubTabPathHelper
    {
        private const string ViewModel = "ViewModel";

        /// <summary>
        /// Keys such as "BookedSubTab" map to paths such as "BookingsTabPage?Tab=" followed by the
        /// Booked id.
        /// </summary>
        private readonly Dictionary<string, string> _subTabPaths = new Dictionary<string, string>()
        {
            { ReplaceViewModelSuffixWithEmptyString("DigitalClassesSubTabViewModel"), $"TrainingTabPage?Tab={(TrainingTabIdProvider.AtHome)}" },
            { ReplaceViewModelSuffixWithEmptyString("TrainingPlansSubTabViewModel"), $"TrainingTabPage?Tab={(TrainingTabIdProvider.InGym)}" },
            { ReplaceViewModelSuffixWithEmptyString("IndividualWorkoutsSubTabViewModel"), $"TrainingTabPage?Tab={(TrainingTabIdProvider.Workouts)}" },

            { ReplaceViewModelSuffixWithEmptyString("GymSlotsSubTabViewModel"), $"BookingsTabPage?Tab={BookingsTabIdProvider.GymSlots}" },
            { ReplaceViewModelSuffixWithEmptyString("BookedSubTabViewModel"), $"BookingsTabPage?Tab={BookingsTabIdProvider.Booked}" },
            { ReplaceViewModelSuffixWithEmptyString("ActivitiesSubTabViewModel"), $"BookingsTabPage?Tab={BookingsTabIdProvider.Classes}" },

            { ReplaceViewModelSuffixWithEmptyString("SessionsOverviewSubTabViewModel"), "SessionsTabPage?Tab=HISTORY" },
            { ReplaceViewModelSuffixWithEmptyString("AchievementBadgesSubTabViewModel"), "SessionsTabPage?Tab=ACHIEVEMENTS" }
        };

        /// <summary>
        /// Unknown names give an empty string, which callers treat as no sub-tab; a null name
        /// throws ArgumentNullException from the dictionary.
        /// </summary>
        public string GetSubTabPath(string subTabName)
        {
            return _subTabPaths.TryGetValue(subTabName, out var path) ? path : string.Empty;
        }

        /// <summary>
        /// Replace removes every occurrence of "ViewModel", not only a trailing one.
        /// </summary>
        private static string ReplaceViewModelSuffixWithEmptyString(string viewModelName)
        {
            return viewModelName.Replace(ViewModel, string.Empty);
        }
    }
}
