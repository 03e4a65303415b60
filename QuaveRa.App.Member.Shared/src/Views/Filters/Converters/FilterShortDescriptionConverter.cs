/*
 * Builds a short summary of an ActivitySearchFilter led by the first gym's name. Convert counts
 * every active criterion: each option in the four lists, plus one each for a set time range and
 * the availability flag. It subtracts one for the gym that is named, and BuildDescription picks a
 * format from the remainder. Exceptions become the literal "Error".
 */
using FilterOption = QuaveRa.App.Member.Shared.Models.Activities.FilterOption;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Contracts.DataTransfer;
using QuaveRa.App.Member.Shared.Models.Activities;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Filters.Converters
{
    public class FilterShortDescriptionConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public FilterShortDescriptionConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (!(value is ActivitySearchFilter filter)) return string.Empty;

                var count = GetCountOfFilters(filter);

                // Example: two gyms, one category and a time range give 4, leaving 3 others, so
                // the plural format receives the first gym's name and 3.
                return BuildDescription(filter, count - 1);
            }
            catch (Exception)
            {
              return "Error";
            }
        }

        private int GetCountOfFilters(ActivitySearchFilter currentFilter)
        {
            // GetCountFromList counts null lists as zero.
            var count = GetCountFromList(currentFilter.Gyms) +
                        GetCountFromList(currentFilter.Categories) +
                        GetCountFromList(currentFilter.ActivityNames) +
                        GetCountFromList(currentFilter.Instructors);

            if (!currentFilter.ActivityTimes.Equals(TimeRange.MaxValue)) count++;
            if (currentFilter.HideUnavailableActivities) count++;

            return count;
        }

        private string BuildDescription(ActivitySearchFilter activitySearchFilter, int totalWithOutFirstGym)
        {
            // With no gym, no text is produced, whatever other criteria are set.
            if (!activitySearchFilter.Gyms.Any()) return string.Empty;

            // A remainder of one uses the singular format, which takes only the gym name.
            if (totalWithOutFirstGym == 1)
            {
                string filterFormat = _translationService.GetTranslation("GymXAndOneOtherFilterFormat", "FilterConverterText", false, false, false);

                return string.Format(filterFormat, activitySearchFilter.Gyms.First().Name);
            }

            if (totalWithOutFirstGym > 1)
            {
                string filtersFormat = _translationService.GetTranslation("GymXAndYOtherFiltersFormat", "FilterConverterText", false, false, false);
                return string.Format(filtersFormat, activitySearchFilter.Gyms.First().Name, totalWithOutFirstGym);
            }

            // With no other criteria, only the first gym's name is shown.
            return activitySearchFilter.Gyms.First().Name;
        }

        /// <summary>
        /// Treats a null list as empty and returns its item count.
        /// </summary>
        private int GetCountFromList(IEnumerable<FilterOption> currentFilterList)
        {
            var currentFilter = currentFilterList?.ToList() ?? Enumerable.Empty<FilterOption>().ToList();
            return currentFilter.Count;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
