using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.Converters
{
    /// <summary>
    /// Banner text of the booked tab: how many of the member's bookings are left out of the
    /// allowance, e.g. "2 of 5 bookings left".
    /// </summary>
    public class AvailableBookingSlotsTextConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public AvailableBookingSlotsTextConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is MemberBookings bookings))
            {
                return null;
            }

            return _translationService.GetTranslation("AvailableBookingSlots", "BookedSubTabViewText",
                bookings.RemainingBookingAllowance, bookings.MaxBookingsAllowance);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
