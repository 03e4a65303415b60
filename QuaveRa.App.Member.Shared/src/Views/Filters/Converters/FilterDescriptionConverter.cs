/*
 * Builds a one-line summary of an ActivitySearchFilter for display. Convert gathers up to six
 * parts: one per option list through GetDescriptionFromList, then a time range and an availability
 * note when those are set. It drops blank parts, joins the first three with a localized separator
 * and appends an ellipsis when more remain. All wording comes from the translation service under
 * the FilterDescriptionConverterText category, and the time format is read once in the
 * constructor. Any exception during conversion yields the literal "Error".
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
    public class FilterDescriptionConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;
        private readonly string _timeOfDayFormat;

        public FilterDescriptionConverter(ITranslationService translationService)
        {
            _translationService = translationService;
            // The short time format is fetched once here and reused by every conversion this
            // instance performs.
            _timeOfDayFormat = _translationService.GetTranslation("ShortTime", "DateTimeFormats", false, false, false);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (!(value is ActivitySearchFilter filter))
                {
                    // Non-filter input, including null, gives an empty description rather than
                    // null.
                    return string.Empty;
                }

                // The order here sets priority: gyms, categories, class names, instructors, then
                // time and availability. An empty list adds a blank string that the join below
                // filters out.
                var descriptionParts = new List<string>
                                       {
                                           GetDescriptionFromList(filter.Gyms,
                                                                  GetTranslation("GymListName"),
                                                                  GetTranslation("GymListNamePlural")),
                                           GetDescriptionFromList(filter.Categories,
                                                                  GetTranslation("CategoryListName"),
                                                                  GetTranslation("CategoryListNamePlural")),
                                           GetDescriptionFromList(filter.ActivityNames,
                                                                  GetTranslation("ClassListName"),
                                                                  GetTranslation("ClassListNamePlural")),
                                           GetDescriptionFromList(filter.Instructors,
                                                                  GetTranslation("InstructorListName"),
                                                                  GetTranslation("InstructorListNamePlural")),
                                       };

                // A range equal to TimeRange.MaxValue adds no time part. Formatting uses the
                // invariant culture, so only the translated format string decides how the times
                // look.
                if (!filter.ActivityTimes.Equals(TimeRange.MaxValue))
                {
                    var times = filter.ActivityTimes;
                    var start = times.Start.ToString(_timeOfDayFormat, CultureInfo.InvariantCulture);
                    var end = times.End.ToString(_timeOfDayFormat, CultureInfo.InvariantCulture);
                    descriptionParts.Add(string.Format(GetTranslation("BetweenDescription"), start, end));
                }

                if (filter.HideUnavailableActivities)
                {
                    descriptionParts.Add(GetTranslation("OnlyAvailableClasses"));
                }

                // Example: non-blank gym, category and time parts plus the availability note give
                // four parts, so the first three are joined and the ellipsis is appended below.
                var descriptionText = string.Join(GetTranslation("ListSeparator"), descriptionParts.Where(a => !string.IsNullOrWhiteSpace(a)).Take(3).ToArray());
                if (descriptionParts.Where(a => !string.IsNullOrWhiteSpace(a)).ToList().Count > 3)
                {
                    descriptionText += "...";
                }

                return descriptionText;
            }
            catch (Exception)
            {
                return "Error";
            }
        }

        /// <summary>
        /// A null or empty list yields an empty string. Only the first item is named. With 2 items,
        /// the first name and the singular list name fill "FirstAndOneOther". With 4 items, the
        /// first name, the count 3 and the plural name fill "FirstAndOthers".
        /// </summary>
        private string GetDescriptionFromList(IEnumerable<FilterOption> currentFilterList, string listName, string listNamePlural)
        {
            var currentFilter = currentFilterList?.ToList() ?? Enumerable.Empty<FilterOption>().ToList();
            int itemCount = currentFilter.Count;
            if (itemCount == 0)
            {
                return string.Empty;
            }

            string firstItemName = currentFilter.First().Name;

            if (string.IsNullOrWhiteSpace(firstItemName))
            {
                // A blank first name is shown as the translated None text.
                firstItemName = GetTranslation("None");
            }

            if (itemCount == 1)
            {
                return firstItemName;
            }

            if (itemCount == 2)
            {
                return string.Format(GetTranslation("FirstAndOneOther"), firstItemName, listName);
            }

            return string.Format(GetTranslation("FirstAndOthers"), firstItemName, itemCount - 1, listNamePlural);
        }

        private string GetTranslation(string key)
        {
            return _translationService.GetTranslation(key, "FilterDescriptionConverterText", false, false, false);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
