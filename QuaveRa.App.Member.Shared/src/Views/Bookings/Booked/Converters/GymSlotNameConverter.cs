using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.Converters
{
    /// <summary>
    /// The name shown for a booking: a gym slot gets the translated slot title that slot rows show,
    /// any other activity its own name.
    /// </summary>
    public class GymSlotNameConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public GymSlotNameConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is MemberScheduledActivity activity) || activity.ScheduledActivity == null)
            {
                return null;
            }

            return activity.IsGymSlot
                ? _translationService.GetTranslation("Title", "CellSlotDetailsContentViewText")
                : activity.ScheduledActivity.Name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
