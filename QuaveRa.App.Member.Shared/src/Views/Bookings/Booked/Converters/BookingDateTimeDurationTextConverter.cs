using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Services.Dates;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.Converters
{
    /// <summary>
    /// When a booking is and how long it lasts, e.g. "Monday 12 January at 18:00, 45 mins": the
    /// start in the class details date format and the duration text of the class details page.
    /// </summary>
    public class BookingDateTimeDurationTextConverter : IValueConverter
    {
        private const string DateFormatKey = "LongDayLongMonthAtTimeB";
        private readonly IDateFormatter _dateFormatter;
        private readonly ITranslationService _translationService;

        public BookingDateTimeDurationTextConverter(IDateFormatter dateFormatter, ITranslationService translationService)
        {
            _dateFormatter = dateFormatter;
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is MemberScheduledActivity activity) || activity.ScheduledActivity == null)
            {
                return null;
            }

            var start = _dateFormatter.FormatFromKey(DateFormatKey, activity.ScheduledActivity.StartDateTime);
            var duration = string.Format(_translationService.GetTranslation("DurationMinutes", "ClassDetailsPageText"), activity.ScheduledActivity.DurationMinutes);

            return $"{start}, {duration}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
