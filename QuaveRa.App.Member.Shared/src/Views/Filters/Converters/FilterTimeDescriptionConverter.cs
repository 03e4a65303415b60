/*
 * Describes a TimeRange filter as translated text: either a range from start to end in the short
 * time format, or the any-time text when no specific range applies.
 */
using System;
using System.Globalization;
using QuaveRa.App.Member.Contracts.DataTransfer;
using Xamarin.Forms;
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Member.Shared.Views.Filters.Converters
{
    public class FilterTimeDescriptionConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;
        private readonly string _timeOfDayFormat;

        public FilterTimeDescriptionConverter(ITranslationService translationService)
        {
            _translationService = translationService;
            // The format is fetched once per instance and reused by every Convert call.
            _timeOfDayFormat = _translationService.GetTranslation("ShortTime", "DateTimeFormats", false, false, false);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, values of other types and TimeRange.MaxValue all count as no restriction and
            // get the AnyTimeDescription text.
            if (!(value is TimeRange time) || time.Equals(TimeRange.MaxValue))
            {
                return _translationService.GetTranslation("AnyTimeDescription", "FilterConverterText", false, false, false);
            }

            // The invariant culture means only the translated format string decides the output,
            // such as 12-hour or 24-hour style.
            var start = time.Start.ToString(_timeOfDayFormat, CultureInfo.InvariantCulture);
            var end = time.End.ToString(_timeOfDayFormat, CultureInfo.InvariantCulture);
            var descriptionFormat = _translationService.GetTranslation("BetweenDescription", "FilterConverterText", false, false, false);
            return string.Format(descriptionFormat, start, end);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
