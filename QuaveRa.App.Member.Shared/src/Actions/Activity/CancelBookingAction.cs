/*
 * Cancels a member's booking after a confirmation dialog, and reports a class-cancellation user
 * event for activities that are not gym slots. GetAction runs ShowSanctionWarning, which always
 * shows exactly one dialog. That is a sanction warning when the feature switch is on and the
 * activity is inside the sanction window, and the standard cancel confirmation otherwise. A true
 * answer leads to CancelBooking in CancelActionBase with the activity's booking id. Any other
 * answer yields a cancelled result and sends no request.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Enums.Bookings;
using QuaveRa.App.Member.Shared.Helpers.Activity;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    [ResourceClass(Category = "ClassDetailsPageText")]
    public sealed class CancelBookingAction : CancelActionBase, IScheduledActivityAction
    {
        private const BookingAction HandledAction = BookingAction.Cancel;

        public bool IsButtonEnabled => true;

        /// <summary>
        /// These resource fields start as null and nothing in this class assigns them; their text
        /// comes from the ResolveProperties call in the constructor.
        /// </summary>
        [ResourceString] private readonly string _cancelClassBookingDialogTitle = null;
        [ResourceString] private readonly string _cancelClassBookingDialogMessage = null;
        [ResourceString] private readonly string _cancelClassBookingDialogYesButton = null;
        [ResourceString] private readonly string _cancelClassBookingDialogNoButton = null;
        [ResourceString(Category = "ClassDetailsDialogText")] private readonly string _cancelBookingInsideSanctionWindow = null;
        [ResourceString(Category = "ClassDetailsDialogText")] private readonly string _sanctionWarningTitle = null;
        [ResourceString(Category = "ClassDetailsDialogText")] private readonly string _cancelBookingYesButton = null;
        [ResourceString(Category = "ClassDetailsDialogText")] private readonly string _cancelBookingNoButton = null;

        private readonly IDialogService _dialogService;
        private readonly IBookingSanctionHelper _bookingSanctionHelper;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;

        public CancelBookingAction(
            ITranslationService translationService,
            IDialogService dialogService,
            ICachedBookingClient bookingClient,
            IBookingSanctionHelper bookingSanctionHelper,
            IFeatureSwitchProvider featureSwitchProvider,
            ICachedMembershipClient membershipClient
        ) : base(bookingClient, membershipClient)
        {
            _dialogService = dialogService;
            _bookingSanctionHelper = bookingSanctionHelper;
            _featureSwitchProvider = featureSwitchProvider;

            translationService.ResolveProperties(this);
        }

        /// <summary>
        /// Status is ignored, so any Cancel action is claimed here.
        /// </summary>
        public Task<bool> CanHandleAsync(BookingAction action, BookingStatus status)
        {
            return Task.FromResult(action.Equals(BookingAction.Cancel));
        }

        /// <summary>
        /// Gym slots produce no event; every other activity reports ClassCancelled.
        /// </summary>
        public UserEventType GetUserEvent(MemberScheduledActivity currentActivity) => currentActivity.IsGymSlot ? null : WellKnownUserEvents.ClassCancelled;

        public Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity) =>
            async () =>
            {
                var selectedAction = await ShowSanctionWarning(currentActivity);

                if (selectedAction)
                {
                    // The booking id, not the scheduled activity id, identifies what is cancelled.
                    return await CancelBooking(currentActivity.BookingId);
                }
                
                return await Task.FromResult(ActionResult.Cancelled());
            };

        public ActionNavigationOptions NavigationOptions => null;

        public bool ShouldPublishUpdateEvent => true;

        private async Task<bool> ShowSanctionWarning(MemberScheduledActivity activity)
        {
            if (_featureSwitchProvider.Bookings.Sanctions.ShowConfirmDialogs)
            {
                // Only InsideSanctionWindow has its own dialog. Every other status falls through
                // to the standard confirmation below.
                var sanctionStatus = _bookingSanctionHelper.GetSanctionWindowStatus(activity);

                switch (sanctionStatus)
                {
                    case SanctionWindowStatus.InsideSanctionWindow:
                        // The sanction text takes SanctionWindowHours as its first argument. The
                        // member's choice here decides the cancel directly, without the standard
                        // dialog.
                        return await _dialogService.ConfirmAsync(string.Format(_cancelBookingInsideSanctionWindow, _bookingSanctionHelper.SanctionWindowHours),
                            _sanctionWarningTitle,
                            _cancelBookingYesButton,
                            _cancelBookingNoButton);
                }
            }

            // Reached when the switch is off or the activity is not inside the sanction window.
            // The extra true argument is passed only for this standard dialog.
            return await _dialogService.ConfirmAsync(_cancelClassBookingDialogMessage,
                _cancelClassBookingDialogTitle,
                _cancelClassBookingDialogYesButton,
                _cancelClassBookingDialogNoButton,
                true);
        }

    }
}
