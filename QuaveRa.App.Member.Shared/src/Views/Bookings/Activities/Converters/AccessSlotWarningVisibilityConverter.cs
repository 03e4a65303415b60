/*
 * Decides whether one of three booking-screen warnings should show for a scheduled activity,
 * returning a boxed bool for a XAML binding. The converter parameter names the warning, and each
 * rule checks the activity's gym-slot flags and its availability's BookingAction. A value that is
 * not a MemberScheduledActivity, or an unmatched parameter, gives false.
 */
using System;
using System.Globalization;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Converters
{
    public class AccessSlotWarningVisibilityConverter : IValueConverter
    {
        private const string AccessSlotRequiredParameter = "AccessSlotRequired";
        private const string CancelClassesFirstParameter = "CancelClassesFirst";
        private const string AccessSlotBookedParameter = "AccessSlotBooked";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var toShow = false;

            if (value is MemberScheduledActivity activity)
            {
                // parameter must be non-null here, since ToString is called on it; its text is
                // matched exactly, case included, against the three constants.
                switch (parameter.ToString())
                {
                    case AccessSlotRequiredParameter:
                        // Example: a class (IsGymSlot false) that needs a gym slot and whose
                        // action is BookAccessSlot shows this warning; the same class with any
                        // other action does not.
                        toShow = !activity.IsGymSlot
                            && activity.ScheduledActivity.IsGymSlotRequired
                            && activity.Availability.BookingAction == BookingAction.BookAccessSlot;
                        break;

                    case CancelClassesFirstParameter:
                        // A null BookedActivityIds list counts as zero bookings, so this warning
                        // cannot show for it.
                        var hasClassBooking = !activity.IsGymSlot && (activity.BookedActivityIds?.Count ?? 0) > 0;
                        if (hasClassBooking && activity.Availability.BookingAction == BookingAction.BookingSlotDependantTimeCapReached)
                        {
                            toShow = true;
                        }

                        break;

                    case AccessSlotBookedParameter:
                        // Shown when a class needs a gym slot and the action is either
                        // CancelAccessSlot or AccessSlotUnavailable.
                        var gymSessionIsFull = !activity.IsGymSlot
                            && activity.ScheduledActivity.IsGymSlotRequired
                            && (activity.Availability.BookingAction == BookingAction.CancelAccessSlot
                                || activity.Availability.BookingAction == BookingAction.AccessSlotUnavailable);
                        if (gymSessionIsFull)
                        {
                            toShow = true;
                        }

                        break;
                }
            }

            return toShow;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
