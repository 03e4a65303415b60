using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Models.Bookings;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.Converters
{
    /// <summary>
    /// Header of a group of bookings: the translated booking status the group holds (booked,
    /// waiting list...), from the same texts the class details page shows for a status.
    /// </summary>
    public class BookingGroupHeaderTextConverter : IValueConverter
    {
        private const string TextCategory = "ClassDetailsPageText";
        private readonly ITranslationService _translationService;

        public BookingGroupHeaderTextConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is GroupedBookings group
                ? _translationService.GetTranslation(group.BookingStatus.ToString(), TextCategory)
                : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
