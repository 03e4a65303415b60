/*
 * Turns a MemberScheduledActivity into its translated booking button label, choosing the resource
 * key by the type of the activity's Action. Gym slots get their own keys for booking and
 * cancelling. Anything unmatched yields an empty string. The conversion works in one direction
 * only.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Actions.Activity;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail.Converters
{
    public class BookingButtonTextConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public BookingButtonTextConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or any value that is not an activity falls through to the empty string.
            if (value is MemberScheduledActivity activity)
            {
                // Type patterns are tested from top to bottom, so the first type that matches
                // decides the label.
                switch (activity.Action)
                {
                    case BookAction:
                        return activity.IsGymSlot
                            ? GetClassDetailTranslation("BookAccessSlotAction")
                            : GetClassDetailTranslation("BookClassAction");
                    case BookOnWaitingListAction:
                        // The key comes from nameof, so renaming the action class also changes the
                        // translation key it looks up.
                        return GetClassDetailTranslation(nameof(BookOnWaitingListAction));
                    case CancelBookingAction:
                        return activity.IsGymSlot
                            ? GetClassDetailTranslation("CancelGymAccessSlotBookingAction")
                            : GetClassDetailTranslation("CancelClassBookingAction");
                    case CancelWaitingListAction:
                        return GetClassDetailTranslation(nameof(CancelWaitingListAction));
                    case JoinAction:
                        return GetClassDetailTranslation(nameof(JoinAction));
                    case ManageYourBookingsAction:
                        return GetClassDetailTranslation(nameof(ManageYourBookingsAction));
                    case OfflineAction:
                        // The key differs from the class name, so it is written out literally.
                        return GetClassDetailTranslation("NoConnectionAvailable");
                    case UnavailableAction:
                        return GetClassDetailTranslation(nameof(UnavailableAction));
                    case UpgradeAction:
                        return GetClassDetailTranslation(nameof(UpgradeAction));
                    case UpgradeUnavailableAction:
                        return GetClassDetailTranslation(nameof(UpgradeUnavailableAction));
                    case FindAvailableGymSlotsAction:
                        return GetClassDetailTranslation(nameof(FindAvailableGymSlotsAction));
                }
            }

            // Also returned when Action is null or is a type not listed above.
            return string.Empty;
        }

        private string GetClassDetailTranslation(string key)
        {
            return _translationService.GetTranslation(key, "ClassDetailsPageText");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings that use this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
