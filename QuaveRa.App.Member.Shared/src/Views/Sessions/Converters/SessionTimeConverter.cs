/*
 * Turns a session start time into a localized label that reads as today, yesterday or a full date,
 * measured against the current business day from the date provider. Convert accepts either a
 * NodaTime LocalDateTime, converted to a DateTime with unspecified kind, or a plain DateTime, and
 * returns null for anything else. The three resource templates are resolved through the
 * translation service in the constructor.
 */
using System;
using System.Globalization;
using NodaTime;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Dates;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Sessions.Converters
{
    [ResourceClass(Category = "MemberActivityPageText")]
    public class SessionTimeConverter : IValueConverter
    {
        /// <summary>
        /// Supplies the reference "today" for the relative labels; the comparison uses this
        /// provider rather than the system clock.
        /// </summary>
        private readonly IDateProvider _dateProvider;
        /// <summary>
        /// Formats the time and date parts by named format keys.
        /// </summary>
        private readonly IDateFormatter _dateFormatter;
        
        [ResourceString]
        private readonly string _today;

        [ResourceString]
        private readonly string _yesterday;

        [ResourceString]
        private readonly string _other;

        public SessionTimeConverter(IDateFormatter dateFormatter,
            ITranslationService translationService,
            IDateProvider dateProvider)
        {
            _dateFormatter = dateFormatter;
            _dateProvider = dateProvider;
            translationService.ResolveProperties(this);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case LocalDateTime startDateTime:
                    return FormatActivityStartDateTime(startDateTime.ToDateTimeUnspecified());

                case DateTime dateTimeStart:
                    return FormatActivityStartDateTime(dateTimeStart);

                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private string FormatActivityStartDateTime(DateTime startDateTime)
        {
            // Both parts are formatted up front; the today and yesterday templates use only the
            // time, and the fallback template uses both.
            var formattedTime = _dateFormatter.FormatFromKey("ShortTimeB", startDateTime);
            var formattedDate = _dateFormatter.FormatFromKey("ShortDateB", startDateTime);

            var startDate = startDateTime.Date;
            var today = _dateProvider.GetCurrentBusinessDay().Date;
            // Only the calendar dates are compared, so any start time on the business day counts
            // as today.
            if (startDate == today)
            {
                return string.Format(_today, formattedTime);
            }

            today = _dateProvider.GetCurrentBusinessDay().Date;
            // The day difference is truncated to an int, and only exactly one day back matches; a
            // start two days back or a future date falls through to the date-and-time template.
            if ((int)today.Subtract(startDateTime.Date).TotalDays == 1)
            {
                return string.Format(_yesterday, formattedTime);
            }

            // The fallback template receives the date as argument 0 and the time as argument 1.
            return string.Format(_other, formattedDate, formattedTime);
        }
    }
}
