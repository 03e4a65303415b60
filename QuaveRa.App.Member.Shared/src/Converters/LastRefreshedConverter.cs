/*
 * Turns a last-refresh DateTime into relative translated text such as just now or some minutes,
 * hours or days ago. The constructor takes the date provider and translation service and has the
 * service resolve the ResourceString fields. Convert then measures the gap to the provider's
 * current business time and picks the text by range.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Providers.Dates;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    [ResourceClass(Category = "LastRefreshedConverterText")]
    public class LastRefreshedConverter : IValueConverter
    {
        private readonly IDateProvider _dateProvider;
        private readonly ITranslationService _translationService;

        /// <summary>
        /// This field and the five ResourceString fields below are declared null. They get text
        /// only through the ResolveProperties call in the constructor, under the
        /// LastRefreshedConverterText category set on the class.
        /// </summary>
        [ResourceString]
        readonly string _lastRefreshed1HourAgo = null;

        [ResourceString]
        readonly string _lastRefreshed1MinAgo = null;

        [ResourceString]
        readonly string _lastRefreshedJustNow = null;

        [ResourceString]
        readonly string _lastRefreshedXMinsAgo = null;

        [ResourceString]
        readonly string _lastRefresheXDaysAgo = null;

        [ResourceString]
        readonly string _lastRefresheXHoursAgo = null;

        public LastRefreshedConverter(IDateProvider dateProvider, ITranslationService translationService)
        {
            _translationService = translationService;
            _dateProvider = dateProvider;

            // This call runs after the field initializers, so whatever it assigns is not
            // overwritten with null afterwards.
            translationService.ResolveProperties(this);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything but a DateTime, or a missing service, yields null rather than text.
            if (!(value is DateTime) || _dateProvider == null || _translationService == null) return null;

            var refreshedDate = (DateTime)value;

            var diff = _dateProvider.GetCurrentBusinessDateTime() - refreshedDate;


            // The cases are tested top-down with strict less-than bounds, so each one covers the
            // range left by the cases above it. For example, 45 minutes gives XMinsAgo with 45, 90
            // minutes gives 1 hour ago, and 5 h 30 min gives XHoursAgo with 5 because the cast
            // truncates. A refresh time in the future makes diff negative, so it falls into just
            // now.
            switch (diff)
            {
                case var _ when diff < TimeSpan.FromMinutes(1):
                    return _lastRefreshedJustNow;
                case var _ when diff < TimeSpan.FromMinutes(2):
                    return _lastRefreshed1MinAgo;
                case var _ when diff < TimeSpan.FromHours(1):
                    return string.Format(_lastRefreshedXMinsAgo, (int) diff.TotalMinutes);
                case var _ when diff < TimeSpan.FromHours(2):
                    return _lastRefreshed1HourAgo;
                case var _ when diff < TimeSpan.FromDays(1):
                    return string.Format(_lastRefresheXHoursAgo, (int) diff.TotalHours);
            }

            // Reached from one day upward; for example, 3 days 20 hours prints 3.
            return string.Format(_lastRefresheXDaysAgo, (int) diff.TotalDays);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
