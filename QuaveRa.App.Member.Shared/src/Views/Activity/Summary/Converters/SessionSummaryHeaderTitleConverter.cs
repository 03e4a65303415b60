/*
 * Produces the title shown above each month group of weekly session summaries. The group's Order
 * picks the text: 0 and 1 get translated this-month and last-month labels, and higher values get
 * the group's month and year formatted with a named date format. Any other bound value yields
 * null.
 */
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Models.Sessions;
using QuaveRa.App.Member.Shared.Services.Dates;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary.Converters
{
    public class SessionSummaryHeaderTitleConverter : IValueConverter
    {
        private readonly IDateFormatter _dateFormatter;
        private readonly ITranslationService _translationService;

        /// <summary>
        /// Has no parameterless constructor, so each instance must be built with both services
        /// supplied, for example through dependency injection.
        /// </summary>
        public SessionSummaryHeaderTitleConverter(IDateFormatter dateFormatter,
                                                  ITranslationService translationService)
        {
            _dateFormatter = dateFormatter;
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is GroupedWeeklySessionSummaryByMonthAndYear monthHeaderModel)
            {
                switch (monthHeaderModel.Order)
                {
                    case 0:
                        return GetTranslation("ThisMonthHeader");
                    case 1:
                        return GetTranslation("LastMonthHeader");
                    default:
                        return _dateFormatter.FormatFromKey("LongMonthB", monthHeaderModel.MonthAndYear);
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every key is looked up in the session summary text section of the translations.
        /// </summary>
        private string GetTranslation(string key)
        {
            return _translationService.GetTranslation(key, "SessionSummaryText");
        }
    }
}
